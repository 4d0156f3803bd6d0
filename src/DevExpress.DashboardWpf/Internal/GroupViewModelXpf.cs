/*
 * View model for a dashboard group. The border style follows the caption setting, and tab headers
 * are shown. It supplies no layout item of its own. The affected-items list, used with the group's
 * name, walks the dashboard's groups and items by parent container.
 */
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Service;
using DevExpress.Xpf.Docking;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
namespace DevExpress.DashboardWpf.Internal {
	public class GroupViewModelXpf : BaseDashboardItemViewModelXpf {
		public override DashboardItemType ItemType { get { return DashboardItemType.Group; } }
		public virtual GroupBorderStyle GroupBorderStyle {
			// A group with a caption gets a group-box border; without one it has no border.
			get { return ShowCaption ? GroupBorderStyle.GroupBox : GroupBorderStyle.NoBorder; }
		}
		public virtual bool ShowTabHeaders { get { return true; } }
		public virtual DevExpress.Xpf.Core.TabContentCacheMode TabContentCacheMode { get { return DevExpress.Xpf.Core.TabContentCacheMode.None; } }
		public virtual bool HasScroll { get; set; }
		public GroupViewModelXpf(object parent, string itemName) : base(parent, itemName) { }
		public override DashboardLayoutItem CreateLayoutItem() {
			// Returns no layout item for a group.
			return null;
		}
		public override IList<string> GetPdfProperties() {
			return PdfPropertiesContainer.ExportToPdfDashboardOptions;
		}
		/// <summary>
		/// Depth-first collection: each group whose parent is the given container is added and then
		/// searched, so its own children follow it. Items directly under the container are appended
		/// after all nested groups. For example, group G1 holds group G2 (with item B) and item A.
		/// Calling this for G1 yields G2, B, A.
		/// </summary>
		protected void AddAffectedItems(List<string> affectedItems, DevExpress.DashboardCommon.Dashboard dashboard, IDashboardItemContainer parent) {
			foreach(DashboardItemGroup group in dashboard.Groups)
				if(group.ParentContainer == parent) {
					affectedItems.Add(group.ComponentName);
					AddAffectedItems(affectedItems, dashboard, group);
				}
			// Items are matched by reference equality of ParentContainer, the same test used for
			// groups above.
			dashboard.Items.Where(i => i.ParentContainer == parent).ToList().ForEach(i => affectedItems.Add(i.ComponentName));
		}
		protected override List<string> GetAffectedItems() {
			// The group's own name comes first, ahead of everything found inside it.
			var affectedItems = new List<string> { DashboardItemName };
			DevExpress.DashboardCommon.Dashboard dashboard = DashboardViewModel.DashboardControl.Dashboard;
			// Looks the group up by this view model's item name, so that name must exist in the
			// dashboard's Groups collection.
			DashboardItemGroup group = dashboard.Groups[DashboardItemName];
			AddAffectedItems(affectedItems, dashboard, group);
			return affectedItems;
		}
		internal override bool IsGroup { get { return true; } }
	}
}
