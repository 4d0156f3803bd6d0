/*
 * Mutable holder for a map viewport's centre and its top-left and bottom-right corners.
 */
using DevExpress.Xpf.Map;

namespace DevExpress.DashboardWpf.Internal {
	public class XpfMapViewport {
		public GeoPoint Center { get; set; }
		public GeoPoint BottomRight { get; set; }
		public GeoPoint TopLeft { get; set; }
	}
}
