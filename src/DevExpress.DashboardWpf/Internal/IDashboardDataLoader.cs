/*
 * Contract for loading dashboard item data. It takes an item-to-master graph, initial master
 * states per item, an item provider, a cancellation token and an error view model, and returns a
 * string list.
 */
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using System.Collections.Generic;
using System.Threading;
namespace DevExpress.DashboardWpf.Internal {
	public interface IDashboardDataLoader {
		IList<string> Load(Dictionary<string, IList<string>> itemToMasterGraph, Dictionary<string, List<DashboardItemState>> initialStates, IDashboardInteractivityItemProvider dashboardInteractivityItemProvider, CancellationToken token, DashboardErrorViewModel dashboardError);
	}
}
