// Stand-in for DevExpress.DashboardCommon (DevExpress.Dashboard.v18.2.Core.dll): only the members this library calls.
namespace DevExpress.DashboardCommon {
	/// <summary>
	/// Only Auto here, while the DevExpress enum also has FixedColumnCount and FixedRowCount, so a
	/// fixed column or row count cannot be expressed with this stub.
	/// </summary>
	public enum ContentArrangementMode { Auto }
	public enum GaugeViewType { CircularFull, CircularHalf, CircularQuarterRight, CircularQuarterLeft, CircularThreeFourth, LinearHorizontal, LinearVertical, CircularHalfRotate, CircularThreeFouth, Default, LinearHorizontalBullet, LinearVerticalBullet }
	public enum IndicatorType { None, UpArrow, DownArrow, Warning }
	public enum DeltaValueType { ActualValue, AbsoluteVariation, PercentVariation, PercentOfTarget }
	public enum PieType { Pie, Donut }
	public enum PieValueType { None, Argument, Value, Percent, ValueAndPercent, ArgumentAndPercent, ArgumentAndValue, ArgumentValueAndPercent }
	public enum PointLabelOrientation { Default, RotateLeft, RotateRight }
	public enum PointLabelOverlappingMode { HideOverlapped, None }
	public enum PointLabelPosition { Outside, Inside }
	public enum ChartLegendInsidePosition { TopLeftHorizontal, TopCenterHorizontal, TopRightHorizontal, BottomLeftHorizontal, BottomCenterHorizontal, BottomRightHorizontal, TopLeftVertical, TopCenterVertical, TopRightVertical, BottomLeftVertical, BottomCenterVertical, BottomRightVertical }
	public enum ChartLegendOutsidePosition { TopLeftHorizontal, TopCenterHorizontal, TopRightHorizontal, BottomLeftHorizontal, BottomCenterHorizontal, BottomRightHorizontal, TopLeftVertical, TopRightVertical, BottomLeftVertical, BottomRightVertical }
	public enum ScatterPointLabelContentType { Values, Argument, ArgumentAndValues, Weight, ArgumentAndWeight }
	public enum MapLegendPosition { TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }
	public enum MapLegendOrientation { Vertical, Horizontal }
	public enum WeightedLegendType { Linear, Nested }
	public enum ImageSizeMode { Clip, Stretch, Squeeze, Zoom }
	public enum ImageHorizontalAlignment { Left, Center, Right }
	public enum ImageVerticalAlignment { Top, Center, Bottom }
	public enum ImageDataBindingMode { Uri, BinaryArray }
	public enum DashboardItemMasterFilterMode { None, Single, Multiple }
	public enum DashboardLayoutGroupOrientation { Horizontal, Vertical }
	public enum DashboardTitleAlignment { Left, Center }
	public enum DashboardExportMode { EntireDashboard, SingleItem }
	public enum DateTimeGroupInterval { Year, Quarter, Month, MonthYear, QuarterYear }
	public enum ListBoxDashboardItemType { Checked, Radio }
	public enum ComboBoxDashboardItemType { Standard, Checked }
	public enum SparklineViewType { Line, Area, Bar, WinLoss }
	public enum GridColumnWidthMode { AutoFitToContents, AutoFitToGrid, Manual }
	public enum GridColumnFixedWidthType { Weight, FixedWidth }
	public enum GridColumnDisplayMode { Text, Bar, Image }
	public enum GridDeltaDisplayMode { Value, Advanced }
	public enum CardHorizontalAlignment { Left, Center, Right }
	public enum CardVerticalAlignment { Top, Center, Bottom }
	public enum CardRowElementType { Title, SubTitle, ActualValue, AbsoluteVariation, PercentVariation, Delta, Sparkline }
	public enum CardPredefinedColor { None, Auto, Custom, Good, Bad, Warning, Neutral }
	/// <summary>
	/// Only None and Custom here, while the DevExpress enum also lists predefined appearances such
	/// as PaleRed, which this stub cannot express.
	/// </summary>
	public enum FormatConditionAppearanceType { None, Custom }
	/// <summary>
	/// Only None here, while the DevExpress enum lists many icons, so a rule showing an icon cannot
	/// be expressed with this stub.
	/// </summary>
	public enum FormatConditionIconType { None }
	public enum FormatConditionColorScheme { Light, Dark }
}
namespace DevExpress.DashboardCommon.ViewModel {
	public enum ChartArgumentType { Discrete, Qualitative, String, Continuous, DateTime, NumericBinary, NumericDecimal, NumericFloat, NumericInteger }
	public enum ChartSelectionModeViewModel { None, Argument, Series, ArgumentAndSeries, Element, Point }
	public enum ChartSeriesViewModelType { Bar, FullStackedBar, FullStackedLine, Spline, Area, FullStackedArea, SplineArea, SplineStackedArea, SplineFullStackedArea, FullStackedSplineArea, Bubble, Stock, Pie, Donut, Funnel }
	public enum PointLabelContentTypeEx { None }
	public enum DateTimePresentationUnit { Second, Minute, Hour, Day, Month, Quarter, Year }
	public enum DeltaColorType { None, Growth, Decline, Gray }
	public enum GridColumnType { Dimension, Measure, Delta, Sparkline, Hyperlink }
	public enum GridColumnHorzAlignment { Left, Right }
	public enum KpiElementDataItemType { Measure, Delta }
	public enum ParameterType { String, Integral, Float, Boolean, DateTime, Guid }
}
