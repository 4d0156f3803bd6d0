// Stand-in for DevExpress.Map.Native (DevExpress.Map.v18.2.Core.dll): the zoom-to-region calculation the map viewer calls.
using System;
using DevExpress.Xpf.Map;

namespace DevExpress.Map.Native {
	public struct MapSizeCore {
		public MapSizeCore(double width, double height) {
			Width = width;
			Height = height;
		}
		public double Width { get; private set; }
		public double Height { get; private set; }
	}
	public static class ZoomToRegionHelper {
		const double TileSize = 256;
		const double MinZoomLevel = 1;
		const double MaxZoomLevel = 20;
		static double ProjectX(double longitude) {
			return (longitude + 180) / 360;
		}
		static double ProjectY(double latitude) {
			double sin = Math.Sin(Math.Max(-85.05112878, Math.Min(85.05112878, latitude)) * Math.PI / 180);
			return 0.5 - Math.Log((1 + sin) / (1 - sin)) / (4 * Math.PI);
		}
		// Spherical Mercator: the largest zoom at which the region (plus padding) fits the viewport.
		public static double CalculateZoomLevel(GeoPoint topLeft, GeoPoint bottomRight, double zoomLevel, GeoPoint centerPoint, MapSizeCore viewportSize, double padding) {
			double width = Math.Abs(ProjectX(bottomRight.Longitude) - ProjectX(topLeft.Longitude));
			double height = Math.Abs(ProjectY(bottomRight.Latitude) - ProjectY(topLeft.Latitude));
			double viewportWidth = viewportSize.Width * (1 - padding);
			double viewportHeight = viewportSize.Height * (1 - padding);
			if(width <= 0 || height <= 0 || viewportWidth <= 0 || viewportHeight <= 0)
				return zoomLevel;
			double scale = Math.Min(viewportWidth / (width * TileSize), viewportHeight / (height * TileSize));
			return Math.Max(MinZoomLevel, Math.Min(MaxZoomLevel, Math.Log(scale, 2)));
		}
	}
}
