/*
 * Adapts a platform-neutral dashboard title model for WPF binding and merges it with overrides
 * taken from the owning dashboard control. The constructor only stores the two models and hides
 * the title. Nothing shows until Update runs, which refreshes content, templates, alignment and
 * visibility through the virtual Get methods. Those methods take the control's setting when it has
 * one and otherwise fall back to the title model. MasterFilterValues is assigned from outside and
 * decides whether master filters appear as a string or as an icon.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.Native;
namespace DevExpress.DashboardWpf.Internal {
	public class DashboardTitleViewModelXpf : BindableBase, ITitleViewModel {
		readonly DashboardViewModelXpf _dashboardViewModel;
		readonly DashboardTitleViewModel _title;
		public object DashboardViewModel {
			get { return _dashboardViewModel; }
		}
		public string Title {
			// Return yields the fallback when no title model was given, so Title is an empty
			// string rather than null.
			get { return _title.Return(x => x.Text, () => string.Empty); }
		}
		public virtual object TitleContent { get; set; }
		public virtual DataTemplate TitleContentTemplate { get; set; }
		public virtual DataTemplateSelector TitleContentTemplateSelector { get; set; }
		public virtual HorizontalAlignment TitleAlignment { get; set; }
		public virtual Visibility Visibility { get; set; }
		public virtual object MasterFilterValues { get; set; }
		bool IncludeMasterFilterValues {
			get { return _title != null && _title.IncludeMasterFilterValues; }
		}
		bool IsFilterIcon {
			// A list of TitleMasterFilterValue items means the filter is shown as an icon; any
			// other value, including null, counts as a plain string.
			get { return MasterFilterValues is System.Collections.Generic.IList<TitleMasterFilterValue>; }
		}
		[DependsOnProperties("MasterFilterValues")]
		public virtual Visibility IsFilterStringVisible {
			get {
				// When the title includes master filter values, exactly one of the string and icon
				// indicators is visible; otherwise both collapse.
				if(!IncludeMasterFilterValues || IsFilterIcon)
					return Visibility.Collapsed;
				return Visibility.Visible;
			}
		}
		[DependsOnProperties("MasterFilterValues")]
		public virtual Visibility IsFilterIconVisible {
			get {
				if(!IncludeMasterFilterValues || !IsFilterIcon)
					return Visibility.Collapsed;
				return Visibility.Visible;
			}
		}
		protected DashboardViewModelXpf ViewModel {
			get { return _dashboardViewModel; }
		}
		public object Image {
			get {
				DashboardImageViewModel imageViewModel = _title.Return(x => x.LayoutModel.ImageViewModel, () => null);
				if(imageViewModel == null)
					return null;
				// Embedded Base64 data takes priority over the URL and is returned as a byte
				// array; a malformed string makes Convert.FromBase64String throw a
				// FormatException.
				if(!string.IsNullOrEmpty(imageViewModel.SourceBase64String))
					return Convert.FromBase64String(imageViewModel.SourceBase64String);
				return imageViewModel.Url;
			}
		}
		public DashboardTitleViewModelXpf(DashboardViewModelXpf dashboardViewModel, DashboardTitleViewModel title) {
			_dashboardViewModel = dashboardViewModel;
			_title = title;
			Visibility = Visibility.Collapsed;
		}
		public void Update() {
			// Every Get method dereferences DashboardControl, so without one the earlier values
			// stay, including the collapsed visibility set in the constructor.
			if(ViewModel.DashboardControl == null)
				return;
			TitleContent = GetTitleContent();
			TitleContentTemplate = GetTitleContentTemplate();
			TitleContentTemplateSelector = GetTitleContentTemplateSelector();
			TitleAlignment = GetTitleAlignment();
			Visibility = GetTitleVisibility();
		}
		protected virtual HorizontalAlignment GetTitleAlignment() {
			HorizontalAlignment? alignment = ViewModel.DashboardControl.TitleAlignment;
			if(alignment.HasValue)
				return alignment.Value;
			// Only a Center layout alignment maps to Center and any other maps to Left, while a
			// missing title model defaults to Center.
			return _title.Return(x => x.LayoutModel.Alignment == DashboardCommon.DashboardTitleAlignment.Center ?
							HorizontalAlignment.Center : HorizontalAlignment.Left, () => HorizontalAlignment.Center);
		}
		protected virtual object GetTitleContent() {
			object content = ViewModel.DashboardControl.TitleContent;
			if(content != null)
				return content;
			return Title;
		}
		protected virtual DataTemplate GetTitleContentTemplate() {
			return ViewModel.DashboardControl.TitleContentTemplate;
		}
		protected virtual DataTemplateSelector GetTitleContentTemplateSelector() {
			return ViewModel.DashboardControl.TitleContentTemplateSelector;
		}
		protected virtual Visibility GetTitleVisibility() {
			Visibility? visibility = ViewModel.DashboardControl.TitleVisibility;
			if(visibility.HasValue)
				return visibility.Value;
			// With no control override, a missing title model or a false Visible flag hides the
			// title.
			if((_title == null) || !_title.Visible)
				return Visibility.Collapsed;
			return Visibility.Visible;
		}
	}
}
