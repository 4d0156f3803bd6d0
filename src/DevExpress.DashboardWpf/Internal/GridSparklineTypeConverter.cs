/*
 * Binding converter that turns a column view model into its sparkline edit settings through
 * CreateSparklineEditSettings, returning null for a null value. ProvideValue returns the instance
 * itself so it works directly as a XAML markup extension; ConvertBack throws
 * NotImplementedException.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
using DevExpress.Xpf.Grid;

namespace DevExpress.DashboardWpf.Internal {
	public class GridSparklineTypeConverter : MarkupExtension, IValueConverter {
		#region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
			if(value == null) return null;
			return ((IGridColumnViewModel)value).CreateSparklineEditSettings();
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
			throw new NotImplementedException();
		}

		#endregion

		public override object ProvideValue(IServiceProvider serviceProvider) {
			return this;
		}
	}
}
