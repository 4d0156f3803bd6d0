/*
 * Describes one pie series for the chart through ISeries. The selection values and the value data
 * member are fixed at construction, and the other settings are assignable.
 */
using System.Collections;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Viewer;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.Xpf.Charts;

namespace DevExpress.DashboardWpf.Internal {
	class PieSeriesItem : ISeries {
		IList selectionValues;
		string valueDataMember;

		public PieSeriesItem(IList selectionValues, string valueDataMember) {
			this.selectionValues = selectionValues;
			this.valueDataMember = valueDataMember;
		}
		public string ArgumentDataMember { get; set; }
		public string ColorDataMember { get; set; }
		public object DataSource { get; set; }
		public PieLabelPosition LabelPosition { get; set; }
		/// <summary>
		/// Derived on each read, so it tracks any later change to PieType.
		/// </summary>
		public bool IsDonut { get { return PieType == PieType.Donut; } }
		public string Name { get; set; }
		public PieType PieType { get; set; }
		public AxisPoint Tag { get; set; }
		public string ValueDataMember { get { return valueDataMember; } }

		/// <summary>
		/// Pie series have no Y axis, so this always reports null.
		/// </summary>
		object ISeries.AxisY { get { return null; } }
		/// <summary>
		/// ISeries.Point exposes the same axis point stored in Tag.
		/// </summary>
		AxisPoint ISeries.Point { get { return Tag; } }
		string ISeries.ValueDataMember { get { return ValueDataMember; } }
	}
}
