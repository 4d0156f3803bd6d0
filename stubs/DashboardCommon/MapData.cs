// Stand-in for DevExpress.Dashboard.v18.2.Core (DevExpress.DashboardCommon.Native/.Viewer): the map shapes and map data
// records the WPF map viewer reads. Pure data carriers: no WPF types here.
using System.Collections.Generic;

namespace DevExpress.DashboardCommon.Native {
	public interface IMapItemAttribute {
		string Name { get; }
		object Value { get; }
	}
	public class MapShapeItemAttribute : IMapItemAttribute {
		public string Name { get; set; }
		public object Value { get; set; }
	}
	public abstract class MapShapeItem {
		readonly List<MapShapeItemAttribute> attributes = new List<MapShapeItemAttribute>();
		public List<MapShapeItemAttribute> Attributes { get { return attributes; } }
	}
	public class MapShapeDot : MapShapeItem {
		public double Latitude { get; set; }
		public double Longitude { get; set; }
	}
	public class MapShapePoint {
		public double Latitude { get; set; }
		public double Longitude { get; set; }
	}
	public class MapInnerBoundary {
		readonly List<MapShapePoint> points = new List<MapShapePoint>();
		public List<MapShapePoint> Points { get { return points; } }
	}
	public class ShapePathSegment {
		readonly List<MapShapePoint> points = new List<MapShapePoint>();
		readonly List<MapInnerBoundary> boundaries = new List<MapInnerBoundary>();
		public bool IsClosed { get; set; }
		public bool IsFilled { get; set; }
		public List<MapShapePoint> Points { get { return points; } }
		public List<MapInnerBoundary> Boundaries { get { return boundaries; } }
	}
	public class MapShapePath : MapShapeItem {
		readonly List<ShapePathSegment> segments = new List<ShapePathSegment>();
		public List<ShapePathSegment> Segments { get { return segments; } }
	}
}
namespace DevExpress.DashboardCommon.Viewer {
	public abstract class DashboardMapRecord {
		protected DashboardMapRecord(object viewModel, object dataSource, int index) {
			ViewModel = viewModel;
			DataSource = dataSource;
			Index = index;
		}
		public object ViewModel { get; private set; }
		public object DataSource { get; private set; }
		public int Index { get; private set; }
		public object Latitude { get; set; }
		public object Longitude { get; set; }
		public object LatitudeSelection { get; set; }
		public object LongitudeSelection { get; set; }
		public int ClusteredCount { get; set; }
		public IList<string> TooltipDimensions { get; set; }
		public IList<object> TooltipMeasures { get; set; }
		public IList<string> MainTooltip { get; set; }
	}
	// The values of a record are read from the map data source by the engine; the stand-in keeps what it is given.
	public class DashboardMapBubble : DashboardMapRecord {
		public DashboardMapBubble(object viewModel, object dataSource, int index) : base(viewModel, dataSource, index) {
		}
		public double Weight { get; set; }
		public double Color { get; set; }
	}
	public class DashboardMapPieArgument {
		public object Value { get; set; }
		public int Index { get; set; }
		public string DisplayText { get; set; }
		public System.Drawing.Color Color { get; set; }
	}
	public class DashboardMapPieSegment : DashboardMapRecord {
		public DashboardMapPieSegment(object viewModel, object dataSource, int index) : base(viewModel, dataSource, index) {
			Argument = new DashboardMapPieArgument();
		}
		public DashboardMapPieArgument Argument { get; private set; }
		public object PieItemDataMember { get; set; }
		public double Value { get; set; }
		public void Fill(object viewModel, object dataSource, int index) {
			// Reading the argument and value of the record is the engine's work.
		}
		public void Fill(string valueId, object dataSource, int index, int valueIndex) {
			Argument.Value = valueId;
			Argument.DisplayText = valueId;
			Argument.Index = valueIndex;
		}
		public void SetPieArgumentIndex(int index) {
			Argument.Index = index;
		}
	}
}
