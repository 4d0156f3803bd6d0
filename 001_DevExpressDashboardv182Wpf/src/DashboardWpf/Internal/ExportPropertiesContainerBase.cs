namespace DevExpress.DashboardWpf.Internal {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using DevExpress.DashboardCommon;
	using DevExpress.DashboardCommon.Localization;
	using DevExpress.Mvvm;

	public class ExportViewModel : ViewModelBase {
		public ExportViewModel(DashboardViewModelXpf dashboardViewModel) {
			DashboardViewModel = dashboardViewModel;
		}
		public DashboardViewModelXpf DashboardViewModel { get; private set; }
		public BaseViewModelXpf ElementModel { get; private set; }
		public object PropertiesContainer { get; private set; }
		public void ShowExport(BaseViewModelXpf elementModel, DashboardExportFormat format) {
			ElementModel = elementModel;
			PropertiesContainer = format == DashboardExportFormat.Image ? (object)new ImagePropertiesContainer(this) : new PdfPropertiesContainer(this);
			RaisePropertiesChanged("ElementModel", "PropertiesContainer");
		}
	}
	public abstract class ExportPropertiesContainerBase<TOptions> : ViewModelBase, ICustomTypeDescriptor where TOptions : IDashboardExportOptions {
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
		public object Reset() {
			return Create(model);
		}
		public void Export(string filePath) {
			Assign();
			ElementModel.PerformExport(filePath, Title, ExportFormat, GetOptions());
		}
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes) {
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this, true);
			return new PropertyDescriptorCollection(GetProperties().Select(name => IsReadonly(name) ? TypeDescriptor.CreateProperty(GetType(), properties[name], ReadOnlyAttribute.Yes) : properties[name]).ToArray());
		}
	}
	public class ImagePropertiesContainer : ExportPropertiesContainerBase<DashboardImageExportOptions> {
		public static IList<string> ExportToImageOptions = new string[] { "ShowTitle", "Title", "ImageFormat", "ScaleFactor" };
		public static IList<string> ExportToImageDataOptions = new string[] { "ShowTitle", "Title", "ImageFormat", "ScaleFactor", "ExportFilters", "ExportParameters" };
		public ImagePropertiesContainer(ExportViewModel model) : base(model) {
		}
		public virtual bool ShowTitle { get; set; }
		public virtual DashboardExportImageFormat ImageFormat { get; set; }
		public virtual float ScaleFactor { get; set; }
		public virtual bool ExportFilters { get; set; }
		public virtual bool ExportParameters { get; set; }
		protected override string Caption { get { return string.Format("{0} - {1}", DashboardLocalizer.GetString(DashboardStringId.MenuImage), Title); } }
		protected override DashboardExportFormat ExportFormat { get { return DashboardExportFormat.Image; } }
		protected override void Initialize() {
			base.Initialize();
			DashboardImageExportOptions options = GetOptions();
			ShowTitle = options.ShowTitle != DevExpress.Utils.DefaultBoolean.False;
			ImageFormat = options.Format;
			ScaleFactor = options.ScaleFactor;
			ExportFilters = options.ExportFilters;
			ExportParameters = options.ExportParameters;
		}
		protected override void Assign() {
			DashboardImageExportOptions options = GetOptions();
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
	public class ExportSizeModeFilterConverter : EnumConverter {
		public ExportSizeModeFilterConverter() : base(typeof(WpfExportSizeMode)) { }
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			return new StandardValuesCollection(new[] { WpfExportSizeMode.None, WpfExportSizeMode.Zoom });
		}
	}
	public class PageLayoutFilterConverter : EnumConverter {
		public PageLayoutFilterConverter() : base(typeof(WpfPageLayout)) { }
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			return new StandardValuesCollection(new[] { WpfPageLayout.Portrait, WpfPageLayout.Landscape });
		}
	}
}
