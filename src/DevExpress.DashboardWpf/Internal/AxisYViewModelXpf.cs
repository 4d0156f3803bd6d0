/*
 * Holds the Y axis settings of a chart for the WPF viewer, and formats axis labels by handing each
 * value and axis to the assigned Formatter.
 */
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.Xpf.Charts;

namespace DevExpress.DashboardWpf.Internal {
	public class AxisYViewModelXpf : IAxisFormatter {
		public ChartAxisViewModel ViewModel { get; set; }
		public AxisAlignment Alignment { get; set; }
		public int LogarithmicBase { get; set; }
		public bool TitleVisible { get; set; }
		public string Title { get; set; }
		public IAxisFormatter Formatter { get; set; }
		public int GridSpacing { get; set; }
		public int VisualRangeSideMarginsValue { get; set; }
		public bool VisualRangeAutoSideMargins { get; set; }
		public int WholeRangeSideMarginsValue { get; set; }
		public bool WholeRangeAutoSideMargins { get; set; }

		/// <summary>
		/// Formatter must be assigned before labels are requested, because this method calls it
		/// directly.
		/// </summary>
		public string Format(object value, Axis2D axis) {
			return Formatter.Format(value, axis);
		}
	}
}
