/*
 * A chart-point control whose DataContext is coerced to the pie item attached to the point. When
 * the incoming value is SeriesPointPresentationData whose SeriesPoint.Tag is an IPiePointItem, the
 * presentation data is stored on that item and the item becomes the DataContext; any other value
 * is kept as it is. The static constructor also overrides the default style key.
 */
using System.Windows.Controls;
using System.Windows;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Charts;

namespace DevExpress.DashboardWpf.Internal {
    public class PiePointPresenter : Control {
        static PiePointPresenter() {
            DependencyPropertyRegistrator<PiePointPresenter>.New()
                .OverrideDefaultStyleKey()
                .OverrideMetadata<object>(DataContextProperty, null,
                (p, value) => p.CoerceDataContext(value));
        }
        object CoerceDataContext(object value) {
            if(value is SeriesPointPresentationData) {
                SeriesPoint seriesPoint = ((SeriesPointPresentationData)value).SeriesPoint;
                if(seriesPoint != null) {
                    IPiePointItem pieItem = seriesPoint.Tag as IPiePointItem;
                    if(pieItem != null) {
                        pieItem.Presentation = (SeriesPointPresentationData)value;
                        return pieItem;
                    }
                }
            }
            return value;
        }
    }
}
