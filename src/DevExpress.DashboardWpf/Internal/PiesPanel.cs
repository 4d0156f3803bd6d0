using System.Windows;
using System.Windows.Controls;

namespace DevExpress.DashboardWpf.Internal {
    public class PiesPanel : CardsPanel {
        protected override void MeasureChild(UIElement child, Size constraint) {
            var iVM = ViewModel as IPieItemViewModel;
            child.Measure(iVM.MeasureSize);
        }
    }
}
