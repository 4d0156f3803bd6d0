/*
 * Returns BarTemplate for format condition info whose IsBar is true and SimpleTemplate for any
 * other IGridFormatConditionInfo; other items go to the base DataTemplateSelector.
 */
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.DashboardWpf.Internal {
	public class PivotFormatConditionGeneratorTemplateSelector : DataTemplateSelector {
		public DataTemplate SimpleTemplate { get; set; }
		public DataTemplate BarTemplate { get; set; }
		public override DataTemplate SelectTemplate(object item, DependencyObject container) {
			IGridFormatConditionInfo info = item as IGridFormatConditionInfo;
			if(info == null)
				return base.SelectTemplate(item, container);
			if(info.IsBar)
				return BarTemplate;
			return SimpleTemplate;
		}
	}
}
