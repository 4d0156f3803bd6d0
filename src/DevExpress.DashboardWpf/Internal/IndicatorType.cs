/*
 * Indicator kinds: none, up arrow, down arrow or warning.
 */
namespace DevExpress.DashboardWpf.Internal {
	public enum IndicatorType {
		None,
		UpArrow,
		DownArrow,
		Warning
	}
}
