/*
 * View model for a fullscreen view of one maximized item that reuses the main dashboard's items
 * through itemProvider. Items in its own interactivityItems dictionary go through the base logic,
 * and names not found there are served by the provider. When a local item needs complete data and
 * its state and all master states match the provider's, the provider's loaded data is copied
 * across instead of loading again.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.DashboardCommon.ViewModel.Internal;
using DevExpress.DashboardWpf;
namespace DevExpress.DashboardWpf.Internal {
	public class FullscreenDashboardViewModelXpf : DashboardViewModelXpf {
		/// <summary>
		/// Source of the main dashboard's items, states and preview, used for every name this view
		/// model does not hold.
		/// </summary>
		readonly IDashboardInteractivityItemProvider itemProvider;
		public string MaximizedItemName { get; protected set; }
		public FullscreenDashboardViewModelXpf(IXPFService dataService, IDashboardInteractivityItemProvider itemProvider, string maximizedItemName)
			: base(dataService, true) {
			this.MaximizedItemName = maximizedItemName;
			this.itemProvider = itemProvider;
		}
		/// <summary>
		/// Ignores names not in this view's own items, so only local items are refreshed.
		/// </summary>
		public override void InvalidateItem(string dashboardItemName) {
			if(interactivityItems.ContainsKey(dashboardItemName))
				base.InvalidateItem(dashboardItemName);
		}
		public override void ShowPreview() {
			itemProvider.ShowPreview();
		}
		protected override List<DashboardItemState> GetCurrentItemStates() {
			return itemProvider.GetCurrentItemStates();
		}
		/// <summary>
		/// A master that is not shown here is taken from the main dashboard's provider.
		/// </summary>
		protected override IDashboardInteractivityItem GetMasterItem(string name) {
			if(interactivityItems.ContainsKey(name))
				return base.GetMasterItem(name);
			return itemProvider.GetItem(name);
		}
		protected override DashboardItemDataInfo GetItemData(string name, List<DashboardItemState> masterItemStates) {
			if(interactivityItems.ContainsKey(name)) {
				IDashboardInteractivityItem initialModel = interactivityItems[name];
				IDashboardInteractivityItem item = itemProvider.GetItem(name);
				// Reuse is allowed only when complete data is needed, the item states are equal,
				// and every master state equals the provider master's current state. If any check
				// fails, the base loads the data itself.
				if(initialModel.IsCompleteDataNeeded && initialModel.ItemState.IsEquals(item.ItemState) && masterItemStates.All(m => itemProvider.GetMasterItem(m.ItemName).ItemState.IsEquals(m))) {
					DashboardItemDataInfo data = item.ItemData;
					initialModel.SetItemData(data, item.CompleteItemData);
					return data;
				}
				return base.GetItemData(name, masterItemStates);
			}
			// Items not shown in fullscreen return the main dashboard master's data as it stands.
			return itemProvider.GetMasterItem(name).ItemData;
		}
		/// <summary>
		/// Copies client-side state from the source item first, then lets the base assign and
		/// report the result.
		/// </summary>
		protected override bool AssignItemState(IDashboardInteractivityItem affectedItem, IDashboardInteractivityItem item) {
			affectedItem.AssignClientState(item);
			return base.AssignItemState(affectedItem, item);
		}
		/// <summary>
		/// Left empty, so the fullscreen view raises no initial-state event.
		/// </summary>
		protected override void RaiseInitialState(SetInitialDashboardStateWpfEventArgs args) {
		}
		/// <summary>
		/// Returns the caption flag unchanged, with no check per item name.
		/// </summary>
		internal override bool GetItemShowCaption(bool showCaption, string itemName) {
			return showCaption;
		}
	}
}
