/*
 * Fixed English display texts for export option values: size mode, document scale mode, state
 * position for documents and for Excel, page layout and paper kind. Each getter returns a constant
 * string, and none of them consults a localizer, so the texts stay the same under any UI culture.
 */
namespace DevExpress.DashboardWpf.Internal {
	public static class ExportSizeModeLocalizer {
		public static string None { get { return "None"; } }
		public static string Stretch { get { return "Stretch"; } }
		public static string Zoom { get { return "Zoom"; } }
	}
	public static class ExportDocumentScaleModeLocalizer {
		public static string None { get { return "None"; } }
		public static string UseScaleFactor { get { return "Use Scale Factor"; } }
		public static string AutoFitToPagesWidth { get { return "Auto Fit to Pages Width"; } }
	}
	public static class StateExportPositionLocalizer {
		public static string Below { get { return "Below"; } }
		public static string SeparatePage { get { return "Separate Page"; } }
	}
	public static class StateExcelExportPositionLocalizer {
		public static string Below { get { return "Below"; } }
		public static string SeparateSheet { get { return "Separate Sheet"; } }
	}
	public static class PageLayoutLocalizer {
		public static string Portrait { get { return "Portrait"; } }
		public static string Landscape { get { return "Landscape"; } }
		public static string Auto { get { return "Auto"; } }
	}
	/// <summary>
	/// Only these six paper sizes have a display text here.
	/// </summary>
	public static class PaperKindLocalizer {
		public static string Letter { get { return "Letter"; } }
		public static string Legal { get { return "Legal"; } }
		public static string Executive { get { return "Executive"; } }
		public static string A5 { get { return "A5"; } }
		public static string A4 { get { return "A4"; } }
		public static string A3 { get { return "A3"; } }
	}
}
