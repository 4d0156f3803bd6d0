// Stand-in for DevExpress.DashboardCommon (DevExpress.Dashboard.v18.2.Core.dll): only the members this library calls.
using System.Collections.Generic;

namespace DevExpress.DashboardCommon.Server {
	public interface IDrillDownParameters {
		IList<object> DrillDownUniqueValues { get; }
	}
	public interface IDrillDownController {
		IList<object> DrillDownUniqueValues { get; }
		void SetDrillDownState(DashboardItemStateInternal state);
	}
	public interface IInteractivitySession {
		IDrillDownController DrillDownController { get; }
	}
	public class DashboardItemStateInternal {
		public List<object> DrillDownState { get; set; }
	}
	public class DrillDownController : IDrillDownController, IDrillDownParameters {
		readonly List<object> values = new List<object>();
		public IList<object> DrillDownUniqueValues { get { return values; } }
		public void SetDrillDownState(DashboardItemStateInternal state) {
			values.Clear();
			if(state.DrillDownState != null)
				values.AddRange(state.DrillDownState);
		}
	}
	public class InteractivitySession : IInteractivitySession {
		readonly DrillDownController drillDownController = new DrillDownController();
		public InteractivitySession(DataDashboardItem item) {
			Item = item;
		}
		public DataDashboardItem Item { get; private set; }
		public IDrillDownController DrillDownController { get { return drillDownController; } }
	}
	public static class InteractivityManager {
		public static IInteractivitySession CreateSession(DataDashboardItem item, bool isDesignMode) {
			return new InteractivitySession(item);
		}
	}
}
