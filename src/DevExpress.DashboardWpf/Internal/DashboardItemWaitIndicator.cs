/*
 * A ColumnWaitIndicator whose constructor sets the default style key to this subclass.
 */
using DevExpress.Xpf.Core;

namespace DevExpress.DashboardWpf.Internal {
    public class DashboardItemWaitIndicator : ColumnWaitIndicator {
        public DashboardItemWaitIndicator() {
            DefaultStyleKey = typeof(DashboardItemWaitIndicator);
        }
    }
}
