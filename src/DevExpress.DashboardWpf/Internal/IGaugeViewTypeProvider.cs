/*
 * Exposes which gauge layout a gauge item should use.
 */
namespace DevExpress.DashboardWpf.Internal {
	public interface IGaugeViewTypeProvider {
		GaugeViewType ViewType { get; }
	}
}
