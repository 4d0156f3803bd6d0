/*
 * Theme resource keys for the pivot item's template, style and default background color.
 */
using DevExpress.Xpf.Dashboard.Themes;

namespace DevExpress.Xpf.Dashboard.Themes {
	public enum PivotItemThemeKeys {
		Template,
		ViewStyle,
		DefaultBackgroundColor
	}
}
