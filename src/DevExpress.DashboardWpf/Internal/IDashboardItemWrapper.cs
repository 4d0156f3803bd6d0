/*
 * Contract for building an item's layout into a LayoutGroup through the docking layout behavior.
 */
using DevExpress.Xpf.Docking;
using DevExpress.Mvvm.UI.Native;
using System.Windows;

namespace DevExpress.DashboardWpf.Internal {
	public interface IDashboardItemWrapper {
		void CreateLayout(LayoutGroup group, DockLayoutManagerDashboardBehavior behavior);
	}
}
