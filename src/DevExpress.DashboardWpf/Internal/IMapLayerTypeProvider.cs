/*
 * Enumerates map layer kinds and lets a provider report its own layer type.
 */
using System.Windows;

namespace DevExpress.DashboardWpf.Internal {
	public enum MapLayerType {
		Dashboards,
		GeoPoint,
		ClusteredGeoPoint,
		Bubble,
		Pie
	}

	public interface IMapLayerTypeProvider {
		MapLayerType LayerType { get; }
	}
}
