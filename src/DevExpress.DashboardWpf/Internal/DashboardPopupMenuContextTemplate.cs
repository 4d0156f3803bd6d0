/*
 * Builds a fresh ContextMenu from the owner's template each time a context menu opens, and places
 * it on the owner's placement target.
 */
using System;
using System.Windows.Controls;

namespace DevExpress.DashboardWpf.Internal {
	public class DashboardPopupMenuContextTemplate {
		readonly IContextMenuTemplateProvider owner;
		public DashboardPopupMenuContextTemplate(IContextMenuTemplateProvider owner) {
			this.owner = owner;
		}
		public void OnContextMenuOpening(ContextMenuEventArgs e) {
			// If there is no template, or its content is not a ContextMenu, the event is left
			// unhandled.
			ContextMenu menu = owner.ContextMenuTemplate == null ? null : owner.ContextMenuTemplate.LoadContent() as ContextMenu;
			if(menu == null)
				return;
			menu.PlacementTarget = owner.PlacementTarget;
			// Opening is posted through the dispatcher, and the event is marked handled so that no
			// other menu takes this opening.
			owner.Dispatcher.BeginInvoke(new Action(() => menu.IsOpen = true));
			e.Handled = true;
		}
	}
}
