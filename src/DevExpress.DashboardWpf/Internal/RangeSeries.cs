/*
 * Holds a fixed series key of an axis point, a Y-axis object and a value data member.
 * GetSeriesPoints builds one per series point and uses it both as the configurator-cache key and
 * to request that point's data source.
 */
using DevExpress.DashboardCommon.Viewer;
using DevExpress.DashboardCommon.ViewerData;

namespace DevExpress.DashboardWpf.Internal {
    public class RangeSeries : ISeries {
        readonly AxisPoint axisPoint;
        readonly object axisY;
        readonly string valueDataMember;
        public RangeSeries(AxisPoint axisPoint, object axisY, string valueDataMember) {
            this.axisPoint = axisPoint;
            this.axisY = axisY;
            this.valueDataMember = valueDataMember;
        }
        public object AxisY { get { return axisY; } }
        public AxisPoint Point { get { return axisPoint; } }
        public string ValueDataMember { get { return valueDataMember; } }
    }
}
