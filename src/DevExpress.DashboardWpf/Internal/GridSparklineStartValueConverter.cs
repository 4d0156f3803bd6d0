/*
 * Sparkline text converter that sets IsStartValue to true, so the shared base conversion returns
 * the start value.
 */
using System.Windows.Data;
using DevExpress.Xpf.Grid;
using System.Windows.Markup;


namespace DevExpress.DashboardWpf.Internal {
    public class GridSparklineStartValueConverter : GridSparklineValueConverterBase {
        #region IMultiValueConverter Members
        protected override bool IsStartValue { get { return true; } }
        #endregion
    }
}
