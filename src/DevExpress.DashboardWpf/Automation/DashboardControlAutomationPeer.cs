/*
 * Reports the dashboard control's type name as the class name that UI automation clients see.
 */
using System.Windows.Automation.Peers;

namespace DevExpress.DashboardWpf.Automation {
	public class DashboardControlAutomationPeer : FrameworkElementAutomationPeer {
		public DashboardControlAutomationPeer(DashboardControl owner) : base(owner) { }
		protected override string GetClassNameCore() {
			return typeof(DashboardControl).Name;
		}
	}
}
