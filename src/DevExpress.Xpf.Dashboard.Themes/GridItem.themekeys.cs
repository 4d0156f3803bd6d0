/*
 * Theme resource keys for grid items: view templates and style, default background color, and
 * delta, sparkline, hidden and hyperlink column templates.
 */
using DevExpress.Xpf.Dashboard.Themes;

namespace DevExpress.Xpf.Dashboard.Themes {
	public enum GridItemThemeKeys {
		Template,
		ViewStyle,
		GridViewTemplate,
		GridViewStyle,
		DefaultBackgroundColor,
		DeltaTemplate,
		SparklineTemplate,
        StartEndSparklineTemplate,
		DefaultDashboardColumnTemplate,
		HiddenColumnTemplate,
		HyperlinkColumnTemplate
	}
}
