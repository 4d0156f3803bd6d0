/*
 * Theme resource keys for gauge items. They cover the view type template selector with one
 * template per circular or linear layout, gauge control templates, highlight brushes, caption and
 * scale label text styling, and corner radius.
 */
using DevExpress.Xpf.Dashboard.Themes;

namespace DevExpress.Xpf.Dashboard.Themes {
	public enum GaugeItemThemeKeys {
		Template,
		ViewStyle,
		ItemContainerStyle,
		ViewTypeTemplateSelector,
		ViewTypeCircularFullTemplate,
		ViewTypeCircularHalfTemplate,
		ViewTypeCircularQuarterRightTemplate,
		ViewTypeCircularQuarterLeftTemplate,
		ViewTypeCircularThreeFourthTemplate,
		ViewTypeLinearHorizontalTemplate,
		ViewTypeLinearVerticalTemplate,
		CircularGaugeControlTemplate,
		LinearGaugeControlTemplate,
		GaugeHighlightedBackgroundBrush,
		GaugeHighlightedBorderBrush,
		GaugeCaptionForeground,
		GaugeSubCaptionForeground,
		GaugeCaptionFontSize,
		GaugeSubCaptionFontSize,
        GaugeBackgroundCornerRadius,
        GaugeScaleLabelForeground,
    }
}
