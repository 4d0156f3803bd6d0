/*
 * Lets a property grid edit the dashboard's PDF export options and print-preview options, using
 * view models whose values are copied from and back to the option objects. PdfPropertiesContainer
 * reads the control's PdfExportOptions into its own properties in Initialize and writes them back
 * in Assign, converting each enum between its export form and its Wpf form. The name list from
 * GetProperties decides which page-layout branches, readonly rules and Auto checks apply. The
 * print-preview view models form a chain in which each level extends Initialize, GetOptions and
 * GetProperties, and the custom type descriptor exposes only the listed names. Reset and CanReset
 * depend on the inputs that Initialize stores.
 */
namespace DevExpress.DashboardWpf.Internal {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using DevExpress.DashboardCommon;
	using DevExpress.DashboardCommon.Localization;
	using DevExpress.DashboardExport;
	using DevExpress.Utils;
	using DevExpress.Mvvm;
	using DevExpress.Mvvm.DataAnnotations;
	using DevExpress.PropertyGrid.Internal;
	using System.Drawing.Printing;

	public class PdfPropertiesContainer : ExportPropertiesContainerBase<DashboardPdfExportOptions> {
		/// <summary>
		/// Name lists for each kind of dashboard item. Entries must match property names exactly,
		/// because the checks in this class compare plain strings with Contains.
		/// </summary>
		public static IList<string> ExportToPdfDashboardOptions = new string[] { "DashboardPageLayout", "PaperKind", "ShowTitle", "Title", "DocumentScaleMode", "ScaleFactor", "AutoFitPageCount", "ExportFilters", "ExportParameters", "DashboardStatePosition" };
		public static IList<string> ExportToPdfPivotOptions = new string[] { "PageLayout", "PaperKind", "ShowTitle", "Title", "PivotPrintHeadersOnEveryPage", "DocumentScaleMode", "ScaleFactor", "AutoFitPageCount", "ExportFilters", "ExportParameters", "DashboardStatePosition" };
		public static IList<string> ExportToPdfGridOptions = new string[] { "PageLayout", "PaperKind", "ShowTitle", "Title", "GridPrintHeadersOnEveryPage", "GridFitToPageWidth", "DocumentScaleMode", "ScaleFactor", "AutoFitPageCount", "ExportFilters", "ExportParameters", "DashboardStatePosition" };
		public static IList<string> ExportToPdfCardsOptions = new string[] { "PageLayout", "PaperKind", "ShowTitle", "Title", "CardAutoArrangeContent", "DocumentScaleMode", "ScaleFactor", "AutoFitPageCount", "ExportFilters", "ExportParameters", "DashboardStatePosition" };
		public static IList<string> ExportToPdfGaugesOptions = new string[] { "PageLayout", "PaperKind", "ShowTitle", "Title", "GaugeAutoArrangeContent", "DocumentScaleMode", "ScaleFactor", "AutoFitPageCount", "ExportFilters", "ExportParameters", "DashboardStatePosition" };
		public static IList<string> ExportToPdfPiesOptions = new string[] { "PageLayout", "PaperKind", "ShowTitle", "Title", "PieAutoArrangeContent", "DocumentScaleMode", "ScaleFactor", "AutoFitPageCount", "ExportFilters", "ExportParameters", "DashboardStatePosition" };
		public static IList<string> ExportToPdfChartOptions = new string[] { "ChartPageLayout", "PaperKind", "ShowTitle", "Title", "ChartSizeMode", "ExportFilters", "ExportParameters", "DashboardStatePosition" };
		public static IList<string> ExportToPdfRangeFilterOptions = new string[] { "RangeFilterPageLayout", "PaperKind", "ShowTitle", "Title", "RangeFilterSizeMode", "ExportFilters", "ExportParameters", "DashboardStatePosition" };
		public static IList<string> ExportToPdfMapOptions = new string[] { "MapPageLayout", "PaperKind", "ShowTitle", "Title", "MapSizeMode", "ExportFilters", "ExportParameters", "DashboardStatePosition" };
		public static IList<string> ExportToPdfTreemapOptions = new string[] { "TreemapPageLayout", "PaperKind", "ShowTitle", "Title", "TreemapSizeMode", "ExportFilters", "ExportParameters", "DashboardStatePosition" };
		public static IList<string> ExportToPdfImageOptions = new string[] { "PageLayout", "PaperKind", "ShowTitle", "Title" };
		public static IList<string> ExportToPdfBoundImageOptions = new string[] { "PageLayout", "PaperKind", "ShowTitle", "Title", "DocumentScaleMode", "ScaleFactor", "AutoFitPageCount", "ExportFilters", "ExportParameters", "DashboardStatePosition" };
		public static IList<string> ExportToPdfTextBoxOptions = new string[] { "PageLayout", "PaperKind", "ShowTitle", "Title", "ExportFilters", "ExportParameters", "DashboardStatePosition" };

		/// <summary>
		/// The five layout properties below let each item kind show its own radio list. Initialize
		/// gives all of them the same value from GetPageLayout, and Assign reads back only those
		/// whose names GetProperties lists.
		/// </summary>
		[NotifyParentProperty(true)]
		[PropertyGridEditor(TemplateKey = "RadioList")]
		[DashboardDisplayName(DashboardStringId.PageLayout, ": ")]
		public virtual WpfPageLayout DashboardPageLayout { get; set; }

		[NotifyParentProperty(true)]
		[PropertyGridEditor(TemplateKey = "RadioList")]
		[DashboardDisplayName(DashboardStringId.PageLayout, ": ")]
		public virtual WpfPageLayout ChartPageLayout { get; set; }

		[NotifyParentProperty(true)]
		[PropertyGridEditor(TemplateKey = "RadioList")]
		[DashboardDisplayName(DashboardStringId.PageLayout, ": ")]
		public virtual WpfPageLayout RangeFilterPageLayout { get; set; }

		[NotifyParentProperty(true)]
		[PropertyGridEditor(TemplateKey = "RadioList")]
		[DashboardDisplayName(DashboardStringId.PageLayout, ": ")]
		public virtual WpfPageLayout MapPageLayout { get; set; }

		[NotifyParentProperty(true)]
		[PropertyGridEditor(TemplateKey = "RadioList")]
		[DashboardDisplayName(DashboardStringId.PageLayout, ": ")]
		public virtual WpfPageLayout TreemapPageLayout { get; set; }

		/// <summary>
		/// Has no Auto handling in Assign. When "PageLayout" is listed, its value goes straight to
		/// options.PageLayout.
		/// </summary>
		[TypeConverter(typeof(PageLayoutFilterConverter))]
		[PropertyGridEditor(TemplateKey = "RadioList")]
		[DashboardDisplayName(DashboardStringId.PageLayout, ": ")]
		public virtual WpfPageLayout PageLayout { get; set; }

		[DashboardDisplayName(DashboardStringId.PurePdfPaperSize, ": ")]
		public virtual WpfPaperKind PaperKind { get; set; }

		[NotifyParentProperty(true)]
		[DashboardDisplayName(DashboardStringId.PurePdfShowTitle, ": ")]
		public virtual bool ShowTitle { get; set; }

		[NotifyParentProperty(true)]
		[DashboardDisplayName(DashboardStringId.PurePdfDocumentScaleMode, ": ")]
		public virtual WpfExportDocumentScaleMode DocumentScaleMode { get; set; }

		/// <summary>
		/// Editable only while DocumentScaleMode is UseScaleFactor. AutoFitPageCount below is
		/// likewise editable only in AutoFitToPagesWidth mode; both rules are in IsReadonly.
		/// </summary>
		[PropertyGridEditor(TemplateKey = "Numeric")]
		[DashboardDisplayName(DashboardStringId.PdfScaleFactor, ": ")]
		public virtual float ScaleFactor { get; set; }

		[PropertyGridEditor(TemplateKey = "Numeric")]
		[DashboardDisplayName(DashboardStringId.PdfAutoFitPageCount, ": ")]
		public virtual int AutoFitPageCount { get; set; }

		[NotifyParentProperty(true)]
		[DashboardDisplayName(DashboardStringId.PurePdfExportFilters, ": ", "Include ")]
		public virtual bool ExportParameters { get; set; }

		[NotifyParentProperty(true)]
		[DashboardDisplayName(DashboardStringId.PurePdfIncludFilter, ": ", "Include ")]
		public virtual bool ExportFilters { get; set; }

		[DashboardDisplayName(DashboardStringId.PdfDashboardStatePosition, ": ")]
		public virtual WpfStateExportPosition DashboardStatePosition { get; set; }

		[DashboardDisplayName(DashboardStringId.PurePdfPrintHeadersOnEveryPage, ": ")]
		public virtual bool PivotPrintHeadersOnEveryPage { get; set; }

		[DashboardDisplayName(DashboardStringId.PurePdfPrintHeadersOnEveryPage, ": ")]
		public virtual bool GridPrintHeadersOnEveryPage { get; set; }

		[NotifyParentProperty(true)]
		[DashboardDisplayName(DashboardStringId.PurePdfFitToPageWidth, ": ")]
		public virtual bool GridFitToPageWidth { get; set; }

		[TypeConverter(typeof(ExportSizeModeFilterConverter))]
		[PropertyGridEditor(TemplateKey = "RadioList")]
		[DashboardDisplayName(DashboardStringId.PurePdfExportSizeMode, ": ")]
		public virtual WpfExportSizeMode TreemapSizeMode { get; set; }
		
		[PropertyGridEditor(TemplateKey = "RadioList")]
		[DashboardDisplayName(DashboardStringId.PurePdfExportSizeMode, ": ")]
		public virtual WpfExportSizeMode RangeFilterSizeMode { get; set; }
	 
		[TypeConverter(typeof(ExportSizeModeFilterConverter))]
		[PropertyGridEditor(TemplateKey = "RadioList")]
		[DashboardDisplayName(DashboardStringId.PurePdfExportSizeMode, ": ")]
		public virtual WpfExportSizeMode MapSizeMode { get; set; }

		[PropertyGridEditor(TemplateKey = "RadioList")]
		[DashboardDisplayName(DashboardStringId.PurePdfExportSizeMode, ": ")]
		public virtual WpfExportSizeMode ChartSizeMode { get; set; }

		/// <summary>
		/// The three auto-arrange flags share one display string. When the list holds one of these
		/// names and its flag is true, IsReadonly locks DocumentScaleMode.
		/// </summary>
		[NotifyParentProperty(true)]
		[DashboardDisplayName(DashboardStringId.PurePdfPolarAutoArrangeContent, ": ")]
		public virtual bool PieAutoArrangeContent { get; set; }

		[NotifyParentProperty(true)]
		[DashboardDisplayName(DashboardStringId.PurePdfPolarAutoArrangeContent, ": ")]
		public virtual bool GaugeAutoArrangeContent { get; set; }

		[NotifyParentProperty(true)]
		[DashboardDisplayName(DashboardStringId.PurePdfPolarAutoArrangeContent, ": ")]
		public virtual bool CardAutoArrangeContent { get; set; }

		/// <summary>
		/// Joins the localized PDF menu text, a dash and Title. For example, "PDF" and "Sales" give
		/// "PDF - Sales".
		/// </summary>
		protected override string Caption { get { return string.Format("{0} - {1}", DashboardLocalizer.GetString(DashboardStringId.MenuPDF), Title); } }
		protected override DashboardExportFormat ExportFormat { get { return DashboardExportFormat.Pdf; } }

		public PdfPropertiesContainer(ExportViewModel model) : base(model) {
		}

		/// <summary>
		/// Runs base.Initialize first, then copies each option from GetOptions. Enums pass through
		/// ToEnum from the export type to the Wpf type.
		/// </summary>
		protected override void Initialize() {
			base.Initialize();
			DashboardPdfExportOptions options = GetOptions();
			GridFitToPageWidth = options.GridFitToPageWidth;
			ExportParameters = options.ExportParameters;
			ExportFilters = options.ExportFilters;
			TreemapSizeMode = options.TreemapSizeMode.ToEnum<TreemapExportSizeMode, WpfExportSizeMode>();
			RangeFilterSizeMode = options.RangeFilterSizeMode.ToEnum<RangeFilterExportSizeMode, WpfExportSizeMode>();
			PivotPrintHeadersOnEveryPage = options.PivotPrintHeadersOnEveryPage;
			PieAutoArrangeContent = options.PieAutoArrangeContent;
			MapSizeMode = options.MapSizeMode.ToEnum<MapExportSizeMode, WpfExportSizeMode>();
			GridPrintHeadersOnEveryPage = options.GridPrintHeadersOnEveryPage;
			GaugeAutoArrangeContent = options.GaugeAutoArrangeContent;
			ChartSizeMode = options.ChartSizeMode.ToEnum<ChartExportSizeMode, WpfExportSizeMode>();
			CardAutoArrangeContent = options.CardAutoArrangeContent;
			DashboardStatePosition = options.DashboardStatePosition.ToEnum<DashboardStateExportPosition, WpfStateExportPosition>();
			// Only DefaultBoolean.False hides the title, so Default is shown as checked.
			ShowTitle = options.ShowTitle != DefaultBoolean.False;
			AutoFitPageCount = options.AutoFitPageCount;
			ScaleFactor = options.ScaleFactor;
			DocumentScaleMode = options.DocumentScaleMode.ToEnum<DashboardExportDocumentScaleMode, WpfExportDocumentScaleMode>();
			// Sizes outside the six mapped ones are shown as Letter; see GetPaperKind.
			PaperKind = GetPaperKind(options.PaperKind);
			// All six layout properties receive the same value. Which of them matters depends on
			// the names GetProperties lists.
			DashboardPageLayout = GetPageLayout(options);
			ChartPageLayout = GetPageLayout(options);
			RangeFilterPageLayout = GetPageLayout(options);
			MapPageLayout = GetPageLayout(options);
			TreemapPageLayout = GetPageLayout(options);
			PageLayout = GetPageLayout(options);
		}
		/// <summary>
		/// Writes the edited values into the object returned by GetOptions, converting enums from
		/// the Wpf type back to the export type.
		/// </summary>
		protected override void Assign() {
			DashboardPdfExportOptions options = GetOptions();
			options.GridFitToPageWidth = GridFitToPageWidth;
			options.ExportParameters = ExportParameters;
			options.ExportFilters = ExportFilters;
			options.TreemapSizeMode = TreemapSizeMode.ToEnum<WpfExportSizeMode, TreemapExportSizeMode>();
			options.RangeFilterSizeMode = RangeFilterSizeMode.ToEnum<WpfExportSizeMode, RangeFilterExportSizeMode>();
			options.PivotPrintHeadersOnEveryPage = PivotPrintHeadersOnEveryPage;
			options.PieAutoArrangeContent = PieAutoArrangeContent;
			options.MapSizeMode = MapSizeMode.ToEnum<WpfExportSizeMode, MapExportSizeMode>();
			options.GridPrintHeadersOnEveryPage = GridPrintHeadersOnEveryPage;
			options.GaugeAutoArrangeContent = GaugeAutoArrangeContent;
			options.ChartSizeMode = ChartSizeMode.ToEnum<WpfExportSizeMode, ChartExportSizeMode>();
			options.CardAutoArrangeContent = CardAutoArrangeContent;
			options.DashboardStatePosition = DashboardStatePosition.ToEnum<WpfStateExportPosition, DashboardStateExportPosition>();
			// Always writes an explicit True or False. A Default value read by Initialize
			// therefore comes back as True.
			options.ShowTitle = ShowTitle ? DefaultBoolean.True : DefaultBoolean.False;
			options.AutoFitPageCount = AutoFitPageCount;
			options.ScaleFactor = ScaleFactor;
			options.DocumentScaleMode = DocumentScaleMode.ToEnum<WpfExportDocumentScaleMode, DashboardExportDocumentScaleMode>();
			options.PaperKind = PaperKind.ToEnum<WpfPaperKind, System.Drawing.Printing.PaperKind>();
			// The layout blocks run in a fixed order, and each non-Auto value overwrites
			// options.PageLayout. If several layout names are listed, the last non-Auto one wins.
			if(GetProperties().Contains("PageLayout"))
				options.PageLayout = PageLayout.ToEnum<WpfPageLayout, DashboardExportPageLayout>();

			if (GetProperties().Contains("DashboardPageLayout")) {
				// Example: Landscape sets the automatic flag to false and PageLayout to Landscape.
				// Auto sets only the flag and leaves PageLayout as it was.
				options.DashboardAutomaticPageLayout = DashboardPageLayout == WpfPageLayout.Auto;
				if(!options.DashboardAutomaticPageLayout)
					options.PageLayout = DashboardPageLayout.ToEnum<WpfPageLayout, DashboardExportPageLayout>();
			}
			if(GetProperties().Contains("MapPageLayout")) {
				options.MapAutomaticPageLayout = MapPageLayout == WpfPageLayout.Auto;
				if(!options.MapAutomaticPageLayout)
					options.PageLayout = MapPageLayout.ToEnum<WpfPageLayout, DashboardExportPageLayout>();
			}
			if(GetProperties().Contains("ChartPageLayout")) {
				options.ChartAutomaticPageLayout = ChartPageLayout == WpfPageLayout.Auto;
				if(!options.ChartAutomaticPageLayout)
					options.PageLayout = ChartPageLayout.ToEnum<WpfPageLayout, DashboardExportPageLayout>();
			}
			if(GetProperties().Contains("RangeFilterPageLayout")) {
				options.RangeFilterAutomaticPageLayout = RangeFilterPageLayout == WpfPageLayout.Auto;
				if(!options.RangeFilterAutomaticPageLayout)
					options.PageLayout = RangeFilterPageLayout.ToEnum<WpfPageLayout, DashboardExportPageLayout>();
			}
			if(GetProperties().Contains("TreemapPageLayout")) {
				options.TreemapAutomaticPageLayout = TreemapPageLayout == WpfPageLayout.Auto;
				if(!options.TreemapAutomaticPageLayout)
					options.PageLayout = TreemapPageLayout.ToEnum<WpfPageLayout, DashboardExportPageLayout>();
		}
		}
		protected override DashboardPdfExportOptions GetOptions() {
			return DashboardViewModel.DashboardControl.PdfExportOptions;
		}
		protected override string GetSaveDialogFilters() {
			return FileFiltersBase.GetFileFilters(DashboardExportFormat.Pdf, (DashboardImageExportOptions)null, GetOptions(), (DashboardExcelExportOptions)null);
		}
		protected override IList<string> GetProperties() {
			return ElementModel.GetPdfProperties();
		}
		/// <summary>
		/// Returns true when the named property must be greyed out, based on current values of
		/// other properties; every unmatched name stays editable.
		/// </summary>
		protected override bool IsReadonly(string propertyName) {
			if(propertyName == "Title") return !ShowTitle;
			// The state position only matters when filters or parameters are exported, so it locks
			// when both are off.
			if(propertyName == "DashboardStatePosition") return !ExportFilters && !ExportParameters;
			if(propertyName == "ScaleFactor") return DocumentScaleMode != WpfExportDocumentScaleMode.UseScaleFactor;
			if(propertyName == "AutoFitPageCount") return DocumentScaleMode != WpfExportDocumentScaleMode.AutoFitToPagesWidth;
			// The DocumentScaleMode checks run in order, and the first listed name decides. If a
			// list held both "GridFitToPageWidth" and "ChartPageLayout", only GridFitToPageWidth
			// would count. With GridFitToPageWidth true, scale mode is read-only.
			if(propertyName == "DocumentScaleMode" && GetProperties().Contains("PieAutoArrangeContent")) return PieAutoArrangeContent;
			if(propertyName == "DocumentScaleMode" && GetProperties().Contains("CardAutoArrangeContent")) return CardAutoArrangeContent;
			if(propertyName == "DocumentScaleMode" && GetProperties().Contains("GaugeAutoArrangeContent")) return GaugeAutoArrangeContent;
			if(propertyName == "DocumentScaleMode" && GetProperties().Contains("GridFitToPageWidth")) return GridFitToPageWidth;
			// For the layout-based item kinds, choosing Auto page layout makes the scale mode
			// read-only.
			if(propertyName == "DocumentScaleMode" && GetProperties().Contains("TreemapPageLayout")) return TreemapPageLayout == WpfPageLayout.Auto;
			if(propertyName == "DocumentScaleMode" && GetProperties().Contains("RangeFilterPageLayout")) return RangeFilterPageLayout == WpfPageLayout.Auto;
			if(propertyName == "DocumentScaleMode" && GetProperties().Contains("MapPageLayout")) return MapPageLayout == WpfPageLayout.Auto;
			if(propertyName == "DocumentScaleMode" && GetProperties().Contains("ChartPageLayout")) return ChartPageLayout == WpfPageLayout.Auto;
			return false;
		}
		/// <summary>
		/// Returns Auto when any listed layout name has its automatic flag set in the options,
		/// checking in the order below. Otherwise it returns Landscape for a Landscape PageLayout,
		/// and Portrait for every other value.
		/// </summary>
		WpfPageLayout GetPageLayout(DashboardPdfExportOptions options) {
			if (GetProperties().Contains("DashboardPageLayout") && options.DashboardAutomaticPageLayout) return WpfPageLayout.Auto;
			if (GetProperties().Contains("TreemapPageLayout") && options.TreemapAutomaticPageLayout) return WpfPageLayout.Auto;
			if (GetProperties().Contains("RangeFilterPageLayout") && options.RangeFilterAutomaticPageLayout) return WpfPageLayout.Auto;
			if (GetProperties().Contains("MapPageLayout") && options.MapAutomaticPageLayout) return WpfPageLayout.Auto;
			if (GetProperties().Contains("ChartPageLayout") && options.ChartAutomaticPageLayout) return WpfPageLayout.Auto;
			return options.PageLayout == DashboardExportPageLayout.Landscape ? WpfPageLayout.Landscape : WpfPageLayout.Portrait;
		}
		/// <summary>
		/// Maps the six supported paper sizes one to one. Any other size falls back to Letter, so a
		/// later Assign stores Letter in the options.
		/// </summary>
		WpfPaperKind GetPaperKind(System.Drawing.Printing.PaperKind option) {
			switch (option) {
				case System.Drawing.Printing.PaperKind.Letter:
					return WpfPaperKind.Letter;
				case System.Drawing.Printing.PaperKind.Legal:
					return WpfPaperKind.Legal;
				case System.Drawing.Printing.PaperKind.Executive:
					return WpfPaperKind.Executive;
				case System.Drawing.Printing.PaperKind.A5:
					return WpfPaperKind.A5;
				case System.Drawing.Printing.PaperKind.A4:
					return WpfPaperKind.A4;
				case System.Drawing.Printing.PaperKind.A3:
					return WpfPaperKind.A3;
			}
			return WpfPaperKind.Letter;
		}
		/// <summary>
		/// Builds a fresh container bound to the same export view model.
		/// </summary>
		protected override object Create(ExportViewModel model) {
			return new PdfPropertiesContainer(model);
		}
	}
	/// <summary>
	/// Base print-preview view model holding the title settings; derived classes add more settings
	/// and extend the exposed name list.
	/// </summary>
	public class TitlePrintPreviewPropertiesViewModel : ViewModelBase, ICustomTypeDescriptor {
		/// <summary>
		/// Names exposed to the property grid; their order sets the display order.
		/// </summary>
		public static string[] TitleProperties = { "ShowTitle", "Title" };

		[NotifyParentProperty(true)]
		[DashboardDisplayName(DashboardStringId.PurePdfShowTitle, ": ")]
		public virtual bool ShowTitle { get; set; }

		[DashboardDisplayName(DashboardStringId.PurePdfTitle, ": ")]
		public virtual string Title { get; set; }

		/// <summary>
		/// These three inputs are kept so that Reset and CanReset can rebuild the initial state.
		/// </summary>
		protected DashboardItemType? ItemType { get; set; }
		protected DashboardPrintPreviewOptions PrintPreviewOptions { get; set; }
		protected string InitialTitle { get; set; }

		/// <summary>
		/// Stores its inputs before setting the editable values, and derived overrides call this
		/// first. As in the PDF container, only DefaultBoolean.False clears ShowTitle.
		/// </summary>
		internal virtual void Initialize(DashboardPrintPreviewOptions printPreviewOptions, string title, DashboardItemType? itemType) {
			PrintPreviewOptions = printPreviewOptions;
			Title = title;
			InitialTitle = title;
			ItemType = itemType;
			ShowTitle = printPreviewOptions.ShowTitle != DefaultBoolean.False;
		}
		/// <summary>
		/// Returns a new options object holding only ShowTitle; derived classes fill in their own
		/// fields on top of this result.
		/// </summary>
		internal virtual DashboardPrintPreviewOptions GetOptions() {
			return new DashboardPrintPreviewOptions { ShowTitle = ShowTitle ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False };
		}
		/// <summary>
		/// Exposes only the names from GetProperties, in that order. Each one wraps the real
		/// descriptor and is marked as editable.
		/// </summary>
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes) {
			// Passing true skips this custom descriptor. Otherwise the lookup would call back into
			// this same method.
			PropertyDescriptorCollection originalProperties = TypeDescriptor.GetProperties(this, true);
			List<string> properties = GetProperties();
			return new PropertyDescriptorCollection(properties.Select(name => {
				PropertyDescriptorWrapperAttribute attr = new PropertyDescriptorWrapperAttribute() {
					BasePropertyDescriptor = () => originalProperties[name],
					IsReadOnly = false
				};
				return attr.WrapPropertyDescriptor(name);
			}).ToArray());
		}
		protected virtual List<string> GetProperties() {
			return new List<string>(TitleProperties);
		}
		/// <summary>
		/// Restores the values from the inputs stored by the last Initialize, dropping all edits.
		/// </summary>
		public void Reset() {
			Initialize(PrintPreviewOptions, InitialTitle, ItemType);
		}
		/// <summary>
		/// Builds an unedited copy from the stored inputs and compares each exposed property with
		/// Equals. It returns true as soon as one value differs, and false when all match.
		/// </summary>
		public bool CanReset() {
			ICustomTypeDescriptor initialModel = Create(PrintPreviewOptions);
			ICustomTypeDescriptor actualModel = this;
			PropertyDescriptorCollection properties = actualModel.GetProperties(new Attribute[0]);
			PropertyDescriptorCollection initialProperties = initialModel.GetProperties(new Attribute[0]);
			foreach(PropertyDescriptor property in properties)
				if(!Equals(property.GetValue(this), initialProperties[property.Name].GetValue(initialModel)))
					return true;
			return false;
		}
		ICustomTypeDescriptor Create(DashboardPrintPreviewOptions options) {
			// Uses the runtime type, so a derived view model's Initialize and name list are used.
			// That type needs a public parameterless constructor.
			TitlePrintPreviewPropertiesViewModel model = (TitlePrintPreviewPropertiesViewModel)Activator.CreateInstance(GetType());
			model.Initialize(PrintPreviewOptions, InitialTitle, ItemType);
			return model;
		}
	}
	/// <summary>
	/// Adds the filter, parameter and state-position settings to the title settings.
	/// </summary>
	public class DashboardPrintPreviewPropertiesViewModel : TitlePrintPreviewPropertiesViewModel {
		public static string[] FilterProperties = { "ExportParameters", "ExportFilters", "DashboardStatePosition" };
		[NotifyParentProperty(true)]
		[DashboardDisplayName(DashboardStringId.PurePdfExportFilters, ": ", "Include ")]
		public virtual bool ExportParameters { get; set; }
		[NotifyParentProperty(true)]
		[DashboardDisplayName(DashboardStringId.PurePdfIncludFilter, ": ", "Include ")]
		public virtual bool ExportFilters { get; set; }

		[DashboardDisplayName(DashboardStringId.PdfDashboardStatePosition, ": ")]
		public virtual WpfStateExportPosition DashboardStatePosition { get; set; }
		internal override void Initialize(DevExpress.DashboardCommon.DashboardPrintPreviewOptions printPreviewOptions, string title, DashboardItemType? itemType) {
			base.Initialize(printPreviewOptions, title, itemType);
			ExportFilters = printPreviewOptions.ExportFilters;
			ExportParameters = printPreviewOptions.ExportParameters;
			// NotExport becomes None; any other position is shown as AllPages.
			DashboardStatePosition = printPreviewOptions.DashboardStatePosition == DashboardStateExportPosition.NotExport ? WpfStateExportPosition.None : WpfStateExportPosition.AllPages;
		}
		internal override DashboardPrintPreviewOptions GetOptions() {
			DashboardPrintPreviewOptions options = base.GetOptions();
			options.ExportParameters = ExportParameters;
			options.ExportFilters = ExportFilters;
			// None is written as NotExport and anything else as Bottom. A stored Bottom therefore
			// round-trips unchanged.
			options.DashboardStatePosition = DashboardStatePosition == WpfStateExportPosition.None ? DashboardStateExportPosition.NotExport: DashboardStateExportPosition.Bottom;
			return options;
		}
		protected override List<string> GetProperties() {
			List<string> properties = base.GetProperties();
			properties.AddRange(FilterProperties);
			return properties;
		}
	}
	public class DashboardItemPrintPreviewPropertiesViewModel : DashboardPrintPreviewPropertiesViewModel {
	}
	public class GridPrintPreviewPropertiesViewModel : DashboardItemPrintPreviewPropertiesViewModel {
		/// <summary>
		/// Grid-only settings, read from and written to the options' Grid-prefixed fields.
		/// </summary>
		static public string[] GridProperties = { "PrintHeadersOnEveryPage", "FitToPageWidth" };
		[DashboardDisplayName(DashboardStringId.PurePdfPrintHeadersOnEveryPage, ": ")]
		public virtual bool PrintHeadersOnEveryPage { get; set; }
		[NotifyParentProperty(true)]
		[DashboardDisplayName(DashboardStringId.PurePdfFitToPageWidth, ": ")]
		public virtual bool FitToPageWidth { get; set; }
		internal override void Initialize(DevExpress.DashboardCommon.DashboardPrintPreviewOptions printPreviewOptions, string title, DashboardItemType? itemType) {
			base.Initialize(printPreviewOptions, title, itemType);
			PrintHeadersOnEveryPage = printPreviewOptions.GridPrintHeadersOnEveryPage;
			FitToPageWidth = printPreviewOptions.GridFitToPageWidth;
		}
		internal override DashboardPrintPreviewOptions GetOptions() {
			DashboardPrintPreviewOptions options = base.GetOptions();
			options.GridFitToPageWidth = FitToPageWidth;
			options.GridPrintHeadersOnEveryPage = PrintHeadersOnEveryPage;
			return options;
		}
		/// <summary>
		/// Builds the list from scratch rather than calling the base method, so the grid settings
		/// sit between the title and filter names. The result is ShowTitle, Title,
		/// PrintHeadersOnEveryPage, FitToPageWidth, ExportParameters, ExportFilters,
		/// DashboardStatePosition.
		/// </summary>
		protected override List<string> GetProperties() {
			List<string> properties = new List<string>();
			properties.AddRange(TitlePrintPreviewPropertiesViewModel.TitleProperties);
			properties.AddRange(GridProperties);
			properties.AddRange(DashboardPrintPreviewPropertiesViewModel.FilterProperties);
			return properties;
		}
	}
}
