// Stand-in for DevExpress.Xpf.Grid (DevExpress.Xpf.Grid.v18.2.Core.dll): the conditional formats that a grid view makes from its
// FormatConditionsSource through its template selector. The stand-in keeps their values; applying them to cells is the real grid's work.
using System.Windows;
using DevExpress.Xpf.Core.ConditionalFormatting;

namespace DevExpress.Xpf.Grid {
	public abstract class FormatConditionBase : FrameworkContentElement {
		public static readonly DependencyProperty FieldNameProperty = DependencyProperty.Register("FieldName", typeof(string), typeof(FormatConditionBase));
		public static readonly DependencyProperty ExpressionProperty = DependencyProperty.Register("Expression", typeof(string), typeof(FormatConditionBase));
		public static readonly DependencyProperty SelectiveExpressionProperty = DependencyProperty.Register("SelectiveExpression", typeof(string), typeof(FormatConditionBase));
		public string FieldName {
			get { return (string)GetValue(FieldNameProperty); }
			set { SetValue(FieldNameProperty, value); }
		}
		public string Expression {
			get { return (string)GetValue(ExpressionProperty); }
			set { SetValue(ExpressionProperty, value); }
		}
		public string SelectiveExpression {
			get { return (string)GetValue(SelectiveExpressionProperty); }
			set { SetValue(SelectiveExpressionProperty, value); }
		}
	}
	public class FormatCondition : FormatConditionBase {
		public static readonly DependencyProperty FormatProperty = DependencyProperty.Register("Format", typeof(Format), typeof(FormatCondition));
		public Format Format {
			get { return (Format)GetValue(FormatProperty); }
			set { SetValue(FormatProperty, value); }
		}
	}
	public class DataBarFormatCondition : FormatConditionBase {
		public static readonly DependencyProperty FormatProperty = DependencyProperty.Register("Format", typeof(DataBarFormat), typeof(DataBarFormatCondition));
		public DataBarFormat Format {
			get { return (DataBarFormat)GetValue(FormatProperty); }
			set { SetValue(FormatProperty, value); }
		}
	}
}
