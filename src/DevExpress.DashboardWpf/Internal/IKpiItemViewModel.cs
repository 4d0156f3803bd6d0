/*
 * KPI view model contract; Size here is System.Drawing's integer size, not WPF's.
 */
using System.Drawing;

namespace DevExpress.DashboardWpf.Internal {
	public interface IKpiItemViewModel {
		ICardContentArranger Arranger { get; }
		void Update(Size size, int itemsCount);
	}
}
