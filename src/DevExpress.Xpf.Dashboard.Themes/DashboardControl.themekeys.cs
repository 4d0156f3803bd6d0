/*
 * Theme resource keys for the dashboard control. They cover its main, parameters, export and print
 * preview templates, dialog styles, background, and title and subtitle text styling. They also
 * cover the dark theme flag, icon, bar axis and metro object colors.
 */
using DevExpress.Xpf.Dashboard.Themes;

namespace DevExpress.Xpf.Dashboard.Themes {
	public enum DashboardControlThemeKeys {
		Template,
		ParametersTemplate,
		ExportTemplate,
		PrintPreviewTemplate,
		PrintPreviewOptionsTemplate,
		ExportDialogStyle,
		ParametersDialogStyle,
		Background,
        MasterFilterIconColor,
		IsDarkTheme,
        FormatConditionBarDrawAxisBrush,
		TitleStyle,		
		TitleForeground,
		TitleFontSize,
		TitleFontWeight,
		SubTitleForeground,
		SubTitleFontSize,
		SubTitleFontWeight,
		MetroObjectForeground,
	}
}
