// Stand-in for DevExpress.DashboardCommon (DevExpress.Dashboard.v18.2.Core.dll): only the members this library calls.
using System.Collections.Generic;

namespace DevExpress.DashboardCommon.ViewModel {
	public class GridDashboardItemViewModel : DashboardItemViewModel {
		readonly List<GridColumnViewModel> columns = new List<GridColumnViewModel>();
		public List<GridColumnViewModel> Columns { get { return columns; } }
		public GridColumnWidthMode ColumnWidthMode { get; set; }
		public bool WordWrap { get; set; }
		public int TotalsCount { get; set; }
		public string[] RowIdentificatorDataMembers { get; set; }
	}
	public class GridColumnViewModel {
		readonly List<GridColumnTotalViewModel> totals = new List<GridColumnTotalViewModel>();
		public string DataId { get; set; }
		public string DataAttributeId { get; set; }
		public string Caption { get; set; }
		public GridColumnType ColumnType { get; set; }
		public GridColumnDisplayMode DisplayMode { get; set; }
		public GridDeltaDisplayMode DeltaDisplayMode { get; set; }
		public GridColumnHorzAlignment HorzAlignment { get; set; }
		public bool IgnoreDeltaColor { get; set; }
		public bool ShowStartEndValues { get; set; }
		public SparklineOptionsViewModel SparklineOptions { get; set; }
		public List<GridColumnTotalViewModel> Totals { get { return totals; } }
		public GridColumnFixedWidthType WidthType { get; set; }
		public int ActualIndex { get; set; }
		public double FixedWidth { get; set; }
		public double Weight { get; set; }
	}
	public class GridColumnTotalViewModel {
		// The id of the total's value in the item's data.
		public string DataId { get; set; }
	}
	public class PivotColumnViewModel {
		public string DataId { get; set; }
		public string Caption { get; set; }
	}
	public class SparklineOptionsViewModel {
		public SparklineViewType ViewType { get; set; }
		public bool HighlightMinMaxPoints { get; set; }
		public bool HighlightStartEndPoints { get; set; }
	}
	public class WidthOptions {
		readonly List<ColumnWidthOptions> columnsOptions = new List<ColumnWidthOptions>();
		public GridColumnWidthMode Mode { get; set; }
		public List<ColumnWidthOptions> ColumnsOptions { get { return columnsOptions; } }
	}
	public class ColumnWidthOptions {
		public GridColumnFixedWidthType WidthType { get; set; }
		public int ActualIndex { get; set; }
		public double Weight { get; set; }
		public double FixedWidth { get; set; }
	}
	public class ConditionalFormattingModel {
		readonly List<FormatRuleModelBase> ruleModels = new List<FormatRuleModelBase>();
		readonly List<StyleSettingsModel> formatConditionStyleSettings = new List<StyleSettingsModel>();
		public List<FormatRuleModelBase> RuleModels { get { return ruleModels; } }
		public List<StyleSettingsModel> FormatConditionStyleSettings { get { return formatConditionStyleSettings; } }
	}
	public abstract class FormatRuleModelBase {
		public ConditionModel ConditionModel { get; set; }
		public string FormatConditionMeasureId { get; set; }
	}
	public class BarConditionModel : ConditionModel {
		public BarOptionsModel BarOptions { get; set; }
	}
	public class BarOptionsModel {
		public bool ShowBarOnly { get; set; }
		public bool DrawAxis { get; set; }
	}
	public class GridFormatRuleModel : FormatRuleModelBase {
		public string ApplyToDataId { get; set; }
		public string NormalizedValueMeasureId { get; set; }
	}
	public class PivotFormatRuleModel : FormatRuleModelBase {
		public string ApplyToDataId { get; set; }
		public string NormalizedValueMeasureId { get; set; }
	}
	public class StyleSettingsModel {
		public int RuleIndex { get; set; }
		public int? RangeIndex { get; set; }
		public FormatConditionAppearanceType AppearanceType { get; set; }
		public FormatConditionIconType IconType { get; set; }
		public int? Color { get; set; }
		public int? ForeColor { get; set; }
		public float FontSize { get; set; }
		public string FontFamily { get; set; }
		public int? FontStyle { get; set; }
		public byte[] Image { get; set; }
		public bool IsBarStyle { get; set; }
	}
}
