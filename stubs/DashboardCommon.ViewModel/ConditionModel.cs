// Stand-in for DevExpress.DashboardCommon.ViewModel.ConditionModel (DevExpress.Dashboard.v18.2.Core.dll), the condition of a format rule
// that the grid and pivot format conditions of Xpf.Core.ConditionalFormatting are built from: only the members this library calls.
using System.Collections.Generic;

namespace DevExpress.DashboardCommon.ViewModel {
	public class ConditionModel {
		public Dictionary<int, int> FixedColors { get; set; }
	}
}
