// Stand-in for DevExpress.DashboardCommon (DevExpress.Dashboard.v18.2.Core.dll): only the members this library calls.
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.DashboardCommon.Viewer;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.DashboardCommon.ViewModel;

namespace DevExpress.DashboardCommon {
	public class FilterElementDashboardItem : DataDashboardItem {
		public bool ShowAllValue { get; set; } = true;
	}
	public class TreeViewDashboardItem : FilterElementDashboardItem {
	}
	public class TextBoxDashboardItem : DashboardItem {
		public string Text { get; set; }
	}
	public static class FileFiltersBase {
		public static string GetFileFilters(DashboardExportFormat format, DashboardImageExportOptions imageOptions, DashboardPdfExportOptions pdfOptions, DashboardExcelExportOptions excelOptions) {
			switch(format) {
				case DashboardExportFormat.Image:
					DashboardExportImageFormat imageFormat = imageOptions != null ? imageOptions.Format : DashboardExportImageFormat.Png;
					string ext = imageFormat.ToString().ToLowerInvariant();
					return string.Format("{0} files (*.{1})|*.{1}", imageFormat.ToString().ToUpperInvariant(), ext);
				case DashboardExportFormat.Excel:
					DashboardExportExcelFormat excelFormat = excelOptions != null ? excelOptions.Format : DashboardExportExcelFormat.Xlsx;
					return string.Format("{0} files (*.{1})|*.{1}", excelFormat.ToString().ToUpperInvariant(), excelFormat.ToString().ToLowerInvariant());
				default:
					return "PDF files (*.pdf)|*.pdf";
			}
		}
	}
}
namespace DevExpress.DashboardCommon.Native {
	public static class NumericFormatViewModelGenerator {
		// Choosing the unit from the data range is the engine's job: the given format is kept as is.
		public static NumericFormatViewModel UpdateUnit(NumericFormatViewModel viewModel, object minValue, object maxValue) {
			return viewModel;
		}
		public static NumericFormatViewModel CreateAutoScaleModel(object minValue, object maxValue) {
			return new NumericFormatViewModel();
		}
	}
	public static class Helper {
		public static double ConvertToDouble(object value) {
			if(value == null || value is DBNull)
				return double.NaN;
			try {
				return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
			} catch(FormatException) {
				return double.NaN;
			} catch(InvalidCastException) {
				return double.NaN;
			}
		}
	}
	public static class BarBoundsCalculator {
		public static System.Drawing.Rectangle CalculateBounds(System.Drawing.Rectangle targetBounds, decimal normalizedValue, decimal zeroValue, bool allowNegativeAxis) {
			decimal zero = allowNegativeAxis ? zeroValue : 0;
			int zeroX = targetBounds.Left + (int)(zero * targetBounds.Width);
			int valueX = targetBounds.Left + (int)(normalizedValue * targetBounds.Width);
			int left = Math.Min(zeroX, valueX);
			return new System.Drawing.Rectangle(left, targetBounds.Top, Math.Abs(valueX - zeroX), targetBounds.Height);
		}
	}
	public class ObjectDataSourceProcessor {
		// Filling the object data sources is the engine's job: this only asks whether loading is allowed.
		public bool ProcessDataSources<T>(IEnumerable<T> dataSources, DocumentLoadingBehavior behavior, Func<bool> cancelPrompt) {
			if(behavior == DocumentLoadingBehavior.Prompt && dataSources.Any())
				return !cancelPrompt();
			return true;
		}
	}
	public static class SpecialValuesHelper {
		public const string NullDisplayText = "(Blank)";
		public const string OthersDisplayText = "Others";
		public static bool TryGetDisplayText(object value, out string displayText) {
			displayText = null;
			if(value == null || value is DBNull)
				displayText = NullDisplayText;
			return displayText != null;
		}
	}
	public class ElementTitleFormatter {
		public ElementTitleFormatter(IList<string> captions) {
			List<string> values = captions == null ? new List<string>() : captions.Where(c => !string.IsNullOrEmpty(c)).ToList();
			MainTitle = values.Count > 0 ? values[values.Count - 1] : string.Empty;
			SubTitle = values.Count > 1 ? string.Join(" - ", values.Take(values.Count - 1)) : string.Empty;
		}
		public string MainTitle { get; private set; }
		public string SubTitle { get; private set; }
	}
	public static class DateTimePeriodConterter {
		static DateTime? ToDate(DashboardDateTimePeriodLimit limit) {
			if(limit == null)
				return null;
			if(!limit.Relative)
				return limit.Date;
			DateTime today = DateTime.Today;
			switch(limit.Interval) {
				case DateTimeInterval.Year: return new DateTime(today.Year, 1, 1).AddYears(limit.Offset);
				case DateTimeInterval.Quarter: return new DateTime(today.Year, (today.Month - 1) / 3 * 3 + 1, 1).AddMonths(3 * limit.Offset);
				case DateTimeInterval.Month: return new DateTime(today.Year, today.Month, 1).AddMonths(limit.Offset);
				case DateTimeInterval.Hour: return DateTime.Now.Date.AddHours(DateTime.Now.Hour + limit.Offset);
				case DateTimeInterval.Minute: return DateTime.Now.Date.AddMinutes((int)DateTime.Now.TimeOfDay.TotalMinutes + limit.Offset);
				case DateTimeInterval.Second: return DateTime.Now.Date.AddSeconds((int)DateTime.Now.TimeOfDay.TotalSeconds + limit.Offset);
				default: return today.AddDays(limit.Offset);
			}
		}
		public static DateTime?[] ToDate(DashboardDateTimePeriod period) {
			return new[] { ToDate(period.LeftLimit), ToDate(period.RightLimit) };
		}
	}
	public enum ExtendedExportFormat { Pdf, Image, Excel }
	public class ExtendedReportOptions {
		public ExtendedExportFormat Format { get; set; }
		public string ItemType { get; set; }
		public string Title { get; set; }
		public DashboardPrintPreviewOptions PrintPreviewOptions { get; set; }
	}
	public class ReportOptionsContainer {
		public static ReportOptionsContainer Empty { get { return new ReportOptionsContainer(); } }
		public DashboardPrintPreviewOptions PrintPreviewOptions { get; set; }
		public string Title { get; set; }
		public ExtendedReportOptions GetOptions(ExtendedExportFormat format, string itemType) {
			return new ExtendedReportOptions { Format = format, ItemType = itemType, Title = Title, PrintPreviewOptions = PrintPreviewOptions };
		}
	}
	public static class DashboardExportModelConfigurator {
		static DashboardItem FindItem(Dashboard dashboard, string name) {
			return dashboard.GetDashboardItem(name);
		}
		static IEnumerable<DashboardItem> GetChildren(Dashboard dashboard, IDashboardItemContainer container) {
			return dashboard.Items.Cast<DashboardItem>().Concat(dashboard.Groups).Where(i => i.ParentContainer == container);
		}
		public static DashboardItem GetSingleItemInTabPage(Dashboard dashboard, string tabPageName) {
			DashboardTabPage page = dashboard.TabPages[tabPageName];
			if(page == null)
				return null;
			List<DashboardItem> children = GetChildren(dashboard, page).ToList();
			return children.Count == 1 ? children[0] : null;
		}
		public static void FillAffectedPageItems(Dashboard dashboard, string tabPageName, IList<string> itemsAffected) {
			DashboardTabPage page = dashboard.TabPages[tabPageName];
			if(page == null)
				return;
			foreach(DashboardItem item in GetChildren(dashboard, page)) {
				itemsAffected.Add(item.ComponentName);
				IDashboardItemContainer container = item as IDashboardItemContainer;
				if(container != null)
					foreach(DashboardItem child in GetChildren(dashboard, container))
						itemsAffected.Add(child.ComponentName);
			}
		}
		// Which items filter which is decided by the engine from the items' data sources and interactivity options:
		// here an item with a master filter mode filters the other data items on the same data source.
		public static IEnumerable<string> GetMasterFilterItems(Dashboard dashboard, string itemName) {
			DataDashboardItem item = FindItem(dashboard, itemName) as DataDashboardItem;
			if(item == null)
				return new string[0];
			return dashboard.Items.OfType<DataDashboardItem>()
				.Where(m => m != item && m.MasterFilterMode != DashboardItemMasterFilterMode.None && m.DataSource == item.DataSource)
				.Select(m => m.ComponentName).ToList();
		}
		public static IEnumerable<string> GetAffectedItems(Dashboard dashboard, string masterItemName) {
			DataDashboardItem master = FindItem(dashboard, masterItemName) as DataDashboardItem;
			if(master == null || master.MasterFilterMode == DashboardItemMasterFilterMode.None)
				return new string[0];
			return dashboard.Items.OfType<DataDashboardItem>()
				.Where(i => i != master && i.DataSource == master.DataSource)
				.Select(i => i.ComponentName).ToList();
		}
		public static object[] GetRangePeriodSelection(RangeFilterDashboardItem rangeFilter, string periodName, object[] entireRange) {
			DashboardDateTimePeriod period = rangeFilter.DateTimePeriods.FirstOrDefault(p => p.Name == periodName);
			if(period == null)
				return null;
			DateTime?[] dates = DateTimePeriodConterter.ToDate(period);
			return new object[] { (object)dates[0] ?? entireRange[0], (object)dates[1] ?? entireRange[1] };
		}
		// Building the report pages is the engine's job: these keep the options only.
		public static void UpdateReportOptions(object report, ExtendedReportOptions options) {
		}
		public static void UpdateReport(object printingSystem, object serviceProvider, IReportHolder reportHolder, ExportInfo exportInfo) {
		}
	}
}
namespace DevExpress.DashboardCommon.Viewer {
	public class CardViewerDataController {
		/// <summary>
		/// This stub ignores isDrillDownEnabled and isDesignMode, unlike the library's controller,
		/// which takes them into account when it builds the cards.
		/// </summary>
		public CardViewerDataController(MultiDimensionalData data, CardDashboardItemViewModel viewModel, bool isDrillDownEnabled, bool isDesignMode) {
			Data = data;
			ViewModel = viewModel;
		}
		public MultiDimensionalData Data { get; private set; }
		public CardDashboardItemViewModel ViewModel { get; private set; }
		// The cards' layout data are computed by the engine from the view model and the data: none here.
		public Tuple<IList<AxisPoint>, IList<CardLayoutData>> GetAxisPointCardLayoutData(Action<CardLayoutData> configure) {
			return new Tuple<IList<AxisPoint>, IList<CardLayoutData>>(new List<AxisPoint>(), new List<CardLayoutData>());
		}
	}
	public class GaugeViewerDataController {
		/// <summary>
		/// This stub ignores isDrillDownEnabled and isDesignMode, unlike the library's controller,
		/// which takes them into account when it builds the gauges.
		/// </summary>
		public GaugeViewerDataController(MultiDimensionalData data, GaugeDashboardItemViewModel viewModel, bool isDrillDownEnabled, bool isDesignMode) {
			Data = data;
			ViewModel = viewModel;
		}
		public MultiDimensionalData Data { get; private set; }
		public GaugeDashboardItemViewModel ViewModel { get; private set; }
		// The gauge scale is computed by the engine from the aggregated values: an empty range here.
		public GaugeRangeModel CalculateGaugeRange(GaugeViewModel gauge) {
			return new GaugeRangeModel();
		}
		// The gauges' values are aggregated by the engine: none here.
		public IEnumerable<KeyValuePair<AxisPoint, KpiViewerElementData>> GetAxisElementData(GaugeViewModel gauge) {
			return new KeyValuePair<AxisPoint, KpiViewerElementData>[0];
		}
	}
}
