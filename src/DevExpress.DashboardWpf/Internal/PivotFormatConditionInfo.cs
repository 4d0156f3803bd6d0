/*
 * Pairs a pivot format rule with its style settings and the computed values needed to apply it,
 * exposing them through IGridFormatConditionInfo.
 */
using DevExpress.DashboardCommon.Viewer;
using DevExpress.DashboardCommon.ViewModel;

namespace DevExpress.DashboardWpf.Internal {
	public class PivotFormatConditionInfo : IGridFormatConditionInfo {
		public PivotFormatRuleModel Rule { get; set; }
		public StyleSettingsModel StyleSettingsModel { get; set; }

		/// <summary>
		/// True only when the rule's condition is a bar condition. Rule must be set before this is
		/// read.
		/// </summary>
		bool IGridFormatConditionInfo.IsBar { get { return Rule.ConditionModel is BarConditionModel; } }

		public decimal MinValue { get; set; }
		public decimal MaxValue { get; set; }
		public object Format { get; set; }
		public string Expression { get; set; }
		public string MeasureName { get; set; }
		public string NormalizedValueMeasureId { get; set; }
		public string FormatConditionMeasureId { get; set; }
		public int FormatConditionStyleSettingsIndex { get; set; }
		public string SelectiveExpression { get; set; }
	}
}
