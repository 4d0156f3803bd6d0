/*
 * Builds a DockLayoutManager layout from a tree of dashboard layout nodes. Each wrapper pairs one
 * node with its item view model and child wrappers. CreateLayout adds a DashboardLayoutGroup for
 * group node types and recurses into the children, and adds a DashboardLayoutItem for every other
 * node type. Sizes are written into the view model as star widths or heights taken from the node
 * weight along the parent group's orientation, leaving any size already set untouched. Every
 * created element's Tag points back to its wrapper.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using DevExpress.DashboardCommon;
using System.Windows.Controls;
using DevExpress.Xpf.Docking;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.Layout;

namespace DevExpress.DashboardWpf.Internal {
	public class DashboardItemWrapper : IDashboardItemWrapper {
		const string RootGroupName = "DashboardRootGroup";
		const string InvisibleGroupNamePrefix = "DashboardInvisibleGroup";
		/// <summary>
		/// Kept in insertion order, which becomes the order of the created layout children.
		/// </summary>
		readonly List<DashboardItemWrapper> children = new List<DashboardItemWrapper>();
		public IEnumerable<DashboardItemWrapper> Children {
			get { return children; }
		}
		public IDashboardLayoutNode DashboardLayoutNode { get; set; }
		public ILayoutItemViewModel ViewModel { get; set; }
		public void AddChild(DashboardItemWrapper child) {
			children.Add(child);
		}
		public void CreateLayout(LayoutGroup group, DockLayoutManagerDashboardBehavior behavior) {
			IDashboardLayoutNode node = DashboardLayoutNode;
			BaseDashboardItemViewModelXpf itemViewModel = ViewModel as BaseDashboardItemViewModelXpf;
			// A group without a parent is the root and receives a logical group view model as its
			// DataContext.
			if(group.Parent == null)
				group.DataContext = ViewModel.DashboardViewModel.CreateLogicalGroupViewModel();
			switch(node.NodeType) {
				case DashboardLayoutNodeType.HorizontalGroup:
				case DashboardLayoutNodeType.VerticalGroup:
				case DashboardLayoutNodeType.FloatGroup:
					// Nodes without an explicit orientation lay out horizontally.
					Orientation orientation = node.Orientation.HasValue ? node.Orientation.Value.ToOrientation() : Orientation.Horizontal;
					// Unnamed groups get a positional name from GetInvisibleGroupName. The
					// DataContext is the actual item view model when ViewModel is a
					// BaseDashboardItemViewModelXpf, and the view model itself otherwise.
					DashboardLayoutGroup newGroup = new DashboardLayoutGroup() {
						Name = node.DashboardItemName ?? GetInvisibleGroupName(group),
						AllowExpand = false,
						Tag = this,
						Style = behavior.SelectStyle(ViewModel, ViewModel.DashboardViewModel.DashboardControl),
						Orientation = orientation,
						DataContext = itemViewModel == null ? ViewModel : itemViewModel.ActualItemViewModelXpf
					};
					group.Add(newGroup);
					// Weight applies along the parent's orientation; for example, weight 2 in a
					// horizontal parent becomes ItemWidth 2*.
					SetWeight(group.Orientation, node.Weight);
					// Children are built into the new group, so they nest under it.
					foreach(DashboardItemWrapper child in Children)
						child.CreateLayout(newGroup, behavior);
					break;
				case DashboardLayoutNodeType.FloatPane:
				default:
					DashboardLayoutItem newItem = itemViewModel.CreateLayoutItem();
					newItem.Name = node.DashboardItemName;
					newItem.Content = itemViewModel.ActualItemViewModelXpf;
					newItem.Tag = this;
					newItem.Style = behavior.SelectStyle(ViewModel, itemViewModel.DashboardViewModel.DashboardControl);
					// Fixed elements in a vertical group get automatic height unless a height was
					// set, and cannot be resized; every other item gets a weight-based size.
					if((ViewModel is IFixedElementViewModel) && group.Orientation == Orientation.Vertical) {
						if(!ViewModel.IsItemHeightSet) ViewModel.ItemHeight = GridLength.Auto;
						newItem.AllowSizing = false;
					} else
						SetWeight(group.Orientation, node.Weight);
					group.Add(newItem);
					break;
			}
		}
		/// <summary>
		/// Names by depth and position. For a group at index 1 whose parent is a child of the root,
		/// the loop counts two ancestors, giving DashboardInvisibleGroup_2_1. A group without a
		/// parent gets the root name.
		/// </summary>
		string GetInvisibleGroupName(LayoutGroup group) {
			LayoutGroup parent = group.Parent;
			if(parent != null) {
				int level = 0;
				int index = parent.Items.IndexOf(group);
				while(parent != null) {
					level++;
					parent = parent.Parent;
				}
				return string.Format("{0}_{1}_{2}", InvisibleGroupNamePrefix, level, index);
			}
			return RootGroupName;
		}
		/// <summary>
		/// Does nothing without a view model, and never overwrites a width or height already set.
		/// </summary>
		void SetWeight(Orientation orientation, double weight) {
			if(ViewModel == null)
				return;
			if(orientation == Orientation.Horizontal) {
				if(!ViewModel.IsItemWidthSet) ViewModel.ItemWidth = new GridLength(weight, GridUnitType.Star);
			} else
				if(!ViewModel.IsItemHeightSet) ViewModel.ItemHeight = new GridLength(weight, GridUnitType.Star);
		}
	}
}
