/*
 * Theme resource keys for the treemap template and style, plus tooltip colors and font.
 */
using DevExpress.Xpf.Dashboard.Themes;

namespace DevExpress.Xpf.Dashboard.Themes {
	public enum TreemapItemThemeKeys {
		Template,
		ViewStyle,
		ToolTipBackground,
		ToolTipForeground,
		ToolTipFontSize,
		ToolTipFontWeight
	}
}
