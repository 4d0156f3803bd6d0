/*
 * Describes one range control series point: data source, value and color members, WPF argument
 * color, series type and tag.
 */
using System.Windows.Media;

namespace DevExpress.DashboardWpf.Internal {
	public interface IRangeControlSeriesPoint {
		Color ArgumentColor { get; }
		string ColorDataMember { get; }
		object DataSource { get; }
		ChartSeriesType SeriesType { get; }
		object Tag { get; }
		string ValueDataMember { get; }
	}
}
