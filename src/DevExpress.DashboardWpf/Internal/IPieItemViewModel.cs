/*
 * Pie item view model exposing its measured size as a WPF Size.
 */
using System.Windows;

namespace DevExpress.DashboardWpf.Internal {
    public interface IPieItemViewModel {
        Size MeasureSize { get; }
    }
}
