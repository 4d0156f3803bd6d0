/*
 * Handles clicks on a filter element's entries and turns the master filter back into the entries
 * to show as selected. A click drops every tuple that holds a root ("all") point; if nothing is
 * left, it clears an existing filter, but only in Multiple mode (ShowAllValue). GetSelection
 * returns a list of the selected entries for checked lists, otherwise one selected entry, the
 * "all" entry, or null.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.ViewerData;
namespace DevExpress.DashboardWpf.Internal {
	public class FilterElementInteractivityController : InteractivityController {
		public bool ShowAllValue { get { return MasterFilterMode == DashboardItemMasterFilterMode.Multiple; } }
		public FilterElementInteractivityController(IInteractivityClient interactivityClient, FilterElementDashboardItem filterElement)
			: base(filterElement.GetAxisNames(), interactivityClient, filterElement) {
		}
		public override void ProcessMouseClick(IList<AxisPointTuple> axisPointTuples) {
			List<AxisPointTuple> selection = axisPointTuples.Where(t => t.AxisPoints.All(p => p.Parent != null)).ToList();
			if(selection.Count == 0) {
				if(ShowAllValue && GetCurrentMasterFilterValues().Count > 0)
					ClearMasterFilter();
				return;
			}
			base.ProcessMouseClick(selection);
		}
		public object GetSelection(bool isChecked, FilterElementData[] items) {
			List<AxisPoint> selectedPoints = GetCurrentMasterFilterValues().SelectMany(t => t.AxisPoints).ToList();
			List<FilterElementData> selectedItems = items.Where(item => selectedPoints.Contains(item.AxisPoint)).ToList();
			if(isChecked)
				return selectedItems.Cast<object>().ToList();
			if(selectedItems.Count > 0)
				return selectedItems[0];
			return ShowAllValue ? items.FirstOrDefault(item => item.IsAllValue) : null;
		}
	}
}
