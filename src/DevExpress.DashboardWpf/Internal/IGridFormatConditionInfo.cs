/*
 * Grid format condition information exposing a single IsBar flag.
 */
using DevExpress.DashboardWpf.Internal;

namespace DevExpress.DashboardWpf.Internal {
    public interface IGridFormatConditionInfo {
        bool IsBar { get; }
    }
}
