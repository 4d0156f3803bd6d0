/*
 * Holds string constants naming default bar items. One group covers the dashboard title toolbar
 * and its parameters and export buttons. The other covers an item caption's context menu and
 * toolbar, with buttons for filtering, drill-up, selection, export, maximize and minimize,
 * scrolling, drop-down and date periods. Because these are const, C# copies their values into each
 * referencing assembly at compile time, so a changed value reaches those assemblies only after
 * they are rebuilt.
 */
namespace DevExpress.Xpf.Dashboard.Themes {
	public static class DefaultBarItemNames {
		/// <summary>
		/// Title-level names: the toolbar itself, then its parameters button and the export entry
		/// with preview, PDF, image and Excel variants.
		/// </summary>
		public const string DashboardTitle_Toolbar = "DashboardTitle_Toolbar";
		public const string DashboardTitle_ParametersButton = "DashboardTitle_ParametersButton";
		public const string DashboardTitle_ExportToButton = "DashboardTitle_ExportToButton";
		public const string DashboardTitle_ExportPreviewButton = "DashboardTitle_ExportPreviewButton";
		public const string DashboardTitle_ExportToPdfButton = "DashboardTitle_ExportToPdfButton";
		public const string DashboardTitle_ExportToImageButton = "DashboardTitle_ExportToImageButton";
		public const string DashboardTitle_ExportToExcelButton = "DashboardTitle_ExportToExcelButton";

		/// <summary>
		/// Caption-level names for a dashboard item's context menu and toolbar; the export names
		/// here parallel the title's export names, but for a single item.
		/// </summary>
		public const string DashboardItemCaption_ContextMenu = "DashboardItemCaption_ContextMenu";
		public const string DashboardItemCaption_Toolbar = "DashboardItemCaption_Toolbar";
		public const string DashboardItemCaption_ClearMasterFilterButton = "DashboardItemCaption_ClearMasterFilterButtonl";
		public const string DashboardItemCaption_DrillUpButton = "DashboardItemCaption_DrillUpButton";
		public const string DashboardItemCaption_MultiSelectButton = "DashboardItemCaption_MultiSelectButton";
		public const string DashboardItemCaption_SelectElementButton = "DashboardItemCaption_SelectElementButton";
		public const string DashboardItemCaption_ExportToButton = "DashboardItemCaption_ExportToButton";
		public const string DashboardItemCaption_ExportPreviewButton = "DashboardItemCaption_ExportPreviewButton";
		public const string DashboardItemCaption_ExportToPdfButton = "DashboardItemCaption_ExportToPdfButton";
		public const string DashboardItemCaption_ExportToImageButton = "DashboardItemCaption_ExportToImageButton";
		public const string DashboardItemCaption_ExportToExcelButton = "DashboardItemCaption_ExportToExcelButton";
		public const string DashboardItemCaption_InitialExtentButton = "DashboardItemCaption_InitialExtentButton";
		public const string DashboardItemCaption_SelectDateTimePeriod = "DashboardItemCaption_SelectDateTimePeriod";
		public const string DashboardItemCaption_MaximizeBarItemButton = "DashboardItemCaption_MaximizeBarItemButton";
		public const string DashboardItemCaption_MinimizeBarItemButton = "DashboardItemCaption_MinimizeBarItemButton";
		/// <summary>
		/// Dashboard-wide export names that still carry the caption prefix, parallel to the item
		/// export names above.
		/// </summary>
		public const string DashboardItemCaption_ExportDashboardButton = "DashboardItemCaption_ExportDashboardButton";
		public const string DashboardItemCaption_ExportDashboardPreviewButton = "DashboardItemCaption_ExportDashboardPreviewButton";
		public const string DashboardItemCaption_ExportDashboardToPdfButton = "DashboardItemCaption_ExportDashboardToPdfButton";
		public const string DashboardItemCaption_ExportDashboardToImageButton = "DashboardItemCaption_ExportDashboardToImageButton";
		public const string DashboardItemCaption_ExportDashboardToExcelButton = "DashboardItemCaption_ExportDashboardToExcelButton";
		public const string DashboardItemCaption_ScrollNextButton = "DashboardItemCaption_ScrollNextButton";
		public const string DashboardItemCaption_ScrollPrevButton = "DashboardItemCaption_ScrollPrevButton";
		public const string DashboardItemCaption_DropDownButton = "DashboardItemCaption_DropDownButton";
		public const string DashboardItemCaption_CustomRangePeriodButton = "DashboardItemCaption_CustomRangePeriodButton";
	}
}
