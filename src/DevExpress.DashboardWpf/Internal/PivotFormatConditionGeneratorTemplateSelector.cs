using System.Windows;
using System.Windows.Controls;

namespace DevExpress.DashboardWpf.Internal {
	public class PivotFormatConditionGeneratorTemplateSelector : DataTemplateSelector {
		public DataTemplate SimpleTemplate { get; set; }
		public DataTemplate BarTemplate { get; set; }
		public override DataTemplate SelectTemplate(object item, DependencyObject container) {
			IGridFormatConditionInfo shape = item as IGridFormatConditionInfo;
			if(shape == null)
				return base.SelectTemplate(item, container);
			if(shape.IsBar)
				return BarTemplate;
			return SimpleTemplate;
		}
	}
}
