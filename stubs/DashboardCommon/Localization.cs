// Stand-in for DevExpress.DashboardCommon (DevExpress.Dashboard.v18.2.Core.dll): only the members this library calls.
using System.Collections.Generic;

namespace DevExpress.DashboardCommon.Localization {
	public interface IDashboardLocalizer {
		string GetString(string id);
	}
	public enum DashboardStringId {
		MapXpfPointsTootipFormat,
		MenuImage,
		MenuPDF,
		PageLayout,
		ParametersWindowCaption,
		PdfAutoFitPageCount,
		PdfDashboardStatePosition,
		PdfScaleFactor,
		PurePdfDocumentScaleMode,
		PurePdfExportFilters,
		PurePdfExportSizeMode,
		PurePdfFitToPageWidth,
		PurePdfIncludFilter,
		PurePdfPaperSize,
		PurePdfPolarAutoArrangeContent,
		PurePdfPrintHeadersOnEveryPage,
		PurePdfShowTitle,
		PurePdfTitle,
		RangeFilterDatesDialogCaption,
		Viewer,
		Viewer_PrintPreview_AutoArrangeContent,
		Viewer_PrintPreview_PrintHeadersOnEveryPage,
		Viewer_PrintPreview_SizeMode,
		WarnTooMuchDataForCard
	}
	public static class DashboardLocalizer {
		static readonly Dictionary<DashboardStringId, string> strings = new Dictionary<DashboardStringId, string> {
			{ DashboardStringId.MapXpfPointsTootipFormat, "{0} points" },
			{ DashboardStringId.MenuImage, "Image" },
			{ DashboardStringId.MenuPDF, "PDF" },
			{ DashboardStringId.PageLayout, "Page Layout" },
			{ DashboardStringId.ParametersWindowCaption, "Dashboard Parameters" },
			{ DashboardStringId.PdfAutoFitPageCount, "Auto Fit Page Count" },
			{ DashboardStringId.PdfDashboardStatePosition, "Filter State" },
			{ DashboardStringId.PdfScaleFactor, "Scale Factor" },
			{ DashboardStringId.PurePdfDocumentScaleMode, "Scale Mode" },
			{ DashboardStringId.PurePdfExportFilters, "Filters" },
			{ DashboardStringId.PurePdfExportSizeMode, "Size Mode" },
			{ DashboardStringId.PurePdfFitToPageWidth, "Fit to Page Width" },
			{ DashboardStringId.PurePdfIncludFilter, "Include" },
			{ DashboardStringId.PurePdfPaperSize, "Size" },
			{ DashboardStringId.PurePdfPolarAutoArrangeContent, "Auto Arrange Content" },
			{ DashboardStringId.PurePdfPrintHeadersOnEveryPage, "Print Headers on Every Page" },
			{ DashboardStringId.PurePdfShowTitle, "Show Title" },
			{ DashboardStringId.PurePdfTitle, "Title" },
			{ DashboardStringId.RangeFilterDatesDialogCaption, "Select Range" },
			{ DashboardStringId.Viewer, "Viewer" },
			{ DashboardStringId.Viewer_PrintPreview_AutoArrangeContent, "Auto Arrange Content" },
			{ DashboardStringId.Viewer_PrintPreview_PrintHeadersOnEveryPage, "Print Headers on Every Page" },
			{ DashboardStringId.Viewer_PrintPreview_SizeMode, "Size Mode" },
			{ DashboardStringId.WarnTooMuchDataForCard, "Too much data to display" }
		};
		public static string GetString(DashboardStringId id) {
			string result;
			return strings.TryGetValue(id, out result) ? result : id.ToString();
		}
	}
}
