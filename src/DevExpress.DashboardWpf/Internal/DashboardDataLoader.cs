/*
 * Loads dashboard items one after another so that each master item loads before the items it
 * filters, passing its fresh state on to them. GetLoadingOrder builds that order with a
 * depth-first walk of the item-to-masters graph. Load marks every ordered item as loading, then
 * fetches and applies each item's data in turn and gathers per-item error messages into the error
 * view model. It returns the names of the items whose load did not throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
namespace DevExpress.DashboardWpf.Internal {
	public class DashboardDataLoader : IDashboardDataLoader {
		public IList<string> Load(Dictionary<string, IList<string>> itemToMasterGraph, Dictionary<string, List<DashboardItemState>> initialStates, IDashboardInteractivityItemProvider dashboardInteractivityItemProvider, CancellationToken token, DashboardErrorViewModel dashboardError) {
			List<string> order = GetLoadingOrder(itemToMasterGraph);
			Dictionary<string, DashboardItemState> loadedStates = new Dictionary<string, DashboardItemState>();
			List<string> loaded = new List<string>();
			List<string> errors = new List<string>();
			foreach(string itemName in order)
				dashboardInteractivityItemProvider.GetItem(itemName).IsLoading = true;
			foreach(string itemName in order) {
				IDashboardInteractivityItem item = dashboardInteractivityItemProvider.GetItem(itemName);
				// After cancellation, the remaining items are only taken out of the loading state.
				// They are not loaded and do not appear in the returned list.
				if(token.IsCancellationRequested) {
					item.IsLoading = false;
					continue;
				}
				List<DashboardItemState> masterStates;
				if(!initialStates.TryGetValue(itemName, out masterStates))
					masterStates = new List<DashboardItemState>();
				// Initial states of masters already loaded in this pass are replaced by their
				// fresh states. For example, initial states [A, B] with A loaded give B's initial
				// state followed by A's new state. Empty states are then dropped.
				masterStates = masterStates.Where(s => !loadedStates.ContainsKey(s.ItemName))
					.Concat(itemToMasterGraph[itemName].Where(loadedStates.ContainsKey).Select(masterName => loadedStates[masterName]))
					.Where(s => !s.IsEmpty()).ToList();
				try {
					DashboardItemDataInfo data = dashboardInteractivityItemProvider.GetItemData(itemName, masterStates);
					DashboardItemState state = item.OnLoadData(data);
					if(state != null)
						loadedStates[itemName] = state;
					loaded.Add(itemName);
				} catch(Exception e) {
					// A failing item is recorded and skipped, and loading goes on with the items
					// after it.
					item.IsLoading = false;
					errors.Add(string.Format("{0}: {1}", itemName, e.Message));
				}
			}
			if(dashboardError != null) {
				dashboardError.HasErrors = errors.Count > 0;
				dashboardError.ErrorMessage = errors.Count > 0 ? string.Join(Environment.NewLine, errors) : null;
			}
			return loaded;
		}
		static List<string> GetLoadingOrder(Dictionary<string, IList<string>> itemToMasterGraph) {
			List<string> order = new List<string>();
			HashSet<string> visiting = new HashSet<string>();
			foreach(string itemName in itemToMasterGraph.Keys)
				AddWithMasters(itemName, itemToMasterGraph, order, visiting);
			return order;
		}
		static void AddWithMasters(string itemName, Dictionary<string, IList<string>> itemToMasterGraph, List<string> order, HashSet<string> visiting) {
			// Skips items already in the order and items already visited, so a cycle ends the
			// recursion. For example, A with master B, and B with master A, produces the order B,
			// A. Masters missing from the graph keys are not added.
			if(order.Contains(itemName) || !visiting.Add(itemName))
				return;
			foreach(string masterName in itemToMasterGraph[itemName])
				if(itemToMasterGraph.ContainsKey(masterName))
					AddWithMasters(masterName, itemToMasterGraph, order, visiting);
			order.Add(itemName);
		}
	}
}
