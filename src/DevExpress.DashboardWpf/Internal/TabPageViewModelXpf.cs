/*
 * View model for a tab page. A page can present its single child item as itself. In that case
 * ActualItemViewModelXpf and the layout provider service both redirect to the child's command view
 * model. The affected-items list holds only that single item, or else the page followed by its
 * nested groups and items. The page's own caption area is computed from the layout: the tab header
 * strip is the height difference between the container and the page.
 */
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.Service;
using DevExpress.Xpf.Core.Native;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.DashboardWpf.Internal {
	public class TabPageViewModelXpf : GroupViewModelXpf {
		public override bool ShowChildItemAsParent {
			get {
				// Falls back to the base behaviour when the item view model is not a tab-page view
				// model.
				var viewModel = ItemViewModel as DashboardCommon.ViewModel.DashboardTabPageViewModel;
				if(viewModel == null)
					return base.ShowChildItemAsParent;
				return viewModel.ShowItemAsTabPage;
			}
		}
		public override BaseDashboardItemViewModelXpf ActualItemViewModelXpf {
			get {
				// Redirects only when a dashboard view model is available and the page shows its
				// child as the page.
				if(DashboardViewModel != null && ShowChildItemAsParent)
					return DashboardViewModel.GetActualPageCommandViewModel(DashboardItemName);
				return this;
			}
		}
		public TabPageViewModelXpf(object parent, string itemName) : base(parent, itemName) { }
		protected override List<string> GetAffectedItems() {
			var itemsAffected = new List<string>();
			DevExpress.DashboardCommon.Dashboard dashboard = DashboardViewModel.DashboardControl.Dashboard;
			// A page holding one item reports just that item, without the page name.
			DashboardItem singleItemInPage = DashboardExportModelConfigurator.GetSingleItemInTabPage(dashboard, DashboardItemName);
			if(singleItemInPage != null)
				itemsAffected.Add(singleItemInPage.ComponentName);
			else {
				// Otherwise the page name comes first, followed by its nested groups and items in
				// the base's depth-first order.
				itemsAffected.Add(DashboardItemName);
				var tabPage = dashboard.TabPages[DashboardItemName];
				AddAffectedItems(itemsAffected, dashboard, tabPage);
			}
			return itemsAffected;
		}
		protected internal override ILayoutItemProviderService GetItemProviderService() {
			// Uses its own provider only when it is not redirected; otherwise the redirected view
			// model supplies it.
			if(ActualItemViewModelXpf == this)
				return base.GetItemProviderService();
			return ActualItemViewModelXpf.GetItemProviderService();
		}
		protected internal override string GetParentPageName() {
			return DashboardItemName;
		}
		/// <summary>
		/// The tab header strip is taken to be the container's client height minus the page's
		/// client height, and the caption area is that strip directly above the page. For example,
		/// a container 400 high and a page 370 high at top 130 give a header 30 high at top 100.
		/// </summary>
		protected override void PrepareClientState(ItemViewerClientState state, ILayoutItemProviderService service) {
			DashboardControl dashboardControl = DashboardViewModel.DashboardControl;
			DashboardTabPage tabPage = dashboardControl.Dashboard.TabPages[DashboardItemName];
			FrameworkElement tabContainerElement = LayoutHelper.FindElementByName(dashboardControl, tabPage.TabContainer.ComponentName);
			ClientArea tabContainerClientArea = GetClientArea(tabContainerElement);
			ClientArea clientArea = GetClientArea(service.FrameworkElement);
			int tabHeaderHeight = tabContainerClientArea.Height - clientArea.Height;
			ClientArea captionArea = new ClientArea {
				Height = tabHeaderHeight,
				Top = clientArea.Top - tabHeaderHeight,
				Left = clientArea.Left,
				Width = clientArea.Width
			};
			state.CaptionArea = captionArea;
			state.ViewerArea = clientArea;
		}
	}
}
