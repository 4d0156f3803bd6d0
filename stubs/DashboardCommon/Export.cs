// Stand-in for DevExpress.DashboardCommon (DevExpress.Dashboard.v18.2.Core.dll): only the members this library calls.
// The options only keep their values: drawing PDF, image or Excel documents is the real engine's job.
using System.Drawing.Printing;
using DevExpress.Utils;

namespace DevExpress.DashboardCommon {
	public interface IDashboardExportOptions {
	}
	public enum DashboardExportPageLayout { Portrait, Landscape }
	public enum DashboardExportDocumentScaleMode { None, UseScaleFactor, AutoFitToPagesWidth }
	public enum DashboardStateExportPosition { Below, SeparatePage, NotExport, Bottom }
	public enum DashboardStateExcelExportPosition { Below, SeparateSheet }
	public enum ChartExportSizeMode { None, Stretch, Zoom }
	public enum MapExportSizeMode { None, Stretch, Zoom }
	public enum RangeFilterExportSizeMode { None, Stretch, Zoom }
	public enum TreemapExportSizeMode { None, Stretch, Zoom }
	public enum DashboardExportImageFormat { Png, Gif, Jpg }
	public enum DashboardExportExcelFormat { Csv, Xls, Xlsx }
	public class DashboardPrintPreviewOptions : IDashboardExportOptions {
		public DefaultBoolean ShowTitle { get; set; } = DefaultBoolean.Default;
		public bool ExportFilters { get; set; }
		public bool ExportParameters { get; set; }
		public DashboardStateExportPosition DashboardStatePosition { get; set; }
		public bool GridFitToPageWidth { get; set; } = true;
		public bool GridPrintHeadersOnEveryPage { get; set; } = true;
		public bool PivotPrintHeadersOnEveryPage { get; set; } = true;
		public bool CardAutoArrangeContent { get; set; } = true;
		public bool GaugeAutoArrangeContent { get; set; } = true;
		public bool PieAutoArrangeContent { get; set; } = true;
		public ChartExportSizeMode ChartSizeMode { get; set; } = ChartExportSizeMode.Zoom;
		public MapExportSizeMode MapSizeMode { get; set; } = MapExportSizeMode.Zoom;
		public RangeFilterExportSizeMode RangeFilterSizeMode { get; set; } = RangeFilterExportSizeMode.Stretch;
		public TreemapExportSizeMode TreemapSizeMode { get; set; } = TreemapExportSizeMode.Zoom;
	}
	public class DashboardPdfExportOptions : DashboardPrintPreviewOptions {
		public PaperKind PaperKind { get; set; } = PaperKind.Letter;
		public DashboardExportPageLayout PageLayout { get; set; }
		public DashboardExportDocumentScaleMode DocumentScaleMode { get; set; }
		public float ScaleFactor { get; set; } = 1;
		public int AutoFitPageCount { get; set; } = 1;
		public string Title { get; set; }
		public bool DashboardAutomaticPageLayout { get; set; } = true;
		public bool ChartAutomaticPageLayout { get; set; } = true;
		public bool MapAutomaticPageLayout { get; set; } = true;
		public bool RangeFilterAutomaticPageLayout { get; set; } = true;
		public bool TreemapAutomaticPageLayout { get; set; } = true;
	}
	public class DashboardImageExportOptions : IDashboardExportOptions {
		public DashboardExportImageFormat Format { get; set; }
		public float Resolution { get; set; } = 96;
		public float ScaleFactor { get; set; } = 1;
		public DefaultBoolean ShowTitle { get; set; } = DefaultBoolean.Default;
		public string Title { get; set; }
		public bool ExportFilters { get; set; }
		public bool ExportParameters { get; set; }
	}
	public class DashboardExcelExportOptions : IDashboardExportOptions {
		public DashboardExportExcelFormat Format { get; set; } = DashboardExportExcelFormat.Xlsx;
		public string CsvValueSeparator { get; set; } = ",";
		public bool ExportFilters { get; set; }
		public bool ExportParameters { get; set; }
		public DashboardStateExcelExportPosition DashboardStatePosition { get; set; }
	}
}
