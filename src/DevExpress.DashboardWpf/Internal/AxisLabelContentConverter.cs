/*
 * Turns a chart axis label item into display text by passing its value and owning Axis2D to the
 * IAxisFormatter kept in that axis's Tag. Any other input, or an axis whose Tag holds no such
 * formatter, is returned unchanged, and converting back throws.
 */
using System;
using System.Windows.Data;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.Charts.Native;
using DevExpress.Xpf.Core;

namespace DevExpress.DashboardWpf.Internal {
	public class AxisLabelContentConverter : IValueConverter {
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
			AxisLabelItem item = value as AxisLabelItem;
			if(item != null) {
				object owner = ((IOwnedElement)item.Label).Owner;
				Axis2D axis = owner as Axis2D;
				if(axis != null && axis.Tag != null) {
					IAxisFormatter formatter = axis.Tag as IAxisFormatter;
					if(formatter != null)
						return formatter.Format(item.Value, axis);
				}
			}
			return value;
		}
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
			throw new NotSupportedException();
		}
	}
}
