/*
 * Multi-binding converter that produces delta-value info for one grid cell. It expects exactly
 * three values: an int row handle, the GridColumn and the GridControl. The row handle is turned
 * into the list index with GetListIndexByRowHandle, and that index is passed to
 * CreateDeltaValueInfo on the column's view model, which is the column's DataContext. Any other
 * input shape, a missing column or grid, or an invalid row handle gives null.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
using DevExpress.Xpf.Grid;

namespace DevExpress.DashboardWpf.Internal {
    public class GridDeltaValueInfoConverter : MarkupExtension, IMultiValueConverter {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            if(values.Length == 3 && values[0] is int) {
                var column = values[1] as GridColumn;
                var grid = values[2] as GridControl;
                int rowHandle = (int)values[0];
                if(column != null && grid != null && grid.IsValidRowHandle(rowHandle)) {
                    var rowIndex = grid.GetListIndexByRowHandle(rowHandle);
                    return ((IGridColumnViewModel)column.DataContext).CreateDeltaValueInfo(rowIndex);
                }
            }
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotImplementedException();
        }

        #endregion

        public override object ProvideValue(IServiceProvider serviceProvider) {
            return this;
        }
    }
}
