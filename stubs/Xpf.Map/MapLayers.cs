// Stand-in for DevExpress.Xpf.Map (DevExpress.Xpf.Map.v18.2.dll): the vector layer, its data adapters, item settings, colorizers and the
// legends, as the library's theme sets them. They keep their values; making map items from the data, colouring, sizing and drawing them
// is the real control's work.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Xpf.Map {
	public abstract class MapDependencyObject : Freezable {
		protected override Freezable CreateInstanceCore() {
			return (Freezable)Activator.CreateInstance(GetType());
		}
	}
	public class VectorLayer : LayerBase {
		public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data", typeof(MapDataAdapterBase), typeof(VectorLayer));
		public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.Register("SelectedItems", typeof(IList), typeof(VectorLayer));
		public static readonly DependencyProperty ColorizerProperty = DependencyProperty.Register("Colorizer", typeof(MapColorizer), typeof(VectorLayer));
		public static readonly DependencyProperty ShapeTitlesPatternProperty = DependencyProperty.Register("ShapeTitlesPattern", typeof(string), typeof(VectorLayer));
		public static readonly DependencyProperty ShapeTitlesVisibilityProperty = DependencyProperty.Register("ShapeTitlesVisibility", typeof(VisibilityMode), typeof(VectorLayer));
		public MapDataAdapterBase Data {
			get { return (MapDataAdapterBase)GetValue(DataProperty); }
			set { SetValue(DataProperty, value); }
		}
		/// <summary>
		/// The layer never writes to this list in this stub, while in the real control it follows
		/// the items the user selects on the map.
		/// </summary>
		public IList SelectedItems {
			get { return (IList)GetValue(SelectedItemsProperty); }
			set { SetValue(SelectedItemsProperty, value); }
		}
		public MapColorizer Colorizer {
			get { return (MapColorizer)GetValue(ColorizerProperty); }
			set { SetValue(ColorizerProperty, value); }
		}
		public string ShapeTitlesPattern {
			get { return (string)GetValue(ShapeTitlesPatternProperty); }
			set { SetValue(ShapeTitlesPatternProperty, value); }
		}
		public VisibilityMode ShapeTitlesVisibility {
			get { return (VisibilityMode)GetValue(ShapeTitlesVisibilityProperty); }
			set { SetValue(ShapeTitlesVisibilityProperty, value); }
		}
		// Raised by the real control before the selection of the layer's items changes (e.Selection: the new selection).
		public event EventHandler<MapItemSelectionChangingEventArgs> SelectionChanging;
	}

	public abstract class MapDataAdapterBase : MapDependencyObject {
	}
	// Map items given as they are.
	public class MapItemStorage : MapDataAdapterBase {
		public static readonly DependencyProperty ItemsProperty = DependencyProperty.Register("Items", typeof(IEnumerable), typeof(MapItemStorage));
		public IEnumerable Items {
			get { return (IEnumerable)GetValue(ItemsProperty); }
			set { SetValue(ItemsProperty, value); }
		}
	}
	// Map items made from the objects of DataSource: located and sized by Mappings, given the attributes of AttributeMappings, made as
	// ItemSettings says; the records with one ItemIdDataMember value make one pie. CustomizeMapItem is raised for each item made.
	public class ListSourceDataAdapter : MapDataAdapterBase {
		public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register("DataSource", typeof(object), typeof(ListSourceDataAdapter));
		public static readonly DependencyProperty MappingsProperty = DependencyProperty.Register("Mappings", typeof(MapItemMappingInfo), typeof(ListSourceDataAdapter));
		public static readonly DependencyProperty ItemSettingsProperty = DependencyProperty.Register("ItemSettings", typeof(MapItemSettingsBase), typeof(ListSourceDataAdapter));
		public static readonly DependencyProperty MeasureRulesProperty = DependencyProperty.Register("MeasureRules", typeof(MeasureRules), typeof(ListSourceDataAdapter));
		readonly Collection<MapItemAttributeMapping> attributeMappings = new Collection<MapItemAttributeMapping>();
		public object DataSource {
			get { return GetValue(DataSourceProperty); }
			set { SetValue(DataSourceProperty, value); }
		}
		public MapItemMappingInfo Mappings {
			get { return (MapItemMappingInfo)GetValue(MappingsProperty); }
			set { SetValue(MappingsProperty, value); }
		}
		public MapItemSettingsBase ItemSettings {
			get { return (MapItemSettingsBase)GetValue(ItemSettingsProperty); }
			set { SetValue(ItemSettingsProperty, value); }
		}
		public MeasureRules MeasureRules {
			get { return (MeasureRules)GetValue(MeasureRulesProperty); }
			set { SetValue(MeasureRulesProperty, value); }
		}
		public Collection<MapItemAttributeMapping> AttributeMappings { get { return attributeMappings; } }
		public string ItemIdDataMember { get; set; }
		/// <summary>
		/// Never raised in this stub: no items are made, so DataSource, Mappings, ItemSettings and
		/// MeasureRules are stored but never read.
		/// </summary>
		public event EventHandler<CustomizeMapItemEventArgs> CustomizeMapItem;
	}
	public class MapItemMappingInfo : MapDependencyObject {
		public string Latitude { get; set; }
		public string Longitude { get; set; }
	}
	public class MapBubbleMappingInfo : MapItemMappingInfo {
		public string Value { get; set; }
	}
	public class MapPieMappingInfo : MapItemMappingInfo {
		public string SegmentId { get; set; }
		public string SegmentValue { get; set; }
	}
	public class MapItemAttributeMapping {
		public string Member { get; set; }
		public string Name { get; set; }
	}
	// The item sizes: the values' ranges between the stops.
	public class MeasureRules : MapDependencyObject {
		public static readonly DependencyProperty RangeStopsProperty = DependencyProperty.Register("RangeStops", typeof(DoubleCollection), typeof(MeasureRules));
		public DoubleCollection RangeStops {
			get { return (DoubleCollection)GetValue(RangeStopsProperty); }
			set { SetValue(RangeStopsProperty, value); }
		}
	}
	public abstract class MapItemSettingsBase : MapDependencyObject {
	}
	// A custom element shows its source object (its Content) through ContentTemplate.
	public class MapCustomElementSettings : MapItemSettingsBase {
		public DataTemplate ContentTemplate { get; set; }
	}
	public class MapBubbleSettings : MapItemSettingsBase {
		public static readonly DependencyProperty MaxSizeProperty = DependencyProperty.Register("MaxSize", typeof(double), typeof(MapBubbleSettings));
		public double MaxSize {
			get { return (double)GetValue(MaxSizeProperty); }
			set { SetValue(MaxSizeProperty, value); }
		}
	}
	public class MapPieSettings : MapItemSettingsBase {
	}

	public abstract class MapColorizer : MapDependencyObject {
		public static readonly DependencyProperty ColorsProperty = DependencyProperty.Register("Colors", typeof(ColorCollection), typeof(MapColorizer));
		public ColorCollection Colors {
			get { return (ColorCollection)GetValue(ColorsProperty); }
			set { SetValue(ColorsProperty, value); }
		}
	}
	// Colours each item by the range (between RangeStops) of the value that ValueProvider reads from it.
	public class ChoroplethColorizer : MapColorizer {
		public static readonly DependencyProperty RangeStopsProperty = DependencyProperty.Register("RangeStops", typeof(DoubleCollection), typeof(ChoroplethColorizer));
		public static readonly DependencyProperty ValueProviderProperty = DependencyProperty.Register("ValueProvider", typeof(ShapeAttributeValueProvider), typeof(ChoroplethColorizer));
		public DoubleCollection RangeStops {
			get { return (DoubleCollection)GetValue(RangeStopsProperty); }
			set { SetValue(RangeStopsProperty, value); }
		}
		public ShapeAttributeValueProvider ValueProvider {
			get { return (ShapeAttributeValueProvider)GetValue(ValueProviderProperty); }
			set { SetValue(ValueProviderProperty, value); }
		}
	}
	public class ShapeAttributeValueProvider : MapDependencyObject {
		public static readonly DependencyProperty AttributeNameProperty = DependencyProperty.Register("AttributeName", typeof(string), typeof(ShapeAttributeValueProvider));
		public string AttributeName {
			get { return (string)GetValue(AttributeNameProperty); }
			set { SetValue(AttributeNameProperty, value); }
		}
	}
	// Colours each pie segment by its key (the segment's id): the colour of the same index as the key.
	public class KeyColorColorizer : MapColorizer {
		public static readonly DependencyProperty KeysProperty = DependencyProperty.Register("Keys", typeof(ColorizerKeyItemCollection), typeof(KeyColorColorizer));
		public ColorizerKeyItemCollection Keys {
			get { return (ColorizerKeyItemCollection)GetValue(KeysProperty); }
			set { SetValue(KeysProperty, value); }
		}
	}

	public class ColorListLegend : MapLegendBase {
	}
	public class ColorScaleLegend : MapLegendBase {
	}
	public class SizeLegend : MapLegendBase {
		public static readonly DependencyProperty TypeProperty = DependencyProperty.Register("Type", typeof(SizeLegendType), typeof(SizeLegend));
		public SizeLegendType Type {
			get { return (SizeLegendType)GetValue(TypeProperty); }
			set { SetValue(TypeProperty, value); }
		}
	}
}
