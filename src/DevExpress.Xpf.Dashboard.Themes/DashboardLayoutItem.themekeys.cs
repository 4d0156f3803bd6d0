/*
 * Theme resource keys for layout items: templates, borders, background, caption text and wait
 * indicator colors.
 */
using DevExpress.Xpf.Dashboard.Themes;

namespace DevExpress.Xpf.Dashboard.Themes {
	public enum DashboardLayoutItemThemeKeys {
		Template,
		CaptionTemplate,
		Background,
		BorderBrush,
		BorderThickness,
		CaptionBackground,
		WaitIndicatorForeground,
		CaptionForeground,
		CaptionFontSize,
		CaptionFontWeight
	}
}
