/*
 * Contract for the main dashboard's item source. It gives access to the control, item names and
 * items by name, master items and their data, current item states, and initial-state and preview
 * calls.
 */
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using System.Collections.Generic;
namespace DevExpress.DashboardWpf.Internal {
	public interface IDashboardInteractivityItemProvider {
		DashboardControl DashboardControl { get; }
		IEnumerable<string> GetItems();
		IDashboardInteractivityItem GetItem(string name);
		IDashboardInteractivityItem GetMasterItem(string name);
		DashboardItemDataInfo GetItemData(string name, List<DashboardCommon.DashboardItemState> masterItemStates);
		List<DashboardCommon.DashboardItemState> GetCurrentItemStates();
		void RaiseInitialState(DevExpress.DashboardWpf.SetInitialDashboardStateWpfEventArgs args);
		void SetItemState(DashboardCommon.DashboardItemState itemState);
		void ShowPreview();
	}
}
