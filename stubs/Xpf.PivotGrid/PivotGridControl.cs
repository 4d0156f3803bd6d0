// Stand-in for DevExpress.Xpf.PivotGrid (DevExpress.Xpf.PivotGrid.v18.2.dll): the pivot grid control, its fields and conditional formats,
// as the library's theme sets them. The stand-in keeps their values; computing and drawing the cells is the real control's work.
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core.ConditionalFormatting;

namespace DevExpress.Xpf.PivotGrid {
	public class PivotGridControl : Control {
		public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register("DataSource", typeof(object), typeof(PivotGridControl));
		/// <summary>
		/// The real control generates a PivotGridField from FieldGeneratorTemplate for each item of
		/// FieldsSource, while this stub only stores both values and creates no fields.
		/// </summary>
		public static readonly DependencyProperty FieldsSourceProperty = DependencyProperty.Register("FieldsSource", typeof(IEnumerable), typeof(PivotGridControl));
		public static readonly DependencyProperty FieldGeneratorTemplateProperty = DependencyProperty.Register("FieldGeneratorTemplate", typeof(DataTemplate), typeof(PivotGridControl));
		/// <summary>
		/// The real control likewise builds a format condition for each item of
		/// FormatConditionsSource through FormatConditionGeneratorTemplateSelector, while this stub
		/// builds nothing from them.
		/// </summary>
		public static readonly DependencyProperty FormatConditionsSourceProperty = DependencyProperty.Register("FormatConditionsSource", typeof(IEnumerable), typeof(PivotGridControl));
		public static readonly DependencyProperty FormatConditionGeneratorTemplateSelectorProperty = DependencyProperty.Register("FormatConditionGeneratorTemplateSelector", typeof(DataTemplateSelector), typeof(PivotGridControl));
		public object DataSource {
			get { return GetValue(DataSourceProperty); }
			set { SetValue(DataSourceProperty, value); }
		}
		public IEnumerable FieldsSource {
			get { return (IEnumerable)GetValue(FieldsSourceProperty); }
			set { SetValue(FieldsSourceProperty, value); }
		}
		public DataTemplate FieldGeneratorTemplate {
			get { return (DataTemplate)GetValue(FieldGeneratorTemplateProperty); }
			set { SetValue(FieldGeneratorTemplateProperty, value); }
		}
		public IEnumerable FormatConditionsSource {
			get { return (IEnumerable)GetValue(FormatConditionsSourceProperty); }
			set { SetValue(FormatConditionsSourceProperty, value); }
		}
		public DataTemplateSelector FormatConditionGeneratorTemplateSelector {
			get { return (DataTemplateSelector)GetValue(FormatConditionGeneratorTemplateSelectorProperty); }
			set { SetValue(FormatConditionGeneratorTemplateSelectorProperty, value); }
		}
	}
	public class PivotGridField : FrameworkContentElement {
		public static readonly DependencyProperty FieldNameProperty = DependencyProperty.Register("FieldName", typeof(string), typeof(PivotGridField));
		public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register("Caption", typeof(string), typeof(PivotGridField));
		public static readonly DependencyProperty AreaProperty = DependencyProperty.Register("Area", typeof(FieldArea), typeof(PivotGridField));
		public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register("Visible", typeof(bool), typeof(PivotGridField), new PropertyMetadata(true));
		public string FieldName {
			get { return (string)GetValue(FieldNameProperty); }
			set { SetValue(FieldNameProperty, value); }
		}
		public string Caption {
			get { return (string)GetValue(CaptionProperty); }
			set { SetValue(CaptionProperty, value); }
		}
		public FieldArea Area {
			get { return (FieldArea)GetValue(AreaProperty); }
			set { SetValue(AreaProperty, value); }
		}
		public bool Visible {
			get { return (bool)GetValue(VisibleProperty); }
			set { SetValue(VisibleProperty, value); }
		}
	}
	public abstract class FormatConditionBase : FrameworkContentElement {
		public static readonly DependencyProperty MeasureNameProperty = DependencyProperty.Register("MeasureName", typeof(string), typeof(FormatConditionBase));
		public static readonly DependencyProperty ExpressionProperty = DependencyProperty.Register("Expression", typeof(string), typeof(FormatConditionBase));
		public static readonly DependencyProperty SelectiveExpressionProperty = DependencyProperty.Register("SelectiveExpression", typeof(string), typeof(FormatConditionBase));
		public string MeasureName {
			get { return (string)GetValue(MeasureNameProperty); }
			set { SetValue(MeasureNameProperty, value); }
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
