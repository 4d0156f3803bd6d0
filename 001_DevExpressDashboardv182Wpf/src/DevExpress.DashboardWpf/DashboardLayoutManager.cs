using System.Windows;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Docking;

namespace DevExpress.DashboardWpf.Internal {
	public class DashboardLayoutManager : DockLayoutManager {
		public FrameworkElement GetItem(string name) {
			return LayoutHelper.FindElementByName(this, name);
		}
	}
}
