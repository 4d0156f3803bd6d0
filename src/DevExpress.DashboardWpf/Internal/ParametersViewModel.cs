/*
 * Backs the dashboard parameters dialog. It builds one editable ParameterViewModel for each
 * visible dashboard parameter, picks an editor template for each, and on Apply writes the edited
 * values into the dashboard's parameters and invalidates the control's data. ParameterModels is
 * built once in the constructor, while the item view models and the lookup from name to parameter
 * are built on first access and then cached. ShowParameters attaches a DialogService to the
 * control only while the dialog is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Localization;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.DashboardWpf;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.POCO;
using DevExpress.Mvvm.UI;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Core;
using System.IO;
namespace DevExpress.DashboardWpf.Internal {
	public partial interface IParametersViewModel {
		/// <summary>
		/// Mirrors ViewModel.AllowParameters; Update raises the change notification so bindings
		/// read it again.
		/// </summary>
		bool IsParametersButtonVisible { get; }
		IEnumerable<DashboardParameterViewModel> ParameterModels { get; }
		void Update();
		void ShowParameters();
	}
	public class ParametersViewModel : ViewModelBase, IParametersViewModel {
		public bool IsParametersButtonVisible { get { return ViewModel.AllowParameters; } }
		/// <summary>
		/// Cache for ItemViewModels, filled on first read and not rebuilt by any code here.
		/// </summary>
		IList<ParameterViewModel> itemViewModels;
		/// <summary>
		/// Cache for ParametersLookUp, built the same way as the item cache.
		/// </summary>
		ILookup<string, DashboardParameter> parametersLookUp;
		DashboardViewModelXpf ViewModel { get; set; }
		public ParametersViewModel(DashboardViewModelXpf viewModel) {
			ViewModel = viewModel;
			// Parameter models are captured once here, so later dashboard parameter changes are
			// not seen by this instance.
			ParameterModels = CreateParameterModels();
		}
		public virtual IEnumerable<DashboardParameterViewModel> ParameterModels { get; set; }
		[DependsOnProperties("ParameterModels")]
		public virtual IList<ParameterViewModel> ItemViewModels {
			get {
				if(itemViewModels == null)
					itemViewModels = GetItemViewModels();
				return itemViewModels;
			}
		}
		public ILookup<string, DashboardParameter> ParametersLookUp {
			get {
				if(parametersLookUp == null)
					parametersLookUp = GetParametersLookUp();
				return parametersLookUp;
			}
		}
		public virtual void Update() {
			RaisePropertyChanged("IsParametersButtonVisible");
		}
		public void ShowParameters() {
			DialogService dialogService = new DialogService();
            // The service is added to the control's behaviors so the dialog has an owner view. It
            // is removed after ShowDialog returns, so each call uses a fresh service.
            BehaviorCollection behaviors = Interaction.GetBehaviors(ViewModel.DashboardControl);
			behaviors.Add(dialogService);
			dialogService.ViewTemplate = ViewModel.DashboardControl.ParametersTemplate;
			dialogService.DialogStyle = ViewModel.DashboardControl.ParametersDialogStyle;
			dialogService.ShowDialog(null, DashboardLocalizer.GetString(DashboardStringId.ParametersWindowCaption), this);
			behaviors.Remove(dialogService);
		}
		IEnumerable<DashboardParameterViewModel> CreateParameterModels() {
			// With and Return give an empty sequence when there is no dashboard; otherwise only
			// visible parameter models are kept.
			return ViewModel.DashboardControl.With(x => x.Dashboard)
				.Return(x => x.GetParameterViewModels(ViewModel.DashboardControl.Dashboard).Where(y => y.Visible), () => Enumerable.Empty<DashboardParameterViewModel>());
		}
		internal IEnumerable<ParameterValueViewModel> LoadValues(DynamicListLookUpSettings settings) {
			// Values are requested from the data service for the lookup's data source, with string
			// as the value type.
			return ViewModel.XpfDataService.GetParameterValues(settings.DataSourceName, typeof(string), settings);
        }
		internal ParameterLookUpSettings GetLookUpSetting(string name) {
			// Uses the first dashboard parameter with this name. A name with no match gives an
			// empty group, and First then throws.
			return ParametersLookUp[name].First().LookUpSettings;
		}
		public virtual DataTemplate SelectTemplate(ParametersTemplateSelector selector, object parameterViewModel) {
			ParameterViewModel parameter = (ParameterViewModel)parameterViewModel;
			// A lookup setting takes precedence over type. For example, an Integral parameter with
			// lookup settings gets ListTemplate, not IntegerTemplate.
			if(GetLookUpSetting(parameter.Name) != null)
				return selector.ListTemplate;
			if(parameter.Model.Type == ParameterType.Boolean)
				return selector.BooleanTemplate;
			if(parameter.Model.Type == ParameterType.DateTime)
				return selector.DateTimeTemplate;
			if(parameter.Model.Type == ParameterType.Float)
				return selector.FloatingTemplate;
			if(parameter.Model.Type == ParameterType.Guid)
				return selector.GuidTemplate;
			if(parameter.Model.Type == ParameterType.Integral)
				return selector.IntegerTemplate;
			return selector.SimpleTemplate;
		}
		public virtual void Apply() {
			// Each edited value goes to the first dashboard parameter of the same name. Data is
			// invalidated once, after all values are written.
			ItemViewModels.ForEach(viewModel => {
				ParametersLookUp[viewModel.Name].First().Value = viewModel.Value;
			});
			ViewModel.DashboardControl.InvalidateData();
		}
		public virtual bool CanApply() {
			// True as soon as any edited value differs, by Compare, from its dashboard parameter's
			// current value.
			return ItemViewModels.Any(viewModel => !Compare(viewModel.Value, ParametersLookUp[viewModel.Name].First().Value));
		}
		/// <summary>
		/// Values are equal by object.Equals, or when both are IEnumerable&lt;object&gt; with equal
		/// elements in order. For example, two separate string arrays holding "a" and "b" compare
		/// equal through covariance.
		/// </summary>
		bool Compare(object value1, object value2) {
			if(object.Equals(value1, value2))
				return true;
			IEnumerable<object> value1Collection = value1 as IEnumerable<object>;
			IEnumerable<object> value2Collection = value2 as IEnumerable<object>;
			if(value1Collection == null || value2Collection == null)
				return false;
			return value1Collection.SequenceEqual<object>(value2Collection);
		}
		public virtual void Reset() {
			// Pairs by index, which holds because GetItemViewModels builds the list with Select
			// over ParameterModels in the same order.
			ParameterModels.ForEach((x, i) => {
				ItemViewModels[i].Value = x.DefaultValue;
			});
		}
		public virtual bool CanReset() {
			// Zip pairs each model with its editor by position; the result is true if any editor
			// value differs from its default.
			return ParameterModels
				.Zip(ItemViewModels, (model, parameter) => Compare(parameter.Value, model.DefaultValue))
				.Any(x => !x);
		}
		protected virtual IList<ParameterViewModel> GetItemViewModels() {
			return ParameterModels.Select(x => CreateParameterViewModel(x)).ToList();
		}
		protected virtual ILookup<string, DashboardParameter> GetParametersLookUp() {
			// A lookup rather than a dictionary, so duplicate parameter names do not throw here;
			// callers take the first match.
			return ViewModel.DashboardControl.Dashboard.Parameters.ToLookup(x => x.Name);
		}
		ParameterViewModel CreateParameterViewModel(DashboardParameterViewModel x) {
            // ViewModelSource.Create builds a POCO proxy, so the virtual Value property raises
            // PropertyChanged when it is set.
            ParameterViewModel result = ViewModelSource.Create(() => new ParameterViewModel(this, x));
			result.PropertyChanged += OnParameterPropertyChanged;
			return result;
		}
		void OnParameterPropertyChanged(object sender, PropertyChangedEventArgs e) {
			// Any parameter property change makes WPF query CanExecute again, so command states
			// follow the edits.
			CommandManager.InvalidateRequerySuggested();
		}
	}
	/// <summary>
	/// Editor model for one parameter. It starts at the parameter's default value and loads its
	/// list of choices only on the first read of Values.
	/// </summary>
	public class ParameterViewModel : ViewModelBase {
		ParametersViewModel MainModel { get; set; }
		public ParameterViewModel(ParametersViewModel parametersViewModel, DashboardParameterViewModel model) {
			MainModel = parametersViewModel;
			Model = model;
			Value = model.DefaultValue;
			values = new Lazy<IEnumerable<ParameterValueViewModel>>(() => GetValues());
		}
		public string Name { get { return Model.Name; } }
		/// <summary>
		/// Falls back to Name when the description is null.
		/// </summary>
		public string DisplayName { get { return Model.Description ?? Name; } }
		public DashboardParameterViewModel Model { get; set; }
		public virtual Object Value { get; set; }
		Lazy<IEnumerable<ParameterValueViewModel>> values;
		public IEnumerable<ParameterValueViewModel> Values {
			get { return values.Value; }
		}
		IEnumerable<ParameterValueViewModel> GetValues() {
			// Dynamic list lookups load values through the main model's data service. Other lookup
			// kinds, or no lookup, fall back to Model.Values.
			return MainModel.GetLookUpSetting(Name)
				.With(x => x as DynamicListLookUpSettings)
				.Return(x => MainModel.LoadValues(x), () => Model.Values);
		}
	}
}
