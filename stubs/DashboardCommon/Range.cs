// Stand-in for DevExpress.DashboardCommon (DevExpress.Dashboard.v18.2.Core.dll): only the members this library calls.
// The range scale below is a plain linear scale over the argument values the data carries.
using System;
using System.Linq;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.DashboardCommon.ViewModel;

namespace DevExpress.DashboardCommon.Viewer {
	public enum RangeControlValidationType { Range, Selected }
	public enum ChangedBoundType { None, Start, End, Both }
	public class NormalizedRangeInfo {
		public NormalizedRangeInfo(double start, double end, RangeControlValidationType type, ChangedBoundType changedBound) {
			Start = start;
			End = end;
			Type = type;
			ChangedBound = changedBound;
		}
		public double Start { get; set; }
		public double End { get; set; }
		public RangeControlValidationType Type { get; private set; }
		public ChangedBoundType ChangedBound { get; private set; }
	}
	public class IntervalValue {
		public IntervalValue(object left, object right, double normalizedValue, string text) {
			Left = left;
			Right = right;
			NormalizedValue = normalizedValue;
			Text = text;
		}
		public object Left { get; private set; }
		public object Right { get; private set; }
		public double NormalizedValue { get; private set; }
		public string Text { get; private set; }
		public override string ToString() {
			return Text ?? Convert.ToString(Left);
		}
	}
	public class RangeClientScaleData {
		public RangeClientScaleData(object startValue, object endValue) {
			StartValue = startValue;
			EndValue = endValue;
		}
		public object StartValue { get; private set; }
		public object EndValue { get; private set; }
	}
	public class RangeControlClientData {
		public RangeControlClientData(object startValue, object endValue, IRangeFilterFormatter formatter) {
			StartValue = startValue;
			EndValue = endValue;
			Formatter = formatter;
		}
		public object StartValue { get; private set; }
		public object EndValue { get; private set; }
		public IRangeFilterFormatter Formatter { get; private set; }
		public bool IsValid { get { return RangeClientHelper.ToDouble(StartValue).HasValue && RangeClientHelper.ToDouble(EndValue).HasValue; } }
	}
	public interface IRangeClientScale {
		object Min { get; }
		object Max { get; }
		object Start { get; }
		object End { get; }
		bool UseIntervalValues { get; set; }
		double GetNormalizedValue(object value);
		double GetNormalizedMinValue(object value);
		double GetNormalizedMaxValue(object value);
		object GetValue(double normalizedValue);
		object GetMinValue(double normalizedValue);
		object GetMaxValue(double normalizedValue);
		string ValueToString(double normalizedValue);
		void GetRuler(double width);
		bool ValidateRange(NormalizedRangeInfo rangeInfo);
	}
	public class LinearRangeClientScale : IRangeClientScale {
		readonly RangeControlClientData data;
		readonly double start;
		readonly double end;
		public LinearRangeClientScale(RangeControlClientData data) {
			this.data = data;
			start = RangeClientHelper.ToDouble(data.StartValue).Value;
			end = RangeClientHelper.ToDouble(data.EndValue).Value;
			UseIntervalValues = true;
			Start = data.StartValue;
			End = data.EndValue;
		}
		public object Min { get { return GetMinValue(SelectionStart); } }
		public object Max { get { return GetMaxValue(SelectionEnd); } }
		public object Start { get; private set; }
		public object End { get; private set; }
		public double SelectionStart { get; private set; }
		public double SelectionEnd { get; private set; } = 1;
		public bool UseIntervalValues { get; set; }
		public double RulerWidth { get; private set; }
		public double GetNormalizedValue(object value) {
			double? v = value is IntervalValue ? ((IntervalValue)value).NormalizedValue : RangeClientHelper.ToDouble(value);
			if(!v.HasValue)
				return 0;
			if(value is IntervalValue)
				return v.Value;
			return end == start ? 0 : (v.Value - start) / (end - start);
		}
		public double GetNormalizedMinValue(object value) {
			return GetNormalizedValue(value);
		}
		public double GetNormalizedMaxValue(object value) {
			return GetNormalizedValue(value);
		}
		object FromNormalized(double normalizedValue) {
			double value = start + normalizedValue * (end - start);
			return data.StartValue is DateTime ? (object)new DateTime((long)value) : value;
		}
		public object GetValue(double normalizedValue) {
			object value = FromNormalized(normalizedValue);
			return UseIntervalValues ? new IntervalValue(value, value, normalizedValue, ValueToString(normalizedValue)) : value;
		}
		public object GetMinValue(double normalizedValue) {
			return GetValue(normalizedValue);
		}
		public object GetMaxValue(double normalizedValue) {
			return GetValue(normalizedValue);
		}
		public string ValueToString(double normalizedValue) {
			object value = FromNormalized(normalizedValue);
			return data.Formatter != null ? data.Formatter.Format(value) : Convert.ToString(value);
		}
		public void GetRuler(double width) {
			RulerWidth = width;
		}
		public bool ValidateRange(NormalizedRangeInfo rangeInfo) {
			if(rangeInfo.Start < 0 || rangeInfo.End > 1 || rangeInfo.Start > rangeInfo.End)
				return false;
			SelectionStart = rangeInfo.Start;
			SelectionEnd = rangeInfo.End;
			return true;
		}
	}
	public static class RangeClientHelper {
		internal static double? ToDouble(object value) {
			if(value is DateTime)
				return ((DateTime)value).Ticks;
			if(value == null || value is string)
				return null;
			try {
				return Convert.ToDouble(value);
			} catch(InvalidCastException) {
				return null;
			}
		}
		public static IRangeClientScale CreateScale(RangeControlClientData data, bool useIntervalValues) {
			if(data == null || !data.IsValid)
				return null;
			return new LinearRangeClientScale(data) { UseIntervalValues = useIntervalValues };
		}
	}
	public static class RangeFilterDataHelper {
		static AxisPoint[] GetArgumentPoints(MultiDimensionalData data) {
			return data == null ? new AxisPoint[0] : data.GetAxisPoints(ChartViewerDataControllerBase.ArgumentAxisName).Where(p => p.ChildItems.Count == 0).ToArray();
		}
		public static RangeClientScaleData CreateScaleData(MultiDimensionalData data) {
			AxisPoint[] points = GetArgumentPoints(data);
			return new RangeClientScaleData(points.Length > 0 ? points[0].Value : null, points.Length > 0 ? points[points.Length - 1].Value : null);
		}
		public static RangeControlClientData CreateRangeData(MultiDimensionalData data, RangeFilterDashboardItemViewModel viewModel, IRangeFilterFormatter formatter) {
			RangeClientScaleData scaleData = CreateScaleData(data);
			return new RangeControlClientData(scaleData.StartValue, scaleData.EndValue, formatter);
		}
	}
}
