// Stand-in for DevExpress.Xpf.Map (DevExpress.Xpf.Map.v18.2.dll): only the members this library calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/map", "DevExpress.Xpf.Map")]

namespace DevExpress.Xpf.Map {
	public abstract class CoordPoint {
	}
	public class GeoPoint : CoordPoint {
		public GeoPoint() {
		}
		public GeoPoint(double latitude, double longitude) {
			Latitude = latitude;
			Longitude = longitude;
		}
		public double Latitude { get; set; }
		public double Longitude { get; set; }
		public override bool Equals(object obj) {
			GeoPoint other = obj as GeoPoint;
			return other != null && other.Latitude == Latitude && other.Longitude == Longitude;
		}
		public override int GetHashCode() {
			return Latitude.GetHashCode() ^ Longitude.GetHashCode();
		}
	}
	public enum ElementSelectionMode { Single, Extended }
	/// <summary>
	/// The real control renders its Layers and Legends and lets the user scroll and zoom as
	/// EnableScrolling and EnableZooming allow, while this stub only stores these values and draws
	/// nothing.
	/// </summary>
	public class MapControl : Control {
		public static readonly DependencyProperty CenterPointProperty = DependencyProperty.Register("CenterPoint", typeof(CoordPoint), typeof(MapControl));
		public static readonly DependencyProperty SelectionModeProperty = DependencyProperty.Register("SelectionMode", typeof(ElementSelectionMode), typeof(MapControl), new PropertyMetadata(ElementSelectionMode.Single));
		public static readonly DependencyProperty ZoomLevelProperty = DependencyProperty.Register("ZoomLevel", typeof(double), typeof(MapControl), new PropertyMetadata(1.0));
		public static readonly DependencyProperty EnableScrollingProperty = DependencyProperty.Register("EnableScrolling", typeof(bool), typeof(MapControl), new PropertyMetadata(true));
		public static readonly DependencyProperty EnableZoomingProperty = DependencyProperty.Register("EnableZooming", typeof(bool), typeof(MapControl), new PropertyMetadata(true));
		readonly ObservableCollection<LayerBase> layers = new ObservableCollection<LayerBase>();
		readonly ObservableCollection<MapLegendBase> legends = new ObservableCollection<MapLegendBase>();
		public CoordPoint CenterPoint {
			get { return (CoordPoint)GetValue(CenterPointProperty); }
			set { SetValue(CenterPointProperty, value); }
		}
		public double ZoomLevel {
			get { return (double)GetValue(ZoomLevelProperty); }
			set { SetValue(ZoomLevelProperty, value); }
		}
		public bool EnableScrolling {
			get { return (bool)GetValue(EnableScrollingProperty); }
			set { SetValue(EnableScrollingProperty, value); }
		}
		public bool EnableZooming {
			get { return (bool)GetValue(EnableZoomingProperty); }
			set { SetValue(EnableZoomingProperty, value); }
		}
		public ObservableCollection<LayerBase> Layers { get { return layers; } }
		public ObservableCollection<MapLegendBase> Legends { get { return legends; } }
		public ElementSelectionMode SelectionMode {
			get { return (ElementSelectionMode)GetValue(SelectionModeProperty); }
			set { SetValue(SelectionModeProperty, value); }
		}
		public bool UseSprings { get; set; }
		public MapHitInfo CalcHitInfo(Point point) {
			// Hit-testing needs the rendered map, which only the real control lays out: nothing is hit here.
			return new MapHitInfo(new object[0]);
		}
		public Point CoordPointToScreenPoint(CoordPoint point) {
			// Projecting onto the screen needs the real control's viewport: no projection here.
			return new Point();
		}
	}
	public class MapHitInfo {
		readonly object[] hitObjects;
		public MapHitInfo(IEnumerable<object> hitObjects) {
			this.hitObjects = hitObjects.ToArray();
		}
		public object[] HitObjects { get { return hitObjects; } }
		public MapPath MapPath { get { return hitObjects.OfType<MapPath>().FirstOrDefault(); } }
		public MapBubble MapBubble { get { return hitObjects.OfType<MapBubble>().FirstOrDefault(); } }
		public MapPie MapPie { get { return hitObjects.OfType<MapPie>().FirstOrDefault(); } }
		public bool InMapPath { get { return MapPath != null; } }
		public bool InMapBubble { get { return MapBubble != null; } }
		public bool InMapPie { get { return MapPie != null; } }
		public bool InCustomElement { get { return hitObjects.OfType<MapCustomElement>().Any(); } }
	}
	public class LayerBase : Control {
		// Raised by the real control as the map is scrolled or zoomed.
		public event EventHandler<ViewportChangedEventArgs> ViewportChanged;
	}
	public class MapItemAttribute {
		public string Name { get; set; }
		public object Value { get; set; }
	}
	public class MapItemAttributeCollection : Collection<MapItemAttribute> {
		public MapItemAttribute this[string name] {
			get { return this.FirstOrDefault(attribute => attribute.Name == name); }
		}
	}
	public abstract class MapItem : DependencyObject {
		readonly MapItemAttributeCollection attributes = new MapItemAttributeCollection();
		public MapItemAttributeCollection Attributes { get { return attributes; } }
		public bool EnableHighlighting { get; set; }
		/// <summary>
		/// Nothing in this stub assigns Layer, so it stays null, while the real item reports the
		/// layer that holds it.
		/// </summary>
		public LayerBase Layer { get; internal set; }
		/// <summary>
		/// MouseEnter and MouseLeave are declared but never raised in this stub, unlike the real
		/// map, which raises them as the pointer moves over an item.
		/// </summary>
		public event MouseEventHandler MouseEnter;
		public event MouseEventHandler MouseLeave;
	}
	public class MapDot : MapItem {
		public CoordPoint Location { get; set; }
	}
	public class MapBubble : MapItem {
	}
	public class MapCustomElement : MapItem {
		public object Content { get; set; }
	}
	public class PieSegment {
		public object SegmentId { get; set; }
		public double Value { get; set; }
	}
	public class MapPie : MapItem {
		readonly ObservableCollection<PieSegment> segments = new ObservableCollection<PieSegment>();
		public CoordPoint Location { get; set; }
		public ObservableCollection<PieSegment> Segments { get { return segments; } }
		public double Size { get; set; }
	}
	public class MapPath : MapItem {
		public MapPathGeometry Data { get; set; }
	}
	public class MapPathGeometry {
		readonly ObservableCollection<MapPathFigure> figures = new ObservableCollection<MapPathFigure>();
		public ObservableCollection<MapPathFigure> Figures { get { return figures; } }
	}
	public class MapPathFigure {
		readonly ObservableCollection<MapPathSegment> segments = new ObservableCollection<MapPathSegment>();
		public bool IsClosed { get; set; }
		public bool IsFilled { get; set; }
		public CoordPoint StartPoint { get; set; }
		public ObservableCollection<MapPathSegment> Segments { get { return segments; } }
	}
	public abstract class MapPathSegment {
	}
	public class MapPolyLineSegment : MapPathSegment {
		readonly ObservableCollection<CoordPoint> points = new ObservableCollection<CoordPoint>();
		public ObservableCollection<CoordPoint> Points { get { return points; } }
	}
	public class MapItemSelectionChangingEventArgs : EventArgs {
		public MapItemSelectionChangingEventArgs(IList<object> selection) {
			Selection = selection;
		}
		public IList<object> Selection { get; private set; }
	}
	public class ViewportChangedEventArgs : EventArgs {
		public ViewportChangedEventArgs(GeoPoint topLeft, GeoPoint bottomRight) {
			TopLeft = topLeft;
			BottomRight = bottomRight;
		}
		public GeoPoint TopLeft { get; private set; }
		public GeoPoint BottomRight { get; private set; }
	}
	// A legend shows the colorizer or the sizes of its layer; its items show through ItemTemplate.
	public class MapLegendBase : Control {
		public static readonly DependencyProperty LayerProperty = DependencyProperty.Register("Layer", typeof(LayerBase), typeof(MapLegendBase));
		public static readonly DependencyProperty AlignmentProperty = DependencyProperty.Register("Alignment", typeof(LegendAlignment), typeof(MapLegendBase));
		public static readonly DependencyProperty ItemTemplateProperty = DependencyProperty.Register("ItemTemplate", typeof(DataTemplate), typeof(MapLegendBase));
		public LayerBase Layer {
			get { return (LayerBase)GetValue(LayerProperty); }
			set { SetValue(LayerProperty, value); }
		}
		public LegendAlignment Alignment {
			get { return (LegendAlignment)GetValue(AlignmentProperty); }
			set { SetValue(AlignmentProperty, value); }
		}
		public DataTemplate ItemTemplate {
			get { return (DataTemplate)GetValue(ItemTemplateProperty); }
			set { SetValue(ItemTemplateProperty, value); }
		}
	}
	public class MapLegendItemBase {
		public MapLegendBase Legend { get; set; }
		public object Value { get; set; }
	}
	public enum LegendAlignment { TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }
	public enum SizeLegendType { Inline, Nested }
	public enum VisibilityMode { Visible, Hidden }
	public class ColorCollection : ObservableCollection<Color> {
	}
	public class ColorizerKeyItem {
		public object Key { get; set; }
		public string Name { get; set; }
	}
	public class ColorizerKeyItemCollection : ObservableCollection<ColorizerKeyItem> {
	}
}
