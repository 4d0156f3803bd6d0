/*
 * Theme keys for the delta presenter template and its good, bad, warning and neutral foregrounds.
 */
using DevExpress.Xpf.Dashboard.Themes;

namespace DevExpress.Xpf.Dashboard.Themes {
	public enum DeltaValuePresenterThemeKeys {
		Template,
		GoodForeground,
		BadForeground,
		WarningForeground,
		NeutralForeground
	}
}
