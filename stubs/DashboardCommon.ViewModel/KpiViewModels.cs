// Stand-in for DevExpress.DashboardCommon (DevExpress.Dashboard.v18.2.Core.dll): only the members this library calls.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.DashboardCommon.Native;

namespace DevExpress.DashboardCommon.ViewModel {
	public class CardDashboardItemViewModel : DashboardItemViewModel {
		readonly List<CardViewModel> cards = new List<CardViewModel>();
		public List<CardViewModel> Cards { get { return cards; } }
	}
	public class CardViewModel {
		public string ID { get; set; }
		public KpiElementDataItemType DataItemType { get; set; }
		public CardLayoutViewModel Layout { get; set; }
	}
	public class CardLayoutViewModel {
		readonly List<CardRowViewModel> rows = new List<CardRowViewModel>();
		public List<CardRowViewModel> Rows { get { return rows; } }
		public double MinWidth { get; set; }
		public double? MaxWidth { get; set; }
	}
	public class CardRowViewModel {
		readonly List<RowElementViewModel> elements = new List<RowElementViewModel>();
		public List<RowElementViewModel> Elements { get { return elements; } }
		public int Indent { get; set; }
		public CardVerticalAlignment VAlignment { get; set; }
	}
	public class RowElementViewModel {
		public string Id { get; set; }
		public CardRowElementType Type { get; set; }
		public CardHorizontalAlignment HAlignment { get; set; }
		public int Size { get; set; }
		public int? Color { get; set; }
		public CardPredefinedColor PredefinedColor { get; set; }
		public float? FontSize { get; set; }
		public string FontFamily { get; set; }
		public byte FontStyle { get; set; }
		public SparklineOptionsViewModel SparklineOptions { get; set; }
	}
	public class GaugeDashboardItemViewModel : DashboardItemViewModel {
		readonly List<GaugeViewModel> gauges = new List<GaugeViewModel>();
		public List<GaugeViewModel> Gauges { get { return gauges; } }
		public GaugeViewType ViewType { get; set; }
		public bool ShowGaugeCaptions { get; set; }
	}
	public class GaugeViewModel {
		public string ID { get; set; }
		public KpiElementDataItemType DataItemType { get; set; }
		public NumericFormatViewModel ScaleFormat { get; set; }
	}
}
namespace DevExpress.DashboardCommon.Viewer {
	public class GaugeModel {
		public GaugeModel(string[] valueLabel, string[] seriesLabel, float value, float? target, GaugeRangeModel range, IList selectionValues, IndicatorType deltaIndicatorType, bool isGood, Color color, string id, NumericFormatter formatter) {
			ValueLabel = valueLabel;
			SeriesLabel = seriesLabel;
			Value = value;
			Target = target;
			Range = range;
			SelectionValues = selectionValues;
			DeltaIndicatorType = deltaIndicatorType;
			IsGood = isGood;
			Color = color;
			ID = id;
			Formatter = formatter;
		}
		public string[] ValueLabel { get; private set; }
		public string[] SeriesLabel { get; private set; }
		public float Value { get; private set; }
		public float? Target { get; private set; }
		public GaugeRangeModel Range { get; private set; }
		public IList SelectionValues { get; private set; }
		public IndicatorType DeltaIndicatorType { get; private set; }
		public bool IsGood { get; private set; }
		public Color Color { get; private set; }
		public string ID { get; private set; }
		public NumericFormatter Formatter { get; private set; }
	}
	public class GaugeRangeModel {
		public double MinRangeValue { get; set; }
		public double MaxRangeValue { get; set; }
	}
}
