// Stand-in for DevExpress.DashboardCommon (DevExpress.Dashboard.v18.2.Core.dll): only the members this library calls.
using System.Collections.Generic;
using DevExpress.DashboardCommon.Layout;
using DevExpress.DashboardCommon.ViewModel;

namespace DevExpress.DashboardCommon.Layout {
	public enum DashboardLayoutNodeType { HorizontalGroup, VerticalGroup, FloatGroup, Pane, FloatPane }
	public interface IDashboardLayoutNode {
		DashboardLayoutNodeType NodeType { get; }
		DashboardLayoutGroupOrientation? Orientation { get; }
		string DashboardItemName { get; }
		double Weight { get; }
	}
}
namespace DevExpress.DashboardCommon {
	public abstract class DashboardLayoutNode : IDashboardLayoutNode {
		public DashboardItem DashboardItem { get; set; }
		public double Weight { get; set; } = 1;
		public DashboardLayoutGroup Parent { get; internal set; }
		public abstract DashboardLayoutNodeType NodeType { get; }
		public virtual DashboardLayoutGroupOrientation? Orientation { get { return null; } }
		public string DashboardItemName { get { return DashboardItem != null ? DashboardItem.ComponentName : null; } }
	}
	public class DashboardLayoutItem : DashboardLayoutNode {
		public DashboardLayoutItem(DashboardItem item) {
			DashboardItem = item;
		}
		public override DashboardLayoutNodeType NodeType { get { return DashboardLayoutNodeType.Pane; } }
	}
	public class DashboardLayoutGroup : DashboardLayoutNode {
		readonly DashboardLayoutNodeCollection childNodes;
		public DashboardLayoutGroup() {
			childNodes = new DashboardLayoutNodeCollection(this);
		}
		public DashboardLayoutGroupOrientation LayoutOrientation { get; set; }
		public override DashboardLayoutGroupOrientation? Orientation { get { return LayoutOrientation; } }
		public override DashboardLayoutNodeType NodeType { get { return LayoutOrientation == DashboardLayoutGroupOrientation.Horizontal ? DashboardLayoutNodeType.HorizontalGroup : DashboardLayoutNodeType.VerticalGroup; } }
		public DashboardLayoutNodeCollection ChildNodes { get { return childNodes; } }
	}
	public class DashboardLayoutNodeCollection : System.Collections.ObjectModel.Collection<DashboardLayoutNode> {
		readonly DashboardLayoutGroup owner;
		public DashboardLayoutNodeCollection(DashboardLayoutGroup owner) {
			this.owner = owner;
		}
		protected override void InsertItem(int index, DashboardLayoutNode item) {
			item.Parent = owner;
			base.InsertItem(index, item);
		}
	}
}
