/*
 * Runs the export options dialog. ExportViewModel picks a properties container by format and shows
 * it modally, then asks for a file name and exports to that file. Each container copies its values
 * from the DashboardControl's export options when it is built. Through a custom type descriptor,
 * the dialog edits only the property names that the element model lists, with some of them
 * read-only. The values are written back into the control's options object just before the
 * element's PerformExport runs. The two converters narrow the enum values offered for size mode
 * and page layout.
 */
namespace DevExpress.DashboardWpf.Internal {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using DevExpress.DashboardCommon;
	using DevExpress.DashboardCommon.Localization;
	using DevExpress.Mvvm;
	using DevExpress.Mvvm.UI.Interactivity;
	using DevExpress.Xpf.Core;

	/// <summary>
	/// The dialog template is bound to this instance, so it reads ElementModel and
	/// PropertiesContainer from here.
	/// </summary>
	public class ExportViewModel : ViewModelBase {
		public ExportViewModel(DashboardViewModelXpf dashboardViewModel) {
			DashboardViewModel = dashboardViewModel;
		}
		public DashboardViewModelXpf DashboardViewModel { get; private set; }
		public BaseViewModelXpf ElementModel { get; private set; }
		public object PropertiesContainer { get; private set; }
		// The export buttons of the title and of the captions: the options dialog (the control's ExportTemplate), then the file to write.
		public void ShowExport(BaseViewModelXpf elementModel, DashboardExportFormat format) {
			ElementModel = elementModel;
			// Image and Excel get their own containers, and every other format falls through to
			// the PDF container.
			PropertiesContainer = format == DashboardExportFormat.Image ? (object)new ImagePropertiesContainer(this) :
				format == DashboardExportFormat.Excel ? (object)new ExcelPropertiesContainer(this) : new PdfPropertiesContainer(this);
			// Change notification is raised before the dialog opens, so the template binds to the
			// new container.
			RaisePropertiesChanged("ElementModel", "PropertiesContainer");
			IExportPropertiesContainer container = (IExportPropertiesContainer)PropertiesContainer;
			DashboardControl control = DashboardViewModel.DashboardControl;
			// The template and dialog style come from the DashboardControl, so
			// DashboardViewModel.DashboardControl must be set before ShowExport is called.
			DialogService dialogService = new DialogService { ViewTemplate = control.ExportTemplate, DialogStyle = control.ExportDialogStyle };
			BehaviorCollection behaviors = Interaction.GetBehaviors(control);
			// The dialog service is attached to the control only while the modal dialog is shown.
			behaviors.Add(dialogService);
			MessageResult result = ((IDialogService)dialogService).ShowDialog(MessageButton.OKCancel, container.DialogCaption, this);
			behaviors.Remove(dialogService);
			// Cancelling leaves the control's options untouched, because values are written back
			// only inside Export.
			if(result != MessageResult.OK)
				return;
			Microsoft.Win32.SaveFileDialog fileDialog = new Microsoft.Win32.SaveFileDialog { Filter = container.SaveDialogFilters };
			// ShowDialog returns bool?, and only an explicit true leads to an export.
			if(fileDialog.ShowDialog(System.Windows.Window.GetWindow(control)) == true)
				container.Export(fileDialog.FileName);
		}
	}
	/// <summary>
	/// The format-neutral face of a container that ShowExport works through: caption, save filters
	/// and export.
	/// </summary>
	interface IExportPropertiesContainer {
		string DialogCaption { get; }
		string SaveDialogFilters { get; }
		void Export(string filePath);
	}
	/// <summary>
	/// The base constructor calls Initialize. Overrides therefore run before any derived
	/// constructor body, and model.ElementModel must already be set, which ShowExport does before
	/// it creates the container.
	/// </summary>
	public abstract class ExportPropertiesContainerBase<TOptions> : ViewModelBase, ICustomTypeDescriptor, IExportPropertiesContainer where TOptions : IDashboardExportOptions {
		readonly ExportViewModel model;
		protected ExportPropertiesContainerBase(ExportViewModel model) {
			this.model = model;
			Initialize();
		}
		protected BaseViewModelXpf ElementModel { get { return model.ElementModel; } }
		protected DashboardViewModelXpf DashboardViewModel { get { return model.DashboardViewModel; } }
		public virtual string Title { get; set; }
		public string DialogCaption { get { return Caption; } }
		public string SaveDialogFilters { get { return GetSaveDialogFilters(); } }
		protected abstract string Caption { get; }
		protected abstract DashboardExportFormat ExportFormat { get; }
		/// <summary>
		/// The editable Title starts as the element's export title.
		/// </summary>
		protected virtual void Initialize() {
			Title = ElementModel.ExportTitle;
		}
		protected abstract void Assign();
		protected abstract TOptions GetOptions();
		protected abstract string GetSaveDialogFilters();
		protected abstract IList<string> GetProperties();
		protected virtual bool IsReadonly(string propertyName) {
			return false;
		}
		protected abstract object Create(ExportViewModel model);
		/// <summary>
		/// Returns a new container loaded from the control's options again, which drops any unsaved
		/// edits in this one.
		/// </summary>
		public object Reset() {
			return Create(model);
		}
		/// <summary>
		/// Assign runs first, so the edited values are in the control's options when GetOptions
		/// hands them to PerformExport, and they stay there for the next dialog.
		/// </summary>
		public void Export(string filePath) {
			Assign();
			ElementModel.PerformExport(filePath, Title, ExportFormat, GetOptions());
		}
		/// <summary>
		/// Exposes only the listed names, in list order. Names marked read-only are wrapped with
		/// ReadOnlyAttribute.Yes. For example, with ShowTitle unchecked, Title is offered as
		/// read-only.
		/// </summary>
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes) {
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this, true);
			return new PropertyDescriptorCollection(GetProperties().Select(name => IsReadonly(name) ? TypeDescriptor.CreateProperty(GetType(), properties[name], ReadOnlyAttribute.Yes) : properties[name]).ToArray());
		}
	}
	public class ImagePropertiesContainer : ExportPropertiesContainerBase<DashboardImageExportOptions> {
		/// <summary>
		/// The data variant adds ExportFilters and ExportParameters to the four basic image
		/// settings.
		/// </summary>
		public static IList<string> ExportToImageOptions = new string[] { "ShowTitle", "Title", "ImageFormat", "ScaleFactor" };
		public static IList<string> ExportToImageDataOptions = new string[] { "ShowTitle", "Title", "ImageFormat", "ScaleFactor", "ExportFilters", "ExportParameters" };
		public ImagePropertiesContainer(ExportViewModel model) : base(model) {
		}
		public virtual bool ShowTitle { get; set; }
		public virtual DashboardExportImageFormat ImageFormat { get; set; }
		public virtual float ScaleFactor { get; set; }
		public virtual bool ExportFilters { get; set; }
		public virtual bool ExportParameters { get; set; }
		/// <summary>
		/// The caption is the localized image menu text, then a dash, then the current title.
		/// </summary>
		protected override string Caption { get { return string.Format("{0} - {1}", DashboardLocalizer.GetString(DashboardStringId.MenuImage), Title); } }
		protected override DashboardExportFormat ExportFormat { get { return DashboardExportFormat.Image; } }
		protected override void Initialize() {
			base.Initialize();
			DashboardImageExportOptions options = GetOptions();
			// Both Default and True check the box, and only an explicit False leaves it unchecked.
			ShowTitle = options.ShowTitle != DevExpress.Utils.DefaultBoolean.False;
			ImageFormat = options.Format;
			ScaleFactor = options.ScaleFactor;
			ExportFilters = options.ExportFilters;
			ExportParameters = options.ExportParameters;
		}
		protected override void Assign() {
			DashboardImageExportOptions options = GetOptions();
			// The value is written back as an explicit True or False, so a Default value becomes
			// explicit after one export.
			options.ShowTitle = ShowTitle ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
			options.Format = ImageFormat;
			options.ScaleFactor = ScaleFactor;
			options.ExportFilters = ExportFilters;
			options.ExportParameters = ExportParameters;
		}
		protected override DashboardImageExportOptions GetOptions() {
			return DashboardViewModel.DashboardControl.ImageExportOptions;
		}
		protected override string GetSaveDialogFilters() {
			// Only the image options are passed, and the PDF and Excel option arguments are null.
			return FileFiltersBase.GetFileFilters(DashboardExportFormat.Image, GetOptions(), (DashboardPdfExportOptions)null, (DashboardExcelExportOptions)null);
		}
		protected override IList<string> GetProperties() {
			return ElementModel.GetImageProperties();
		}
		protected override bool IsReadonly(string propertyName) {
			return propertyName == "Title" && !ShowTitle;
		}
		protected override object Create(ExportViewModel model) {
			return new ImagePropertiesContainer(model);
		}
	}
	public class ExcelPropertiesContainer : ExportPropertiesContainerBase<DashboardExcelExportOptions> {
		/// <summary>
		/// The default Excel property list, used when the element model supplies none.
		/// </summary>
		public static IList<string> ExportToExcelOptions = new string[] { "Format", "CsvValueSeparator", "ExportFilters", "ExportParameters", "DashboardStatePosition" };
		public ExcelPropertiesContainer(ExportViewModel model) : base(model) {
		}
		public virtual DashboardExportExcelFormat Format { get; set; }
		public virtual string CsvValueSeparator { get; set; }
		public virtual bool ExportFilters { get; set; }
		public virtual bool ExportParameters { get; set; }
		public virtual DashboardStateExcelExportPosition DashboardStatePosition { get; set; }
		/// <summary>
		/// Gives, for example, "Excel - Sales" for the title "Sales".
		/// </summary>
		protected override string Caption { get { return string.Format("Excel - {0}", Title); } }
		protected override DashboardExportFormat ExportFormat { get { return DashboardExportFormat.Excel; } }
		protected override void Initialize() {
			base.Initialize();
			DashboardExcelExportOptions options = GetOptions();
			Format = options.Format;
			CsvValueSeparator = options.CsvValueSeparator;
			ExportFilters = options.ExportFilters;
			ExportParameters = options.ExportParameters;
			DashboardStatePosition = options.DashboardStatePosition;
		}
		protected override void Assign() {
			DashboardExcelExportOptions options = GetOptions();
			options.Format = Format;
			options.CsvValueSeparator = CsvValueSeparator;
			options.ExportFilters = ExportFilters;
			options.ExportParameters = ExportParameters;
			options.DashboardStatePosition = DashboardStatePosition;
		}
		protected override DashboardExcelExportOptions GetOptions() {
			return DashboardViewModel.DashboardControl.ExcelExportOptions;
		}
		protected override string GetSaveDialogFilters() {
			return FileFiltersBase.GetFileFilters(DashboardExportFormat.Excel, null, null, GetOptions());
		}
		protected override IList<string> GetProperties() {
			// Falls back to ExportToExcelOptions when the element model returns null.
			return ElementModel.GetExcelProperties() ?? ExportToExcelOptions;
		}
		protected override object Create(ExportViewModel model) {
			return new ExcelPropertiesContainer(model);
		}
	}
	/// <summary>
	/// Bound to the whole WpfExportSizeMode type, but it offers only None and Zoom as standard
	/// values.
	/// </summary>
	public class ExportSizeModeFilterConverter : EnumConverter {
		public ExportSizeModeFilterConverter() : base(typeof(WpfExportSizeMode)) { }
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			return new StandardValuesCollection(new[] { WpfExportSizeMode.None, WpfExportSizeMode.Zoom });
		}
	}
	/// <summary>
	/// Offers only Portrait and Landscape as standard values for WpfPageLayout.
	/// </summary>
	public class PageLayoutFilterConverter : EnumConverter {
		public PageLayoutFilterConverter() : base(typeof(WpfPageLayout)) { }
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			return new StandardValuesCollection(new[] { WpfPageLayout.Portrait, WpfPageLayout.Landscape });
		}
	}
}
