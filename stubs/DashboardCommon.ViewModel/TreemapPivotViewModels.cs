// Stand-in for DevExpress.DashboardCommon (DevExpress.Dashboard.v18.2.Core.dll): only the members this library calls.
using System.Collections.Generic;

namespace DevExpress.DashboardCommon.ViewModel {
	public class TreemapDashboardItemViewModel : DashboardItemViewModel {
	}
	public class PivotDashboardItemViewModel : DashboardItemViewModel {
		readonly List<PivotColumnViewModel> columns = new List<PivotColumnViewModel>();
		readonly List<PivotColumnViewModel> rows = new List<PivotColumnViewModel>();
		readonly List<PivotColumnViewModel> values = new List<PivotColumnViewModel>();
		public List<PivotColumnViewModel> Columns { get { return columns; } }
		public List<PivotColumnViewModel> Rows { get { return rows; } }
		public List<PivotColumnViewModel> Values { get { return values; } }
	}
}
