/*
 * A CardsPanel that measures every gauge container at a fixed 160 by 160 size instead of unbounded
 * space.
 */
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.DashboardWpf.Internal {
    public class GaugesPanel : CardsPanel {
        readonly Size defaultSize = new Size(160, 160);
        protected override void MeasureChild(UIElement child, Size constraint) {
            child.Measure(defaultSize);
        }
    }
}
