/*
 * Sparkline text converter that sets IsStartValue to false, so the shared base conversion returns
 * the end value.
 */
using System.Windows.Data;
using DevExpress.Xpf.Grid;
using System.Windows.Markup;


namespace DevExpress.DashboardWpf.Internal {
    public class GridSparklineEndValueConverter : GridSparklineValueConverterBase {
        #region IMultiValueConverter Members
        protected override bool IsStartValue { get { return false; } }
        #endregion
    }
}
