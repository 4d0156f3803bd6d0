/*
 * Theme resource keys for the range item, its range control client, and the custom period dialog
 * window.
 */
using DevExpress.Xpf.Dashboard.Themes;

namespace DevExpress.Xpf.Dashboard.Themes {
	public enum RangeItemThemeKeys {
		Template,
		ViewStyle,
		RangeControlClientTemplate,
		RangeControlClientStyle,
		CustomPeriodDialogWindowTemplate,
		CustomPeriodDialogWindowStyle
	}
}
