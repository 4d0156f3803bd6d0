/*
 * A single KPI element bound to an axis point, with highlight and selection flags that can be read
 * and written.
 */
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using DevExpress.DashboardCommon.Printing;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.DashboardCommon.ViewModel.Native.KeyValuePair;
namespace DevExpress.DashboardWpf.Internal {
	public interface IKpiInteractivityElement {
		AxisPoint AxisPoint { get; }
		bool IsHighlighted { get; set; }
		bool IsSelected { get; set; }
	}
}
