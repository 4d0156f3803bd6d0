/*
 * Option enums for the export dialogs: size mode, document scale, state position for documents and
 * for Excel, page layout and paper kind. Members that carry a Display attribute take their shown
 * name from the resource type named in that attribute, so each enum is paired with its own
 * localizer class. LockMode and two members of WpfStateExportPosition carry no such attribute.
 */
using System.ComponentModel.DataAnnotations;
namespace DevExpress.DashboardWpf.Internal {
	public enum WpfExportSizeMode {
		[Display(Name = "None", ResourceType = typeof(ExportSizeModeLocalizer))]
		None,
		[Display(Name = "Stretch", ResourceType = typeof(ExportSizeModeLocalizer))]
		Stretch,
		[Display(Name = "Zoom", ResourceType = typeof(ExportSizeModeLocalizer))]
		Zoom
	}
	public enum WpfExportDocumentScaleMode {
		[Display(Name = "None", ResourceType = typeof(ExportDocumentScaleModeLocalizer))]
		None,
		[Display(Name = "UseScaleFactor", ResourceType = typeof(ExportDocumentScaleModeLocalizer))]
		UseScaleFactor,
		[Display(Name = "AutoFitToPagesWidth", ResourceType = typeof(ExportDocumentScaleModeLocalizer))] 
		AutoFitToPagesWidth
	}
	/// <summary>
	/// Has no Display attributes, unlike the enums around it.
	/// </summary>
	public enum LockMode { Up, Down }
	public enum WpfStateExportPosition {
		[Display(Name = "Below", ResourceType = typeof(StateExportPositionLocalizer))]
		Below,
		[Display(Name = "SeparatePage", ResourceType = typeof(StateExportPositionLocalizer))]
		SeparatePage,
		/// <summary>
		/// None and AllPages have no Display attribute, so they get no localized name from
		/// StateExportPositionLocalizer.
		/// </summary>
		None,
		AllPages
	}
	public enum WpfStateExcelExportPosition {
		[Display(Name = "Below", ResourceType = typeof(StateExcelExportPositionLocalizer))]
		Below,
		[Display(Name = "SeparateSheet", ResourceType = typeof(StateExcelExportPositionLocalizer))]
		SeparateSheet
	}
	public enum WpfPageLayout {
		[Display(Name = "Portrait", ResourceType = typeof(PageLayoutLocalizer))]
		Portrait,
		[Display(Name = "Landscape", ResourceType = typeof(PageLayoutLocalizer))]
		Landscape,
		[Display(Name = "Auto", ResourceType = typeof(PageLayoutLocalizer))]
		Auto
	}
	public enum WpfPaperKind {
		[Display(Name = "Letter", ResourceType = typeof(PaperKindLocalizer))]
		Letter,
		[Display(Name = "Legal", ResourceType = typeof(PaperKindLocalizer))]
		Legal,
		[Display(Name = "Executive", ResourceType = typeof(PaperKindLocalizer))]
		Executive,
		[Display(Name = "A5", ResourceType = typeof(PaperKindLocalizer))]
		A5,
		[Display(Name = "A4", ResourceType = typeof(PaperKindLocalizer))]
		A4,
		[Display(Name = "A3", ResourceType = typeof(PaperKindLocalizer))]
		A3
	}
}
