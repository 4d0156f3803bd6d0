/*
 * Holds one grid format condition: its rule, style model, format object, expression and selective
 * expression.
 */
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.ViewModel;

namespace DevExpress.DashboardWpf.Internal {
	public class GridFormatConditionInfo : IGridFormatConditionInfo {
		public GridFormatRuleModel Rule { get; set; }
		public StyleSettingsModel StyleSettingsModel { get; set; }		
		public object Format { get; set; }
		public string Expression { get; set; }
		public string SelectiveExpression { get; set; }
		/// <summary>
		/// True when the rule's condition model is a bar condition; reads Rule, so Rule must be set
		/// before this is read.
		/// </summary>
		public bool IsBar { get { return Rule.ConditionModel is BarConditionModel; } }
	}
}
