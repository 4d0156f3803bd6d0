/*
 * Theme resource keys for pie items: point presenter, chart style, diagram and crosshair
 * templates, highlight brushes and corner radius.
 */
using DevExpress.Xpf.Dashboard.Themes;

namespace DevExpress.Xpf.Dashboard.Themes {
	public enum PieItemThemeKeys {
		Template,
		ViewStyle,
		PiePointPresenterTemplate,
		ChartStyle,
		ChartDiagramTemplate,		
		ChartCrosshairOptionsTemplate,
		PieHighlightedBackgroundBrush,
		PieHighlightedBorderBrush,
        PieBackgroundCornerRadius,
    }
}
