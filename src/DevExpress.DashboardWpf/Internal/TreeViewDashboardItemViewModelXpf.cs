/*
 * A tree view filter element whose entries wrap axis points as FilterElementData; it reports
 * IsChecked only in Multiple master filter mode, matching the list selection the shared filter
 * element code returns for checked items.
 */
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.ViewerData;
namespace DevExpress.DashboardWpf.Internal {
	public class TreeViewDashboardItemViewModelXpf : FilterElementDashboardItemViewModelXpf<FilterElementData> {
		public override bool IsChecked { get { return MasterFilterMode == DashboardItemMasterFilterMode.Multiple; } }
		public override DashboardItemType ItemType { get { return DashboardItemType.TreeView; } }
		public TreeViewDashboardItemViewModelXpf(object parent, string itemName)
			: base(parent, itemName) {
		}
		public override DashboardLayoutItem CreateLayoutItem() {
			return new TreeViewDashboardLayoutItem();
		}
		protected override FilterElementData CreateItem(AxisPoint point) {
			return new FilterElementData(point);
		}
	}
}
