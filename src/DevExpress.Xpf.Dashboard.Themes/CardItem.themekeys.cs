/*
 * Theme resource keys for card items: template, style, backgrounds, highlight, text, border and
 * corner radius.
 */
using DevExpress.Xpf.Dashboard.Themes;

namespace DevExpress.Xpf.Dashboard.Themes {
	public enum CardItemThemeKeys {
		Template,
		ViewStyle,
		Background,
		HighlightedBackground,
		HighlightedBorderBrush,
		MainTextForeground,
		CardItemBackground,
		CardItemBorderBrush,
		CardBackgroundCornerRadius
	}
}
