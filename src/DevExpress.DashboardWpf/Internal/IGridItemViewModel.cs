/*
 * Grid item view model contract that applies best fit to a GridControl.
 */
using DevExpress.Xpf.Grid;

namespace DevExpress.DashboardWpf.Internal {
	public interface IGridItemViewModel {
		void BestFit(GridControl grid);
	}
}
