/*
 * Supplies a context menu template along with the dispatcher and the placement target that go with
 * it.
 */
using DevExpress.Xpf.Docking;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DevExpress.Xpf.Charts;

namespace DevExpress.DashboardWpf.Internal {
	public interface IContextMenuTemplateProvider {
		DataTemplate ContextMenuTemplate { get; }
		Dispatcher Dispatcher { get; }
		UIElement PlacementTarget { get; }
	}
}
