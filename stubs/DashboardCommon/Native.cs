// Stand-in for DevExpress.DashboardCommon (DevExpress.Dashboard.v18.2.Core.dll): only the members this library calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.XtraReports.UI;

namespace DevExpress.DashboardCommon.Native {
	public abstract class FormatterBase {
		public abstract string Format(object value);
		public static FormatterBase CreateFormatter(ValueFormatViewModel format) {
			if(format != null && format.NumericFormat != null)
				return NumericFormatter.CreateInstance(format.NumericFormat);
			if(format != null && format.DateTimeFormat != null)
				return DateTimeFormatter.CreateInstance(format.DateTimeFormat);
			return new DefaultFormatter();
		}
	}
	public class DefaultFormatter : FormatterBase {
		public override string Format(object value) {
			return Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty;
		}
	}
	public class NumericFormatter : FormatterBase {
		readonly CultureInfo culture;
		readonly string format;
		NumericFormatter(CultureInfo culture, string format) {
			this.culture = culture;
			this.format = format;
		}
		public string FormatPattern { get { return format; } }
		/// <summary>
		/// The view model is ignored and every value gets the culture's "N" pattern, whereas the
		/// DevExpress formatter builds its pattern from the view model's format settings.
		/// </summary>
		public static NumericFormatter CreateInstance(NumericFormatViewModel viewModel) {
			return new NumericFormatter(CultureInfo.CurrentCulture, "N");
		}
		public static NumericFormatter CreateInstance(CultureInfo culture, NumericFormatViewModel viewModel) {
			return new NumericFormatter(culture, "N");
		}
		public static NumericFormatter CreateInstance(CultureInfo culture, double minValue, double maxValue) {
			double range = Math.Abs(maxValue - minValue);
			return new NumericFormatter(culture, range != 0 && range < 10 ? "N2" : "N0");
		}
		public override string Format(object value) {
			if(value == null)
				return string.Empty;
			IFormattable formattable = value as IFormattable;
			return formattable != null && !(value is DateTime) ? formattable.ToString(format, culture) : Convert.ToString(value, culture);
		}
	}
	public class DateTimeFormatter : FormatterBase {
		readonly CultureInfo culture = CultureInfo.CurrentCulture;
		/// <summary>
		/// The view model is ignored. DateTime values always come out in the culture's short date
		/// pattern and other values go through Convert.ToString, whereas the DevExpress formatter
		/// follows the view model's date-time format.
		/// </summary>
		public static DateTimeFormatter CreateInstance(DateTimeFormatViewModel viewModel) {
			return new DateTimeFormatter();
		}
		public override string Format(object value) {
			return value is DateTime ? ((DateTime)value).ToString("d", culture) : Convert.ToString(value, culture) ?? string.Empty;
		}
	}
	public class NumericAxisPercentFormatter : FormatterBase {
		public override string Format(object value) {
			return value == null ? string.Empty : Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString("P0", CultureInfo.CurrentCulture);
		}
	}
	public class NumericAxisScientificFormatter : FormatterBase {
		public override string Format(object value) {
			return value == null ? string.Empty : Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString("0.##E+0", CultureInfo.CurrentCulture);
		}
	}
	public static class DashboardMessageHelper {
		public const string MessageInteractivityOperationNotAvailable = "This interactivity operation is not available for the specified dashboard item.";
		public const string MessageInteractivityRangeFilterRequired = "This operation can be performed for the Range Filter dashboard item only.";
		public const string MessageInteractivityDashboardItemNotFound = "The dashboard item with the specified name was not found.";
		public const string MessageEmptyDrillDownValue = "The drill-down value is empty.";
		public const string MessageSameAxisPointsWarning = "The target values contain more than one axis point of the same axis.";
		public const string ErrorDateTimePeriodDoesNotExists = "The specified date-time period does not exist.";
	}
	public class ClientArea {
		public int Left { get; set; }
		public int Top { get; set; }
		public int Width { get; set; }
		public int Height { get; set; }
	}
	public class ItemViewerClientState {
		public ClientArea ViewerArea { get; set; }
		public ClientArea CaptionArea { get; set; }
		public ScrollingState HScrollingState { get; set; }
		public ScrollingState VScrollingState { get; set; }
		public Dictionary<string, object> SpecificState { get; set; }
		public string GridActiveFilterString { get; set; }
		public string GridFilterPanelText { get; set; }
		public object GridColumnSortInfo { get; set; }
	}
	public class ViewerState {
		readonly Dictionary<string, ItemViewerClientState> itemsState = new Dictionary<string, ItemViewerClientState>();
		public IDictionary<string, ItemViewerClientState> ItemsState { get { return itemsState; } }
		public ClientArea TitleArea { get; set; }
		public System.Drawing.Size Size { get; set; }
	}
	public class DashboardPane {
		readonly List<DashboardPane> panes = new List<DashboardPane>();
		public string Name { get; set; }
		public string ItemType { get; set; }
		public double Weight { get; set; }
		public List<DashboardPane> Panes { get { return panes; } }
	}
	public class ExportInfo {
		public object ExportOptions { get; set; }
		public ViewerState ViewerState { get; set; }
		public string ItemName { get; set; }
	}
	public interface IReportHolder {
		XtraReport Report { get; }
	}
	public interface IBarInfoProvider {
		decimal GetZeroPosition(string columnId);
		decimal NormalizeValue(string columnId, object value);
	}
}
namespace DevExpress.DashboardCommon.Printing {
	using DevExpress.DashboardCommon.Native;
	using DevExpress.DashboardCommon.ViewModel;
	public enum MasterFilterValueType { Value, Range }
	public class FormattableValue {
		public MasterFilterValueType Type { get; set; }
		public ValueFormatViewModel Format { get; set; }
		public object Value { get; set; }
		public object RangeLeft { get; set; }
		public object RangeRight { get; set; }
		public string FormatValue() {
			FormatterBase formatter = FormatterBase.CreateFormatter(Format);
			if(Type == MasterFilterValueType.Range)
				return string.Format("{0} - {1}", formatter.Format(RangeLeft), formatter.Format(RangeRight));
			return Value as string ?? formatter.Format(Value);
		}
	}
	public class DimensionFilterValues {
		public string Name { get; set; }
		public bool Truncated { get; set; }
		public IList<FormattableValue> Values { get; set; }
	}
}
