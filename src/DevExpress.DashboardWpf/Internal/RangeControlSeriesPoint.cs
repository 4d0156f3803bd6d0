/*
 * Holds the data source, value member, series type, color and tag that describe one range control
 * series point.
 */
using System.Windows.Media;

namespace DevExpress.DashboardWpf.Internal {
	public class RangeControlSeriesPoint : IRangeControlSeriesPoint {
		public Color ArgumentColor { get; set; }
		/// <summary>
		/// Read-only, unlike the other members.
		/// </summary>
		public string ColorDataMember { get { return ChartColorXPFPropertyDescriptor.ColorMember; } }
		public object DataSource { get; set; }
		public ChartSeriesType SeriesType { get; set; }
		public object Tag { get; set; }
		public string ValueDataMember { get; set; }
	}
}
