/*
 * Passes a treemap mouse event to a command as its sender and arguments wrapped in
 * ItemMouseEventArgs.
 */
using System;
using DevExpress.Mvvm.UI;
using System.Windows.Input;

namespace DevExpress.DashboardWpf.Internal {
    public class TreemapMouseEventArgsConverter : EventArgsConverterBase<MouseEventArgs> {
        protected override object Convert(object sender, MouseEventArgs args) {
            return new ItemMouseEventArgs(sender, args);
        }
    }
}
