// Stand-in for DevExpress.DashboardCommon (DevExpress.Dashboard.v18.2.Core.dll): only the members this library calls.
using System.Collections.Generic;
using DevExpress.DashboardCommon.Native;

namespace DevExpress.DashboardCommon.ViewModel {
	public class MapDashboardItemViewModel : DashboardItemViewModel {
		public MapViewport Viewport { get; set; }
		public MapShapeItem[] MapItems { get; set; }
		public bool LockNavigation { get; set; }
		public string ShapeTitleAttributeName { get; set; }
	}
	public class ChoroplethMapDashboardItemViewModel : MapDashboardItemViewModel {
		readonly List<TooltipDataItemViewModel> tooltipMeasures = new List<TooltipDataItemViewModel>();
		public string AttributeDimensionId { get; set; }
		public string ToolTipAttributeName { get; set; }
		public bool IncludeSummaryValueToShapeTitle { get; set; }
		public ChoroplethColorizerViewModel ChoroplethColorizer { get; set; }
		public MapLegendViewModel Legend { get; set; }
		public List<TooltipDataItemViewModel> TooltipMeasures { get { return tooltipMeasures; } }
	}
	public class GeoPointMapDashboardItemViewModelBase : MapDashboardItemViewModel {
		readonly List<TooltipDataItemViewModel> tooltipDimensions = new List<TooltipDataItemViewModel>();
		readonly List<TooltipDataItemViewModel> tooltipMeasures = new List<TooltipDataItemViewModel>();
		public bool EnableClustering { get; set; }
		public List<TooltipDataItemViewModel> TooltipDimensions { get { return tooltipDimensions; } }
		public List<TooltipDataItemViewModel> TooltipMeasures { get { return tooltipMeasures; } }
	}
	public class GeoPointMapDashboardItemViewModel : GeoPointMapDashboardItemViewModelBase {
		public string ValueId { get; set; }
	}
	public class BubbleMapDashboardItemViewModel : GeoPointMapDashboardItemViewModelBase {
		public string WeightId { get; set; }
		public string ColorId { get; set; }
		public MapColorizerViewModel Colorizer { get; set; }
		public MapLegendViewModel ColorLegend { get; set; }
		public WeightedLegendViewModel WeightedLegend { get; set; }
	}
	public class PieMapDashboardItemViewModel : GeoPointMapDashboardItemViewModelBase {
		readonly List<string> values = new List<string>();
		public string ArgumentDataId { get; set; }
		public List<string> Values { get { return values; } }
		public bool IsWeighted { get; set; }
		public MapLegendViewModel ColorLegend { get; set; }
		public WeightedLegendViewModel WeightedLegend { get; set; }
	}
	public class MapViewport {
		public double TopLatitude { get; set; }
		public double BottomLatitude { get; set; }
		public double LeftLongitude { get; set; }
		public double RightLongitude { get; set; }
		public double CenterPointLatitude { get; set; }
		public double CenterPointLongitude { get; set; }
		public bool CreateViewerPaddings { get; set; }
	}
	public class MapColorizerViewModel {
		readonly List<double> rangeStops = new List<double>();
		public List<System.Drawing.Color> Colors { get; set; }
		public List<double> RangeStops { get { return rangeStops; } }
		public bool UsePercentRangeStops { get; set; }
	}
	public class ChoroplethColorizerViewModel {
		public string AttributeName { get; set; }
	}
	public class MapValueColorizerViewModel : ChoroplethColorizerViewModel {
		public string ValueId { get; set; }
		public string ValueName { get; set; }
		public MapColorizerViewModel Colorizer { get; set; }
	}
	public class MapDeltaColorizerViewModel : ChoroplethColorizerViewModel {
		public string DeltaValueId { get; set; }
		public string ActualValueName { get; set; }
		public string DeltaValueName { get; set; }
		public DeltaValueType DeltaValueType { get; set; }
	}
	public class MapLegendViewModelBase {
		public bool Visible { get; set; }
		public MapLegendPosition Position { get; set; }
	}
	public class MapLegendViewModel : MapLegendViewModelBase {
		public MapLegendOrientation Orientation { get; set; }
	}
	public class WeightedLegendViewModel : MapLegendViewModelBase {
		public WeightedLegendType Type { get; set; }
	}
	public class TooltipDataItemViewModel {
		public string DataId { get; set; }
		public string Caption { get; set; }
	}
}
