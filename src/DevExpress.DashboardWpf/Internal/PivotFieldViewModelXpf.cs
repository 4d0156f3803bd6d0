/*
 * Holds the settings of one pivot field (names, column model, area and visibility) and contains no
 * logic.
 */
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.Xpf.PivotGrid;

namespace DevExpress.DashboardWpf.Internal {
	public class PivotFieldViewModelXpf {
		public string Name { get; set; }
		public string ComponentName { get; set; }
		public PivotColumnViewModel Model { get; set; }
		public FieldArea Area { get; set; }
		public bool IsVisible { get; set; }

		public PivotFieldViewModelXpf() { }
	}
}
