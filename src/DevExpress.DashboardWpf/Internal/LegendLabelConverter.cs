/*
 * Converts a map legend item to text through the IMapFormatter stored in its legend's Tag. Other
 * values, or legends without such a formatter, pass through unchanged, and converting back throws.
 */
using System;
using System.Windows.Data;
using System.Windows;
using DevExpress.Xpf.Map;

namespace DevExpress.DashboardWpf.Internal {
	public class LegendLabelConverter : IValueConverter {
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
			MapLegendItemBase legendItem = value as MapLegendItemBase;
			if(legendItem != null) {
				IMapFormatter formatter = legendItem.Legend.Tag as IMapFormatter;
				if(formatter != null)
					return formatter.Format(legendItem.Value);
			}
			return value;
		}
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
			throw new NotSupportedException();
		}
	}
}
