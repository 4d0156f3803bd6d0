/*
 * Passes any pivot event to a command as its sender and original arguments wrapped in
 * ItemEventArgsBase.
 */
using System;
using DevExpress.Mvvm.UI;

namespace DevExpress.DashboardWpf.Internal {
    public class PivotMouseEventArgsConverter : EventArgsConverterBase<EventArgs> {
        protected override object Convert(object sender, EventArgs args) {
            return new ItemEventArgsBase<EventArgs>(sender, args);
        }
    }
}
