/*
 * Pairs a delta indicator type with whether the change counts as good.
 */
namespace DevExpress.DashboardWpf.Internal {
	public class DeltaValueInfo {
		public IndicatorType IndicatorType { get; set; }
		public bool IsGood { get; set; }
	}
}
