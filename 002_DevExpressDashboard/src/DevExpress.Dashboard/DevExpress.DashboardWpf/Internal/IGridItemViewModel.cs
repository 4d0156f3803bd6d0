using DevExpress.Xpf.Grid;
using DevExpress.DashboardWpf.DashboardCommon.PropertyMediators;

namespace DevExpress.DashboardWpf.Internal {
	public interface IGridItemViewModel {
		void BestFit(GridControl grid);
	}
}
