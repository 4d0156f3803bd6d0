/*
 * A CardsPanel that measures each pie container at the MeasureSize given by its IPieItemViewModel.
 */
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.DashboardWpf.Internal {
    public class PiesPanel : CardsPanel {
        protected override void MeasureChild(UIElement child, Size constraint) {
            var pieViewModel = ViewModel as IPieItemViewModel;
            child.Measure(pieViewModel.MeasureSize);
        }
    }
}
