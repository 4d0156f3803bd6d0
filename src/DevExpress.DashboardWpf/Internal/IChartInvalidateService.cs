/*
 * Contracts for reporting a chart series' type and for requesting chart invalidation.
 */
namespace DevExpress.DashboardWpf.Internal {
	public interface IChartSeriesItem {
		ChartSeriesType SeriesType { get; }
	}
	public interface IChartInvalidateService {
		void Invalidate();
	}
}
