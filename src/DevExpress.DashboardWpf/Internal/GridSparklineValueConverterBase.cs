/*
 * Base multi-binding converter that returns a sparkline's start or end value as text. values[0]
 * has to be an int, which is passed on to GetSparklineTextValue, and values[1] the GridColumn,
 * whose DataContext is the column view model that is queried. Derived classes choose start or end
 * by overriding IsStartValue; a non-int first value or a missing column gives null.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
using DevExpress.Xpf.Grid;

namespace DevExpress.DashboardWpf.Internal {
    public abstract class GridSparklineValueConverterBase : MarkupExtension, IMultiValueConverter {
        #region IMultiValueConverter Members
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            var gridColumn = values[1] as GridColumn;
            if(!(values[0] is int) || gridColumn == null)
                return null;
            return ((IGridColumnViewModel)gridColumn.DataContext).GetSparklineTextValue((int)values[0], IsStartValue);
        }

        protected abstract bool IsStartValue { get; }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotImplementedException();
        }

        #endregion

        public override object ProvideValue(IServiceProvider serviceProvider) {
            return this;
        }
    }
    
}
