/*
 * Passes a 2D XY diagram zoom event to a command as its sender and original arguments wrapped in
 * ItemEventArgsBase.
 */
using System;
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Charts;

namespace DevExpress.DashboardWpf.Internal {
    public class XYDiagram2DZoomEventArgsConverter : EventArgsConverterBase<XYDiagram2DZoomEventArgs> {
        protected override object Convert(object sender, XYDiagram2DZoomEventArgs args) {
            return new ItemEventArgsBase<XYDiagram2DZoomEventArgs>(sender, args);
        }
    }
}
