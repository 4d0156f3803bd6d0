/*
 * Dock layout manager subclass for the dashboard, with no members of its own.
 */
using DevExpress.Xpf.Docking;

namespace DevExpress.DashboardWpf.Internal {
	public class DashboardLayoutManager : DockLayoutManager {
	}
}
