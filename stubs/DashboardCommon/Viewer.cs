// Stand-in for DevExpress.DashboardCommon (DevExpress.Dashboard.v18.2.Core.dll): only the members this library calls.
// The data controllers read what the given MultiDimensionalData carries; what only the engine computes
// (palette colours, aggregated data sources, legends) stays empty and says so.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.Data;
using DevExpress.DashboardCommon.Data;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.DashboardCommon.ViewModel;

namespace DevExpress.DashboardCommon.Viewer {
	public interface ISeries {
		object AxisY { get; }
		AxisPoint Point { get; }
		string ValueDataMember { get; }
	}
	public interface IRangeFilterFormatter {
		string Format(object value);
	}
	public class ChartSeriesConfigurator {
		ChartSeriesConfigurator(ChartSeriesTemplateViewModel viewModel, string argumentDataMember, bool ignoreEmptyArgument) {
			ViewModel = viewModel;
			ArgumentDataMember = argumentDataMember;
			IgnoreEmptyArgument = ignoreEmptyArgument;
		}
		public static ChartSeriesConfigurator CreateInstance(ChartSeriesTemplateViewModel viewModel, string argumentDataMember, bool ignoreEmptyArgument) {
			return new ChartSeriesConfigurator(viewModel, argumentDataMember, ignoreEmptyArgument);
		}
		public ChartSeriesTemplateViewModel ViewModel { get; private set; }
		public string ArgumentDataMember { get; private set; }
		public bool IgnoreEmptyArgument { get; private set; }
		public void SetSeriesName(object[] rawValues, string seriesName, ChartPointLabelStrings firstLabel, ChartPointLabelStrings secondLabel) {
			firstLabel.Series = seriesName;
			secondLabel.Series = seriesName;
		}
		public void SetValueString(object[] rawValues, string[] displayTexts, ChartPointLabelStrings firstLabel, ChartPointLabelStrings secondLabel) {
			firstLabel.Value = displayTexts.Length > 0 ? displayTexts[0] : null;
			secondLabel.Value = displayTexts.Length > 1 ? displayTexts[1] : firstLabel.Value;
		}
		public string GetCrosshairValueString(string[] displayTexts) {
			string values = string.Join(" - ", displayTexts.Where(t => !string.IsNullOrEmpty(t)));
			return string.IsNullOrEmpty(values) ? string.Empty : ": " + values;
		}
	}
	public static class ChartLabelsConfigurator {
		// {0} argument, {1} series, {2} value, {3} percent
		public static string ConstructPattern(PointLabelContentTypeEx contentType, ChartSeriesConfigurator configurator) {
			string name = contentType.ToString();
			if(name == "None")
				return null;
			var parts = new List<string>();
			if(name.Contains("Argument"))
				parts.Add("{0}");
			if(name.Contains("Series"))
				parts.Add("{1}");
			if(name.Contains("Value"))
				parts.Add("{2}");
			if(name.Contains("Percent"))
				parts.Add("{3}");
			return parts.Count == 0 ? "{2}" : string.Join(", ", parts);
		}
	}
	public class ChartSeriesConfiguratorCache {
		readonly Dictionary<ISeries, ChartSeriesConfigurator> cache = new Dictionary<ISeries, ChartSeriesConfigurator>();
		public void Add(ISeries series, ChartSeriesConfigurator configurator) {
			cache[series] = configurator;
		}
		public bool TryGetValue(ISeries series, out ChartSeriesConfigurator configurator) {
			return cache.TryGetValue(series, out configurator);
		}
		public ChartSeriesConfigurator GetConfigurator(ISeries series) {
			ChartSeriesConfigurator configurator;
			return cache.TryGetValue(series, out configurator) ? configurator : null;
		}
		public void Clear() {
			cache.Clear();
		}
		public int Count { get { return cache.Count; } }
	}
	public class ChartPointLabelStrings {
		public string Argument { get; set; }
		public string Series { get; set; }
		public string Value { get; set; }
		public string Percent { get; set; }
	}
	public abstract class ChartMultiDimensionalDataSourceBase : ReadOnlyTypedList {
		// The rows and their colours are aggregated by the engine: this stand-in holds none.
		public Color GetFirstArgumentColor() {
			return Color.Empty;
		}
	}
	public class ChartMultiDimensionalDataSource : ChartMultiDimensionalDataSourceBase {
		public ChartMultiDimensionalDataSource(ISeries series) {
			Series = series;
		}
		public ISeries Series { get; private set; }
	}
	public abstract class ChartViewerDataControllerBase {
		public const string ArgumentAxisName = "Argument";
		public const string SeriesAxisName = "Series";
		protected ChartViewerDataControllerBase(DashboardItemViewModel viewModel, MultiDimensionalData data, ChartSeriesConfiguratorCache configuratorCache, IDictionary<string, IList> drillDownState, bool isDesignMode) {
			ViewModel = viewModel;
			Data = data;
			ConfiguratorCache = configuratorCache;
			DrillDownState = drillDownState;
			IsDesignMode = isDesignMode;
		}
		public DashboardItemViewModel ViewModel { get; private set; }
		public MultiDimensionalData Data { get; private set; }
		public ChartSeriesConfiguratorCache ConfiguratorCache { get; private set; }
		public IDictionary<string, IList> DrillDownState { get; private set; }
		public bool IsDesignMode { get; private set; }
		public bool IsEmpty { get { return Data == null || Data.IsEmpty; } }
		protected IList<AxisPoint> ArgumentPoints { get { return Data == null ? new List<AxisPoint>() : Data.GetAxisPoints(ArgumentAxisName).Where(p => p.ChildItems.Count == 0).ToList(); } }
		public object FirstArgumentValue { get { AxisPoint p = ArgumentPoints.FirstOrDefault(); return p != null ? p.Value : null; } }
		public object LastArgumentValue { get { AxisPoint p = ArgumentPoints.LastOrDefault(); return p != null ? p.Value : null; } }
		public virtual ChartArgumentType ArgumentType {
			get {
				object value = FirstArgumentValue;
				if(value is DateTime)
					return ChartArgumentType.DateTime;
				if(value == null || value is string)
					return ChartArgumentType.String;
				return ChartArgumentType.Continuous;
			}
		}
		public IEnumerable<AxisPoint> GetSeriesAxisPoints(string seriesDimensionId) {
			if(Data == null)
				return new AxisPoint[0];
			if(seriesDimensionId != null)
				return Data.GetAxisPointsByDimensionId(seriesDimensionId);
			AxisPoint root = Data.GetAxisRoot(SeriesAxisName);
			return root != null ? new[] { root } : new AxisPoint[0];
		}
		public string[] GetRootPathDisplayTexts(AxisPoint axisPoint) {
			return axisPoint.RootPath.Select(p => p.DisplayText).ToArray();
		}
		public IList GetRootPathUniqueValues(AxisPoint axisPoint) {
			return axisPoint.RootPath.Select(p => p.UniqueValue).ToList();
		}
		public string GetSeriesPointArgumentText(AxisPoint axisPoint, string separator) {
			return axisPoint == null ? null : string.Join(separator, GetRootPathDisplayTexts(axisPoint));
		}
		public string GetArgumentDisplayText(object value) {
			AxisPoint point = ArgumentPoints.FirstOrDefault(p => object.Equals(p.Value, value));
			return point != null ? point.DisplayText : Convert.ToString(value);
		}
		// The engine aggregates each series' points: this stand-in returns an empty data source.
		public ChartMultiDimensionalDataSourceBase GetDataSourceXPF(ISeries series, ChartSeriesTemplateViewModel seriesViewModel) {
			return new ChartMultiDimensionalDataSource(series);
		}
		// The engine aggregates the argument points: this stand-in returns an empty data source.
		public ChartMultiDimensionalDataSourceBase GetDataSource() {
			return new ChartMultiDimensionalDataSource(null);
		}
		// Colours come from the engine's palette: none here.
		public Color GetColor(ISeries series, AxisPoint argument, object tag) {
			return Color.Empty;
		}
		// Legend entries come from the engine's palette: none here.
		public IList<Tuple<string, Color>> GetLegendInfo() {
			return new List<Tuple<string, Color>>();
		}
	}
	public abstract class AxesChartViewerDataController : ChartViewerDataControllerBase {
		protected AxesChartViewerDataController(DashboardItemViewModel viewModel, MultiDimensionalData data, ChartSeriesConfiguratorCache configuratorCache, IDictionary<string, IList> drillDownState, bool isDesignMode)
			: base(viewModel, data, configuratorCache, drillDownState, isDesignMode) {
		}
	}
	public class ChartViewerDataController : AxesChartViewerDataController {
		public ChartViewerDataController(ChartDashboardItemViewModel viewModel, MultiDimensionalData data, ChartSeriesConfiguratorCache configuratorCache, IDictionary<string, IList> drillDownState, bool isDesignMode)
			: base(viewModel, data, configuratorCache, drillDownState, isDesignMode) {
		}
	}
	public class ScatterChartViewerDataController : AxesChartViewerDataController {
		public ScatterChartViewerDataController(ScatterChartDashboardItemViewModel viewModel, MultiDimensionalData data, ChartSeriesConfiguratorCache configuratorCache, IDictionary<string, IList> drillDownState, bool isDesignMode)
			: base(viewModel, data, configuratorCache, drillDownState, isDesignMode) {
		}
		public string[] GetValueDisplayTexts(AxisPoint axisPoint) {
			MultiDimensionalData slice = Data.GetSlice(axisPoint);
			return Data.Measures.Select(m => slice.GetValue(m).DisplayText).ToArray();
		}
		public string GetCrosshairLabelElementText(AxisPoint axisPoint) {
			string weight = GetWeightDisplayText(axisPoint);
			string values = string.Join(" - ", GetValueDisplayTexts(axisPoint));
			return string.IsNullOrEmpty(weight) ? values : values + " (" + weight + ")";
		}
		public string GetWeightDisplayText(AxisPoint axisPoint) {
			MeasureDescriptor weight = Data.Measures.LastOrDefault();
			return weight == null ? null : Data.GetSlice(axisPoint).GetValue(weight).DisplayText;
		}
	}
	public class RangeFilterViewerDataController : AxesChartViewerDataController {
		public RangeFilterViewerDataController(RangeFilterDashboardItemViewModel viewModel, MultiDimensionalData data, ChartSeriesConfiguratorCache configuratorCache, IDictionary<string, IList> drillDownState, bool isDesignMode)
			: base(viewModel, data, configuratorCache, drillDownState, isDesignMode) {
		}
	}
	public abstract class PieViewerDataControllerBase : ChartViewerDataControllerBase {
		protected PieViewerDataControllerBase(PieDashboardItemViewModel viewModel, MultiDimensionalData data, ChartSeriesConfiguratorCache configuratorCache, IDictionary<string, IList> drillDownState, bool isDesignMode)
			: base(viewModel, data, configuratorCache, drillDownState, isDesignMode) {
		}
		public string[] GetAllValueDataMembers() {
			return Data.Measures.Select(m => m.ID).ToArray();
		}
		public string[] GetValueDisplayNames(AxisPoint axisPoint) {
			return Data.Measures.Select(m => m.Name).ToArray();
		}
	}
	public class PieViewerOnlySeriesDataController : PieViewerDataControllerBase {
		public PieViewerOnlySeriesDataController(PieDashboardItemViewModel viewModel, MultiDimensionalData data, ChartSeriesConfiguratorCache configuratorCache, IDictionary<string, IList> drillDownState, bool isDesignMode)
			: base(viewModel, data, configuratorCache, drillDownState, isDesignMode) {
		}
	}
	public class PieViewerOnlyArgumentsDataController : PieViewerDataControllerBase {
		public PieViewerOnlyArgumentsDataController(PieDashboardItemViewModel viewModel, MultiDimensionalData data, ChartSeriesConfiguratorCache configuratorCache, IDictionary<string, IList> drillDownState, bool isDesignMode)
			: base(viewModel, data, configuratorCache, drillDownState, isDesignMode) {
		}
	}
	public class PieViewerElementSelectionEnabledDataController : PieViewerDataControllerBase {
		public PieViewerElementSelectionEnabledDataController(PieDashboardItemViewModel viewModel, MultiDimensionalData data, ChartSeriesConfiguratorCache configuratorCache, IDictionary<string, IList> drillDownState, bool isDesignMode)
			: base(viewModel, data, configuratorCache, drillDownState, isDesignMode) {
		}
	}
	public class PieViewerArgumentsAndSeriesDataController : PieViewerDataControllerBase {
		public PieViewerArgumentsAndSeriesDataController(PieDashboardItemViewModel viewModel, MultiDimensionalData data, ChartSeriesConfiguratorCache configuratorCache, IDictionary<string, IList> drillDownState, bool isDesignMode)
			: base(viewModel, data, configuratorCache, drillDownState, isDesignMode) {
		}
	}
	public class BarCalculator {
		public decimal AbsoluteZeroPosition { get; set; }
		public decimal Min { get; set; }
		public decimal Max { get; set; }
		public decimal NormalizeValue(decimal value) {
			decimal range = Max - Min;
			return range == 0 ? 0 : (value - Min) / range;
		}
	}
	public static class XpfGridSparklineToolTipPD {
		public const string PostFix = "_SparklineToolTip";
	}
	public class GridMultiDimensionalDataSource : ReadOnlyTypedList {
		public const string DisplayTextPostfix = "_DisplayText";
		public const string DeltaDescriptorPostFix = "_Delta";
		public const string SparklineStartDisplayText = "_SparklineStart";
		public const string SparklineEndDisplayText = "_SparklineEnd";
		readonly Dictionary<string, BarCalculator> barCalculators = new Dictionary<string, BarCalculator>();
		readonly List<AxisPoint> rows = new List<AxisPoint>();
		// The rows are aggregated by the engine: this stand-in holds the ones it is given.
		public IList<AxisPoint> Rows { get { return rows; } }
		public BarCalculator GetBarCalculator(string columnId) {
			BarCalculator calculator;
			if(!barCalculators.TryGetValue(columnId, out calculator))
				barCalculators[columnId] = calculator = new BarCalculator();
			return calculator;
		}
		public IList<int> GetRowIndices(IList<AxisPoint> axisPoints) {
			List<int> result = new List<int>();
			for(int i = 0; i < rows.Count; i++)
				if(axisPoints.Contains(rows[i]))
					result.Add(i);
			return result;
		}
	}
	public class MapMultiDimensionalDataSourceBase : ReadOnlyTypedList {
		// The formats come from the engine's data items: none here.
		public ValueFormatViewModel GetValueFormat() {
			return null;
		}
	}
	public class BubbleMapMultiDimensionalDataSource : MapMultiDimensionalDataSourceBase {
		public ValueFormatViewModel GetColorFormat() {
			return null;
		}
		public ValueFormatViewModel GetWeightFormat() {
			return null;
		}
	}
	public class GeoPointMapMultiDimensionalDataSource : MapMultiDimensionalDataSourceBase {
	}
	public class PieMapMultiDimensionalDataSource : MapMultiDimensionalDataSourceBase {
	}
	public class GeoPointData {
		public GeoPointData(GeoPointMapDashboardItemViewModel viewModel, GeoPointMapMultiDimensionalDataSource data, int index) {
			ViewModel = viewModel;
			DataSource = data;
			Index = index;
			MainTooltip = new List<string>();
			TooltipDimensions = new List<string>();
			TooltipMeasures = new List<object>();
		}
		public GeoPointMapDashboardItemViewModel ViewModel { get; private set; }
		public GeoPointMapMultiDimensionalDataSource DataSource { get; private set; }
		public int Index { get; private set; }
		public int ClusteredCount { get; set; }
		public object Latitude { get; set; }
		public object LatitudeSelection { get; set; }
		public object Longitude { get; set; }
		public object LongitudeSelection { get; set; }
		public IList<string> MainTooltip { get; private set; }
		public IList<string> TooltipDimensions { get; private set; }
		public IList<object> TooltipMeasures { get; private set; }
		public string DisplayText { get; set; }
		public object Value { get; set; }
	}
	public class GeoPointMapViewerDataController {
		public GeoPointMapViewerDataController(GeoPointMapDashboardItemViewModelBase viewModel, MultiDimensionalData data) {
			ViewModel = viewModel;
			Data = data;
		}
		public GeoPointMapDashboardItemViewModelBase ViewModel { get; private set; }
		public MultiDimensionalData Data { get; private set; }
		// The engine builds the geo points from the data: this stand-in returns an empty data source.
		public MapMultiDimensionalDataSourceBase GetDataSource() {
			return new GeoPointMapMultiDimensionalDataSource();
		}
	}
	public class ChoroplethMapViewerDataController {
		public ChoroplethMapViewerDataController(MultiDimensionalData data, string attributeDimensionId) {
			Data = data;
			AttributeDimensionId = attributeDimensionId;
		}
		public MultiDimensionalData Data { get; private set; }
		public string AttributeDimensionId { get; private set; }
		public Type AttributeType { get; private set; }
		IList<AxisPoint> Points { get { return Data == null || AttributeDimensionId == null ? new List<AxisPoint>() : Data.GetAxisPointsByDimensionId(AttributeDimensionId); } }
		public bool HasRecords { get { return Points.Count > 0; } }
		public void UpdateResolver(Type attributeType) {
			AttributeType = attributeType;
		}
		AxisPoint FindPoint(object attribute) {
			return Points.FirstOrDefault(p => object.Equals(p.Value, attribute) || p.Value != null && attribute != null && p.Value.ToString() == attribute.ToString());
		}
		public object GetUniqueValue(object attribute) {
			AxisPoint point = FindPoint(attribute);
			return point != null ? point.UniqueValue : null;
		}
		MeasureValue GetMeasureValue(object attribute, string measureId) {
			AxisPoint point = FindPoint(attribute);
			MeasureDescriptor measure = Data.GetMeasureDescriptorByID(measureId);
			return point == null || measure == null ? null : Data.GetSlice(point).GetValue(measure);
		}
		public object GetValue(object attribute, string measureId) {
			MeasureValue value = GetMeasureValue(attribute, measureId);
			return value != null ? value.Value : null;
		}
		public string GetDisplayText(object attribute, string measureId) {
			MeasureValue value = GetMeasureValue(attribute, measureId);
			return value != null ? value.DisplayText : null;
		}
		public DeltaValue GetDeltaValue(object attribute, string deltaId) {
			AxisPoint point = FindPoint(attribute);
			return point == null ? null : Data.GetSlice(point).GetDeltaValue(deltaId);
		}
		public Tuple<double, double> GetMinMaxValues(string measureId) {
			List<double> values = Points.Select(p => GetValue(p.Value, measureId)).Where(v => v != null).Select(v => Convert.ToDouble(v)).ToList();
			return values.Count == 0 ? new Tuple<double, double>(0, 0) : new Tuple<double, double>(values.Min(), values.Max());
		}
		public ValueFormatViewModel GetMeasureFormat(string measureId) {
			MeasureDescriptor measure = Data.GetMeasureDescriptorByID(measureId);
			return measure != null ? measure.InternalDescriptor.Format : null;
		}
	}
	public class MapViewportState {
		public double CenterPointLatitude { get; set; }
		public double CenterPointLongitude { get; set; }
		public double TopLatitude { get; set; }
		public double BottomLatitude { get; set; }
		public double LeftLongitude { get; set; }
		public double RightLongitude { get; set; }
	}
	public class MapClusterizationRequestInfo {
		public Size ClientSize { get; set; }
		public MapViewportState Viewport { get; set; }
	}
	public class KpiViewerElementData {
		public KpiViewerElementData(string title, IList selectionData, IList<DeltaValue> deltaValues) {
			Title = title;
			SelectionData = selectionData;
			DeltaValues = deltaValues;
		}
		public string Title { get; private set; }
		public IList SelectionData { get; private set; }
		public IList<DeltaValue> DeltaValues { get; private set; }
	}
	public class GaugeData {
		public GaugeData(string title, IList selectionData, IList<DeltaValue> deltaValues) {
			Title = title;
			SelectionValues = selectionData;
			DeltaValue delta = deltaValues != null ? deltaValues.FirstOrDefault() : null;
			if(delta != null) {
				SingleValue = delta.TargetValue == null;
				Value = delta.ActualValue != null ? delta.ActualValue.Value : null;
				ValueText = delta.ActualValue != null ? delta.ActualValue.DisplayText : null;
				ActualValue = Value;
				TargetValue = delta.TargetValue != null ? delta.TargetValue.Value : null;
				IndicatorType = delta.IndicatorType;
				IsGood = delta.IsGood;
			} else
				SingleValue = true;
		}
		public string Title { get; private set; }
		public IList SelectionValues { get; private set; }
		public IList<string> SelectionCaptions { get { return SelectionValues == null ? new List<string>() : SelectionValues.Cast<object>().Select(v => Convert.ToString(v)).ToList(); } }
		public bool SingleValue { get; private set; }
		public object Value { get; private set; }
		public string ValueText { get; private set; }
		public object ActualValue { get; private set; }
		public object TargetValue { get; private set; }
		public IndicatorType IndicatorType { get; private set; }
		public bool IsGood { get; private set; }
	}
	public class CardElementValue {
		public object Value { get; set; }
		public string DisplayText { get; set; }
		public IndicatorType IndicatorType { get; set; }
		public bool IsGood { get; set; }
		public SparklineTooltipValues SparklineTooltipValues { get; set; }
		public override string ToString() {
			return DisplayText ?? Convert.ToString(Value);
		}
	}
	public class CardLayoutData {
		readonly Dictionary<string, CardElementValue> elements = new Dictionary<string, CardElementValue>();
		public CardLayoutData(object cardModel, string measureId) {
			CardModel = cardModel;
			MeasureID = measureId;
		}
		public object CardModel { get; private set; }
		public string MeasureID { get; private set; }
		public IDictionary<string, CardElementValue> Elements { get { return elements; } }
		public CardElementValue GetCardElementTuple(string elementId) {
			CardElementValue value;
			return elements.TryGetValue(elementId, out value) ? value : null;
		}
	}
	public class CardContentArranger {
		int itemsCount;
		int columnCount = 1;
		public Size CellSize { get; private set; }
		public Size ItemMargin { get; set; } = new Size(5, 5);
		public bool IgnoreMargins { get; set; }
		public void Update(Size size, int itemsCount, ContentArrangementMode arrangementMode, int lineCount) {
			this.itemsCount = itemsCount;
			columnCount = itemsCount == 0 ? 1 : Math.Max(1, lineCount > 0 && arrangementMode != ContentArrangementMode.Auto ? lineCount : (int)Math.Ceiling(Math.Sqrt(itemsCount)));
			int rowCount = Math.Max(1, (int)Math.Ceiling((double)itemsCount / columnCount));
			CellSize = new Size(size.Width / columnCount, size.Height / rowCount);
		}
		public Rectangle CalcCardBounds(int index) {
			Size margin = IgnoreMargins ? Size.Empty : ItemMargin;
			return new Rectangle((index % columnCount) * CellSize.Width + margin.Width, (index / columnCount) * CellSize.Height + margin.Height,
				Math.Max(0, CellSize.Width - 2 * margin.Width), Math.Max(0, CellSize.Height - 2 * margin.Height));
		}
		public Size GetVirtualSize(Size size, int scrollBarSize) {
			int rowCount = Math.Max(1, (int)Math.Ceiling((double)itemsCount / columnCount));
			return new Size(Math.Max(size.Width, columnCount * CellSize.Width), Math.Max(size.Height, rowCount * CellSize.Height));
		}
		public int GetHitCellIndex(Point point) {
			if(CellSize.Width <= 0 || CellSize.Height <= 0)
				return -1;
			int index = (point.Y / CellSize.Height) * columnCount + point.X / CellSize.Width;
			return index >= 0 && index < itemsCount ? index : -1;
		}
	}
}
namespace DevExpress.DashboardCommon.Data {
	public class SparklineTooltipValues {
		public string Start { get; set; }
		public string End { get; set; }
		public string Min { get; set; }
		public string Max { get; set; }
	}
}
