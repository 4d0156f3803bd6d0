/*
 * Converts a mouse event on a pie element into arguments built by the IPieItem in that element's
 * DataContext; the static overload does the same for arguments already wrapped in
 * EventToCommandEventArgs.
 */
using System;
using DevExpress.Mvvm.UI;
using System.Windows;
using System.Windows.Input;

namespace DevExpress.DashboardWpf.Internal {
    class PieItemMouseEventArgsConverter : EventArgsConverterBase<MouseEventArgs> {
        protected override object Convert(object sender, MouseEventArgs args) {
            return Convert(new EventToCommandEventArgs(sender, args));
        }
        public static object Convert(EventToCommandEventArgs args) {
            var element = (FrameworkElement)args.Sender;
            var pieItem = element.DataContext as IPieItem;
            return pieItem.CreatePieItemMouseEventArgs(args);
        }
    }
}
