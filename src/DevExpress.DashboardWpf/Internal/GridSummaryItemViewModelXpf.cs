/*
 * Pairs a data identifier string with a grid column total view model.
 */
using DevExpress.DashboardCommon.ViewModel;

namespace DevExpress.DashboardWpf.Internal {
	public class GridSummaryItemViewModelXpf {
		public string DataId { get; set; }
		public GridColumnTotalViewModel Total { get; set; }
	}
}
