/*
 * Drives the dashboard's export dialogs and print-preview property view models with no window,
 * then checks how a format-condition provider groups style indexes. ExportElement holds the PDF,
 * image and Excel options and the offered PDF option names. The three container subclasses read
 * their options from it, and Dialog plants it into an ExportViewModel. Each dialog test builds a
 * container, checks what it shows, changes choices, calls Export and checks the values written
 * back into the element's options. Print-preview view models are opened and read back through
 * their non-public Initialize and GetOptions, reached by reflection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.DashboardWpf.Internal;
using DevExpress.Utils;
using Xunit;

namespace DevExpress.DashboardWpf.Tests {
	// The element the export dialog is opened for: its kind's option names and the options the control holds.
	// (The containers read DashboardControl.PdfExportOptions/ImageExportOptions, a WPF control that Mono cannot load:
	// the two containers below only take the options from here instead; everything else is the library's own code.)
	class ExportElement : BaseViewModelXpf {
		/// <summary>
		/// Option names the PDF container offers, handed back by GetPdfProperties; tests pass one
		/// of PdfPropertiesContainer's static lists, or null where only image or Excel options are
		/// tested.
		/// </summary>
		readonly IList<string> pdfProperties;
		public ExportElement(IList<string> pdfProperties) {
			this.pdfProperties = pdfProperties;
		}
		/// <summary>
		/// Public fields so a test can set options before opening a dialog and inspect them after
		/// Export; the containers' GetOptions return these same instances.
		/// </summary>
		public DashboardPdfExportOptions Pdf = new DashboardPdfExportOptions();
		public DashboardImageExportOptions Image = new DashboardImageExportOptions();
		public DashboardExcelExportOptions Excel = new DashboardExcelExportOptions();
		/// <summary>
		/// Fixed title; the PDF test expects the dialog's Title to show it.
		/// </summary>
		public override string ExportTitle { get { return "Sales"; } }
		/// <summary>
		/// Decides which names the PDF container offers; the chart test checks that the offered
		/// property names equal this list, in order.
		/// </summary>
		public override IList<string> GetPdfProperties() { return pdfProperties; }
	}
	class PdfContainer : PdfPropertiesContainer {
		public PdfContainer(ExportViewModel model) : base(model) { }
		/// <summary>
		/// ElementModel must be an ExportElement, as Dialog sets it; any other element makes this
		/// cast throw InvalidCastException.
		/// </summary>
		protected override DashboardPdfExportOptions GetOptions() { return ((ExportElement)ElementModel).Pdf; }
		/// <summary>
		/// Any container made through Create is this same test subclass, so it keeps reading
		/// options through the GetOptions override above.
		/// </summary>
		protected override object Create(ExportViewModel model) { return new PdfContainer(model); }
	}
	class ImageContainer : ImagePropertiesContainer {
		public ImageContainer(ExportViewModel model) : base(model) { }
		protected override DashboardImageExportOptions GetOptions() { return ((ExportElement)ElementModel).Image; }
		protected override object Create(ExportViewModel model) { return new ImageContainer(model); }
	}

	class ExcelContainer : ExcelPropertiesContainer {
		public ExcelContainer(ExportViewModel model) : base(model) { }
		protected override DashboardExcelExportOptions GetOptions() { return ((ExportElement)ElementModel).Excel; }
		protected override object Create(ExportViewModel model) { return new ExcelContainer(model); }
	}

	public class ExportTests {
		/// <summary>
		/// The view model gets null, then its ElementModel is assigned by reflection, so the
		/// containers find an ExportElement there.
		/// </summary>
		static ExportViewModel Dialog(ExportElement element) {
			ExportViewModel model = new ExportViewModel(null);
			typeof(ExportViewModel).GetProperty("ElementModel").SetValue(model, element);
			return model;
		}
		/// <summary>
		/// Names TypeDescriptor reports for the container, in its order; tests compare them with
		/// the static name lists, so order counts.
		/// </summary>
		static string[] Offered(object container) {
			return TypeDescriptor.GetProperties(container).Cast<PropertyDescriptor>().Select(p => p.Name).ToArray();
		}
		/// <summary>
		/// The collection's indexer gives null for an unknown name, so a misspelled name ends in
		/// NullReferenceException rather than a failed assertion.
		/// </summary>
		static bool IsReadOnly(object container, string name) {
			return TypeDescriptor.GetProperties(container)[name].IsReadOnly;
		}

		[Fact]
		public void PdfDialogReadsTheOptionsAndWritesTheUserChoicesBack() {
			// ChartAutomaticPageLayout false with PageLayout Landscape is expected to show as
			// ChartPageLayout Landscape, and DefaultBoolean.False as ShowTitle false.
			ExportElement chart = new ExportElement(PdfPropertiesContainer.ExportToPdfChartOptions);
			chart.Pdf.PaperKind = PaperKind.A4;
			chart.Pdf.ChartAutomaticPageLayout = false;
			chart.Pdf.PageLayout = DashboardExportPageLayout.Landscape;
			chart.Pdf.ChartSizeMode = ChartExportSizeMode.Stretch;
			chart.Pdf.DashboardStatePosition = DashboardStateExportPosition.SeparatePage;
			chart.Pdf.ShowTitle = DefaultBoolean.False;
			PdfContainer dialog = new PdfContainer(Dialog(chart));
			Assert.Equal("Sales", dialog.Title);
			Assert.Equal(WpfPaperKind.A4, dialog.PaperKind);
			Assert.Equal(WpfPageLayout.Landscape, dialog.ChartPageLayout);
			Assert.Equal(WpfExportSizeMode.Stretch, dialog.ChartSizeMode);
			Assert.Equal(WpfStateExportPosition.SeparatePage, dialog.DashboardStatePosition);
			Assert.False(dialog.ShowTitle);
			Assert.Equal(PdfPropertiesContainer.ExportToPdfChartOptions, Offered(dialog));

			// Expected write-back after Export: WpfPageLayout.Auto turns ChartAutomaticPageLayout
			// to true, ShowTitle true becomes DefaultBoolean.True, and the integer scale factor 2
			// becomes 2f.
			dialog.PaperKind = WpfPaperKind.A3;
			dialog.ChartPageLayout = WpfPageLayout.Auto;
			dialog.ChartSizeMode = WpfExportSizeMode.Zoom;
			dialog.DocumentScaleMode = WpfExportDocumentScaleMode.UseScaleFactor;
			dialog.ScaleFactor = 2;
			dialog.DashboardStatePosition = WpfStateExportPosition.Below;
			dialog.ShowTitle = true;
			dialog.Export("unused.pdf");
			Assert.Equal(PaperKind.A3, chart.Pdf.PaperKind);
			Assert.True(chart.Pdf.ChartAutomaticPageLayout);
			Assert.Equal(ChartExportSizeMode.Zoom, chart.Pdf.ChartSizeMode);
			Assert.Equal(DashboardExportDocumentScaleMode.UseScaleFactor, chart.Pdf.DocumentScaleMode);
			Assert.Equal(2f, chart.Pdf.ScaleFactor);
			Assert.Equal(DashboardStateExportPosition.Below, chart.Pdf.DashboardStatePosition);
			Assert.Equal(DefaultBoolean.True, chart.Pdf.ShowTitle);
		}

		[Theory]
		[InlineData("Dashboard", WpfPageLayout.Portrait, false, DashboardExportPageLayout.Portrait)]
		[InlineData("Dashboard", WpfPageLayout.Auto, true, DashboardExportPageLayout.Landscape)]
		[InlineData("Map", WpfPageLayout.Portrait, false, DashboardExportPageLayout.Portrait)]
		[InlineData("Treemap", WpfPageLayout.Auto, true, DashboardExportPageLayout.Landscape)]
		[InlineData("RangeFilter", WpfPageLayout.Portrait, false, DashboardExportPageLayout.Portrait)]
		[InlineData("Grid", WpfPageLayout.Portrait, true, DashboardExportPageLayout.Portrait)]
		public void EachKindWritesItsOwnPageLayout(string kind, WpfPageLayout chosen, bool automatic, DashboardExportPageLayout pageLayout) {
			// The field name is built from the kind, e.g. "Map" reads ExportToPdfMapOptions; a
			// kind with no such field gets null from GetField and the call throws.
			IList<string> names = (IList<string>)typeof(PdfPropertiesContainer).GetField("ExportToPdf" + kind + "Options").GetValue(null);
			ExportElement element = new ExportElement(names);
			// Landscape is stored first, so the read-back tells the properties apart: one named
			// just "PageLayout" shows Landscape, a kind-prefixed one shows Auto.
			element.Pdf.PageLayout = DashboardExportPageLayout.Landscape;
			PdfContainer dialog = new PdfContainer(Dialog(element));
			// The first offered name ending in "PageLayout" is the layout property for that kind.
			string layoutProperty = names.First(n => n.EndsWith("PageLayout"));
			Assert.Equal(layoutProperty == "PageLayout" ? WpfPageLayout.Landscape : WpfPageLayout.Auto, typeof(PdfContainer).GetProperty(layoutProperty).GetValue(dialog));
			typeof(PdfContainer).GetProperty(layoutProperty).SetValue(dialog, chosen);
			dialog.Export("unused.pdf");
			Assert.Equal(pageLayout, element.Pdf.PageLayout);
			// The Grid row has no automatic flag of its own, so it falls to
			// ChartAutomaticPageLayout, which the row expects to stay true. The Treemap row, by
			// contrast, chooses Auto, giving TreemapAutomaticPageLayout true while PageLayout
			// keeps the Landscape set above.
			bool actualAutomatic = kind == "Dashboard" ? element.Pdf.DashboardAutomaticPageLayout : kind == "Map" ? element.Pdf.MapAutomaticPageLayout :
				kind == "Treemap" ? element.Pdf.TreemapAutomaticPageLayout : kind == "RangeFilter" ? element.Pdf.RangeFilterAutomaticPageLayout : element.Pdf.ChartAutomaticPageLayout;
			Assert.Equal(automatic, actualAutomatic);
		}

		[Theory]
		[InlineData(PaperKind.Letter, WpfPaperKind.Letter)]
		[InlineData(PaperKind.Legal, WpfPaperKind.Legal)]
		[InlineData(PaperKind.Executive, WpfPaperKind.Executive)]
		[InlineData(PaperKind.A5, WpfPaperKind.A5)]
		[InlineData(PaperKind.A3, WpfPaperKind.A3)]
		[InlineData(PaperKind.B5, WpfPaperKind.Letter)]
		public void PaperKindIsOfferedAsOneOfTheDialogsSix(PaperKind paperKind, WpfPaperKind offered) {
			// Only six paper kinds are offered: a kind among them shows as its namesake, and any
			// other kind, such as B5, is expected to show as Letter.
			ExportElement grid = new ExportElement(PdfPropertiesContainer.ExportToPdfGridOptions);
			grid.Pdf.PaperKind = paperKind;
			Assert.Equal(offered, new PdfContainer(Dialog(grid)).PaperKind);
		}

		[Fact]
		public void PdfDialogLocksWhatTheOtherChoicesRuleOut() {
			ExportElement pie = new ExportElement(PdfPropertiesContainer.ExportToPdfPiesOptions);
			PdfContainer dialog = new PdfContainer(Dialog(pie));
			// Expected locks: ShowTitle off locks Title, both export flags off lock
			// DashboardStatePosition, AutoFitToPagesWidth locks ScaleFactor but leaves
			// AutoFitPageCount editable, and pie auto-arrange locks DocumentScaleMode.
			dialog.ShowTitle = false;
			dialog.ExportFilters = false;
			dialog.ExportParameters = false;
			dialog.DocumentScaleMode = WpfExportDocumentScaleMode.AutoFitToPagesWidth;
			dialog.PieAutoArrangeContent = true;
			Assert.True(IsReadOnly(dialog, "Title"));
			Assert.True(IsReadOnly(dialog, "DashboardStatePosition"));
			Assert.True(IsReadOnly(dialog, "ScaleFactor"));
			Assert.False(IsReadOnly(dialog, "AutoFitPageCount"));
			Assert.True(IsReadOnly(dialog, "DocumentScaleMode"));
			// ExportFilters is still false here, so one export flag turned back on is expected to
			// be enough to unlock DashboardStatePosition.
			dialog.ShowTitle = true;
			dialog.ExportParameters = true;
			dialog.PieAutoArrangeContent = false;
			Assert.False(IsReadOnly(dialog, "Title"));
			Assert.False(IsReadOnly(dialog, "DashboardStatePosition"));
			Assert.False(IsReadOnly(dialog, "DocumentScaleMode"));
		}

		[Fact]
		public void ImageDialogReadsTheOptionsAndWritesTheUserChoicesBack() {
			// Null names, since the image dialog offers ExportToImageDataOptions instead;
			// Image.ShowTitle is left unset and the dialog is expected to show it as true.
			ExportElement element = new ExportElement(null);
			element.Image.Format = DashboardExportImageFormat.Jpg;
			element.Image.ScaleFactor = 1.5f;
			ImageContainer dialog = new ImageContainer(Dialog(element));
			Assert.Equal(DashboardExportImageFormat.Jpg, dialog.ImageFormat);
			Assert.Equal(1.5f, dialog.ScaleFactor);
			Assert.True(dialog.ShowTitle);
			Assert.Equal(ImagePropertiesContainer.ExportToImageDataOptions, Offered(dialog));
			dialog.ImageFormat = DashboardExportImageFormat.Gif;
			dialog.ShowTitle = false;
			dialog.ExportFilters = true;
			Assert.True(IsReadOnly(dialog, "Title"));
			// Reset before Export still shows Jpg, and after Export shows Gif. Reset therefore
			// rebuilds from the element's current options, not from the edits made in the
			// container.
			Assert.Equal(DashboardExportImageFormat.Jpg, ((ImageContainer)dialog.Reset()).ImageFormat);
			dialog.Export("unused.gif");
			Assert.Equal(DashboardExportImageFormat.Gif, element.Image.Format);
			Assert.Equal(DefaultBoolean.False, element.Image.ShowTitle);
			Assert.True(element.Image.ExportFilters);
			Assert.Equal(DashboardExportImageFormat.Gif, ((ImageContainer)dialog.Reset()).ImageFormat);
		}

		[Fact]
		public void ExcelDialogReadsTheOptionsAndWritesTheUserChoicesBack() {
			// Both the format and the CSV separator are expected to be read into the dialog, and
			// the format and ExportFilters written back after Export.
			ExportElement element = new ExportElement(null);
			element.Excel.Format = DashboardExportExcelFormat.Csv;
			element.Excel.CsvValueSeparator = ";";
			ExcelContainer dialog = new ExcelContainer(Dialog(element));
			Assert.Equal(DashboardExportExcelFormat.Csv, dialog.Format);
			Assert.Equal(";", dialog.CsvValueSeparator);
			Assert.Equal(ExcelPropertiesContainer.ExportToExcelOptions, Offered(dialog));
			dialog.Format = DashboardExportExcelFormat.Xls;
			dialog.ExportFilters = true;
			dialog.Export("unused.xls");
			Assert.Equal(DashboardExportExcelFormat.Xls, element.Excel.Format);
			Assert.True(element.Excel.ExportFilters);
		}

		/// <summary>
		/// Built with the parameterless constructor, then opened through non-public
		/// Initialize(options, title, item type) by reflection. The item type picks which kind's
		/// option a shared view model such as the KPI one reads. A missing method gives null from
		/// GetMethod and throws.
		/// </summary>
		static T Preview<T>(DashboardPrintPreviewOptions options, DashboardItemType? itemType) where T : TitlePrintPreviewPropertiesViewModel, new() {
			T properties = new T();
			typeof(TitlePrintPreviewPropertiesViewModel).GetMethod("Initialize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(properties, new object[] { options, "Sales", itemType });
			return properties;
		}
		/// <summary>
		/// Invokes the non-public GetOptions, which returns the options with the view model's
		/// current choices applied.
		/// </summary>
		static DashboardPrintPreviewOptions OptionsOf(TitlePrintPreviewPropertiesViewModel properties) {
			return (DashboardPrintPreviewOptions)typeof(TitlePrintPreviewPropertiesViewModel).GetMethod("GetOptions", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(properties, null);
		}

		/// <summary>
		/// Each row lists that kind's offered property names in order; the view model is created
		/// without Initialize, so only the set of properties is checked.
		/// </summary>
		[Theory]
		[InlineData(typeof(DashboardPrintPreviewPropertiesViewModel), "ShowTitle,Title,ExportParameters,ExportFilters,DashboardStatePosition")]
		[InlineData(typeof(ChartPrintPreviewPropertiesViewModel), "ShowTitle,Title,SizeMode,ExportParameters,ExportFilters,DashboardStatePosition")]
		[InlineData(typeof(GridPrintPreviewPropertiesViewModel), "ShowTitle,Title,PrintHeadersOnEveryPage,FitToPageWidth,ExportParameters,ExportFilters,DashboardStatePosition")]
		[InlineData(typeof(PivotPrintPreviewPropertiesViewModel), "ShowTitle,Title,PrintHeadersOnEveryPage,ExportParameters,ExportFilters,DashboardStatePosition")]
		[InlineData(typeof(KpiPrintPreviewPropertiesViewModel), "ShowTitle,Title,AutoArrangeContent,ExportParameters,ExportFilters,DashboardStatePosition")]
		[InlineData(typeof(MapPrintPreviewPropertiesViewModel), "ShowTitle,Title,SizeMode,ExportParameters,ExportFilters,DashboardStatePosition")]
		[InlineData(typeof(RangePrintPreviewPropertiesViewModel), "ShowTitle,Title,SizeMode,ExportParameters,ExportFilters,DashboardStatePosition")]
		[InlineData(typeof(TreemapPrintPreviewPropertiesViewModel), "ShowTitle,Title,SizeMode,ExportParameters,ExportFilters,DashboardStatePosition")]
		public void EachKindsPrintPreviewOffersItsProperties(Type kind, string names) {
			// Activator needs a public parameterless constructor on each kind.
			object properties = Activator.CreateInstance(kind);
			Assert.Equal(names, string.Join(",", Offered(properties)));
		}

		[Fact]
		public void PrintPreviewPropertiesCarryTheChoicesIntoTheOptions() {
			// Values are chosen so each kind reads a different one: chart Stretch, range Zoom, map
			// and treemap None, grid width fit false, pivot headers false. NotExport is expected
			// to show as WpfStateExportPosition.None.
			DashboardPrintPreviewOptions options = new DashboardPrintPreviewOptions { ChartSizeMode = ChartExportSizeMode.Stretch, RangeFilterSizeMode = RangeFilterExportSizeMode.Zoom,
				MapSizeMode = MapExportSizeMode.None, TreemapSizeMode = TreemapExportSizeMode.None, GridFitToPageWidth = false, PivotPrintHeadersOnEveryPage = false,
				DashboardStatePosition = DashboardStateExportPosition.NotExport, ExportFilters = true, ShowTitle = DefaultBoolean.False };
			ChartPrintPreviewPropertiesViewModel chart = Preview<ChartPrintPreviewPropertiesViewModel>(options, DashboardItemType.Chart);
			Assert.Equal(WpfExportSizeMode.Stretch, chart.SizeMode);
			Assert.Equal(WpfStateExportPosition.None, chart.DashboardStatePosition);
			Assert.True(chart.ExportFilters);
			Assert.False(chart.ShowTitle);
			Assert.Equal("Sales", chart.Title);
			chart.SizeMode = WpfExportSizeMode.None;
			// AllPages is expected to be written back as DashboardStateExportPosition.Bottom.
			chart.DashboardStatePosition = WpfStateExportPosition.AllPages;
			chart.ShowTitle = true;
			DashboardPrintPreviewOptions result = OptionsOf(chart);
			Assert.Equal(ChartExportSizeMode.None, result.ChartSizeMode);
			Assert.Equal(DashboardStateExportPosition.Bottom, result.DashboardStatePosition);
			Assert.True(result.ExportFilters);
			Assert.Equal(DefaultBoolean.True, result.ShowTitle);

			RangePrintPreviewPropertiesViewModel range = Preview<RangePrintPreviewPropertiesViewModel>(options, DashboardItemType.RangeFilter);
			Assert.Equal(WpfExportSizeMode.Zoom, range.SizeMode);
			range.SizeMode = WpfExportSizeMode.Stretch;
			Assert.Equal(RangeFilterExportSizeMode.Stretch, OptionsOf(range).RangeFilterSizeMode);

			MapPrintPreviewPropertiesViewModel map = Preview<MapPrintPreviewPropertiesViewModel>(options, DashboardItemType.Map);
			Assert.Equal(WpfExportSizeMode.None, map.SizeMode);
			map.SizeMode = WpfExportSizeMode.Zoom;
			Assert.Equal(MapExportSizeMode.Zoom, OptionsOf(map).MapSizeMode);

			TreemapPrintPreviewPropertiesViewModel treemap = Preview<TreemapPrintPreviewPropertiesViewModel>(options, DashboardItemType.Treemap);
			Assert.Equal(WpfExportSizeMode.None, treemap.SizeMode);
			treemap.SizeMode = WpfExportSizeMode.Zoom;
			Assert.Equal(TreemapExportSizeMode.Zoom, OptionsOf(treemap).TreemapSizeMode);

			GridPrintPreviewPropertiesViewModel grid = Preview<GridPrintPreviewPropertiesViewModel>(options, DashboardItemType.Grid);
			Assert.False(grid.FitToPageWidth);
			// The grid shows headers on every page even though the pivot's flag is false, because
			// each kind reads only its own option.
			Assert.True(grid.PrintHeadersOnEveryPage);
			grid.FitToPageWidth = true;
			grid.PrintHeadersOnEveryPage = false;
			Assert.True(OptionsOf(grid).GridFitToPageWidth);
			Assert.False(OptionsOf(grid).GridPrintHeadersOnEveryPage);

			PivotPrintPreviewPropertiesViewModel pivot = Preview<PivotPrintPreviewPropertiesViewModel>(options, DashboardItemType.Pivot);
			Assert.False(pivot.PrintHeadersOnEveryPage);
			pivot.PrintHeadersOnEveryPage = true;
			Assert.True(OptionsOf(pivot).PivotPrintHeadersOnEveryPage);
		}

		[Theory]
		[InlineData(DashboardItemType.Card)]
		[InlineData(DashboardItemType.Gauge)]
		[InlineData(DashboardItemType.Pie)]
		public void KpiPrintPreviewArrangesOnlyItsOwnKind(DashboardItemType kind) {
			DashboardPrintPreviewOptions options = new DashboardPrintPreviewOptions();
			// The option name comes from the enum name, e.g. Gauge gives
			// "GaugeAutoArrangeContent"; it is set false while the other two keep their defaults.
			string own = kind + "AutoArrangeContent";
			typeof(DashboardPrintPreviewOptions).GetProperty(own).SetValue(options, false);
			KpiPrintPreviewPropertiesViewModel kpi = Preview<KpiPrintPreviewPropertiesViewModel>(options, kind);
			Assert.False(kpi.AutoArrangeContent);
			kpi.AutoArrangeContent = true;
			DashboardPrintPreviewOptions result = OptionsOf(kpi);
			Assert.True(result.CardAutoArrangeContent && result.GaugeAutoArrangeContent && result.PieAutoArrangeContent);
			kpi.AutoArrangeContent = false;
			result = OptionsOf(kpi);
			// Switched true, all three flags are expected true; switched back false, only the own
			// kind's flag turns false. For Gauge the result is Card true, Gauge false, Pie true.
			foreach(string name in new[] { "CardAutoArrangeContent", "GaugeAutoArrangeContent", "PieAutoArrangeContent" })
				Assert.Equal(name != own, (bool)typeof(DashboardPrintPreviewOptions).GetProperty(name).GetValue(result));
		}

		[Fact]
		public void PrintPreviewPropertiesResetToWhatTheyWereOpenedWith() {
			DashboardPrintPreviewOptions options = new DashboardPrintPreviewOptions { ChartSizeMode = ChartExportSizeMode.Stretch };
			ChartPrintPreviewPropertiesViewModel chart = Preview<ChartPrintPreviewPropertiesViewModel>(options, DashboardItemType.Chart);
			// Unchanged values give CanReset false; a changed Title counts as a change as much as
			// SizeMode, and Reset returns both to what Initialize set.
			Assert.False(chart.CanReset());
			chart.SizeMode = WpfExportSizeMode.Zoom;
			chart.Title = "Other";
			Assert.True(chart.CanReset());
			chart.Reset();
			Assert.Equal(WpfExportSizeMode.Stretch, chart.SizeMode);
			Assert.Equal("Sales", chart.Title);
			Assert.False(chart.CanReset());
		}

		[Fact]
		public void FormatConditionProviderGroupsTheRulesThatShareAStyle() {
			// Four rules; rules 2 and 3 get a FixedColors entry mapping range 0 to color 1 and to
			// color 2.
			ConditionalFormattingModel model = new ConditionalFormattingModel();
			for(int i = 0; i < 4; i++)
				model.RuleModels.Add(new GridFormatRuleModel());
			model.RuleModels[2].ConditionModel = new ConditionModel { FixedColors = new Dictionary<int, int> { { 0, 1 } } };
			model.RuleModels[3].ConditionModel = new ConditionModel { FixedColors = new Dictionary<int, int> { { 0, 2 } } };
			// Style settings are indexed 0 to 4 in the order they are added: rule 0 color 1, rule
			// 1 colors 1 and 2, then one range-0 setting each for rules 2 and 3.
			model.FormatConditionStyleSettings.Add(new StyleSettingsModel { RuleIndex = 0, Color = 1 });
			model.FormatConditionStyleSettings.Add(new StyleSettingsModel { RuleIndex = 1, Color = 1 });
			model.FormatConditionStyleSettings.Add(new StyleSettingsModel { RuleIndex = 1, Color = 2 });
			model.FormatConditionStyleSettings.Add(new StyleSettingsModel { RuleIndex = 2, RangeIndex = 0 });
			model.FormatConditionStyleSettings.Add(new StyleSettingsModel { RuleIndex = 3, RangeIndex = 0 });
			FormatConditionProvider provider = new FormatConditionProvider(null, model);
			// Settings that share color 1 are expected to be grouped: rule 0 also gets index 1,
			// and rule 1 gets 0, 1 and 2. The range settings stay with their own rule, even though
			// rule 2's fixed color is 1.
			Assert.Equal(new[] { 0, 1 }, provider.GetStyleIndexes(0));
			Assert.Equal(new[] { 0, 1, 2 }, provider.GetStyleIndexes(1));
			Assert.Equal(new[] { 3 }, provider.GetStyleIndexes(2));
			Assert.Equal(new[] { 4 }, provider.GetStyleIndexes(3));
		}
	}
}
