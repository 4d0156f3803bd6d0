/*
 * Pie point item holding settable chart series point presentation data.
 */
using DevExpress.Xpf.Charts;

namespace DevExpress.DashboardWpf.Internal {
    public interface IPiePointItem {
        SeriesPointPresentationData Presentation { get; set; }
    }
}
