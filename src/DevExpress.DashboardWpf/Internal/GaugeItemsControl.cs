/*
 * Wraps each item that is not already a GaugeItemContainer in a new GaugeItemContainer, a
 * ContentControl subclass with no members of its own. Items that are already one serve as their
 * own container.
 */
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using DevExpress.Data.Native;
using DevExpress.DataAccess.UI.Native.Parameters;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.DashboardWpf;

namespace DevExpress.DashboardWpf.Internal {
    public class GaugeItemsControl : ItemsControl {
        protected override DependencyObject GetContainerForItemOverride() {
            return new GaugeItemContainer();
        }

        protected override bool IsItemItsOwnContainerOverride(object item) {
            return item is GaugeItemContainer;
        }
    }

    public class GaugeItemContainer : ContentControl { }
}
