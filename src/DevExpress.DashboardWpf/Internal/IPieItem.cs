/*
 * Pie item contract that turns EventToCommand arguments into a mouse event arguments object.
 */
namespace DevExpress.DashboardWpf.Internal {
    public interface IPieItem {
        object CreatePieItemMouseEventArgs(EventToCommandEventArgs args);
    }
}
