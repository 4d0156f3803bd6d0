/*
 * View model for a tab container. It owns a DashboardItemState that records the selected tab page
 * name and is handed out as its item state. The container uses a tabbed border, caches all tab
 * contents, and shows tab headers only when its caption is shown. Printing, minimizing and
 * maximizing are disabled. The scroll buttons follow HasScroll, and a HasScroll change raises
 * property-changed for both button properties. Affected items come from the currently selected
 * page only.
 */
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.Service;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Docking;
using System.Collections.Generic;
namespace DevExpress.DashboardWpf.Internal {
	public class TabContainerViewModelXpf : GroupViewModelXpf {
		/// <summary>
		/// Created in the constructor under the container's name. It is returned and replaced
		/// through ItemState, and SetSelectedTabPage writes to it.
		/// </summary>
		DashboardItemState state;
		public override bool HasScroll {
			get {
				return GetValue<bool>();
			}
			set {
				// The change callback re-notifies the two scroll button properties, which derive
				// from HasScroll.
				SetValue(value, OnHasScrollChanged);
			}
		}
		public override DashboardItemState ItemState {
			get { return state; }
			set { state = value; }
		}
		public override DashboardItemType ItemType {
			get { return DashboardItemType.TabContainer; }
		}
		public override bool IsScrollNextButtonVisible {
			get { return HasScroll; }
		}
		public override bool IsScrollPrevButtonVisible {
			get { return HasScroll; }
		}
		public override bool IsDropDownButtonVisible { get { return true; } }
		/// <summary>
		/// Always reports false, and the setter ignores assignments.
		/// </summary>
		public override bool AllowPrintDashboardItems { get { return false; } set { } }
		public override bool IsMinimizeButtonVisible { get { return false; } }
		public override bool IsMaximizeButtonVisible { get { return false; } }
		public override TabContentCacheMode TabContentCacheMode { get { return TabContentCacheMode.CacheAllTabs; } }
		public override GroupBorderStyle GroupBorderStyle {
			get { return GroupBorderStyle.Tabbed; }
		}
		public override bool ShowTabHeaders {
			get { return ShowCaption; }
		}
		internal override bool IsGroup { get { return true; } }
		public TabContainerViewModelXpf(object parent, string itemName) : base(parent, itemName) {
			state = new DashboardItemState(itemName);
		}
		public override void SetSelectedTabPage(string tabPageName, bool isSelected) {
			// Deselecting a page clears the stored name to null instead of keeping the previous
			// page.
			state.TabPageName = isSelected ? tabPageName : null;
		}
		public override bool CanMaximizeItem() {
			return false;
		}
		public override bool CanMinimizeItem() {
			return false;
		}
		internal override void SetItemState(DashboardItemState itemState) {
			base.SetItemState(itemState);
			// A state with no page name selects the container's first page (index 0); otherwise
			// the named page is selected.
			if(string.IsNullOrEmpty(itemState.TabPageName))
				DashboardViewModel.DashboardControl.SetSelectedTabPage(DashboardItemName, 0);
			else
				DashboardViewModel.DashboardControl.SetSelectedTabPage(itemState.TabPageName);
		}
		protected override List<string> GetAffectedItems() {
			var itemsAffected = new List<string>();
			DashboardControl dashboardControl = DashboardViewModel.DashboardControl;
			// The named element must exist in the control's visual tree and be a
			// DashboardLayoutGroup, otherwise the cast fails.
			DashboardLayoutGroup dashboardPageContainer = (DashboardLayoutGroup)LayoutHelper.FindElementByName(dashboardControl, DashboardItemName);
			DashboardLayoutGroup dashboardPage = dashboardPageContainer.SelectedItem as DashboardLayoutGroup;
			// With no page selected, the list stays empty. Unlike the group base, the container's
			// own name is never added.
			if(dashboardPage != null)
				DashboardExportModelConfigurator.FillAffectedPageItems(dashboardControl.Dashboard, dashboardPage.Name, itemsAffected);
			return itemsAffected;
		}
		/// <summary>
		/// Overridden to record no viewer or scroll state for the container itself.
		/// </summary>
		protected override void PrepareClientState(ItemViewerClientState state, ILayoutItemProviderService service) {}
		void OnHasScrollChanged() {
			RaisePropertiesChanged("IsScrollNextButtonVisible", "IsScrollPrevButtonVisible");
		}
	}
}
