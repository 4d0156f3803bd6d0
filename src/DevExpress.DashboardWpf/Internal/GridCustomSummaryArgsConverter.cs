/*
 * Passes a grid custom-summary event to a command as its sender and original arguments wrapped in
 * ItemEventArgsBase.
 */
using DevExpress.Data;
using DevExpress.Mvvm.UI;

namespace DevExpress.DashboardWpf.Internal {
    public class GridCustomSummaryArgsConverter : EventArgsConverterBase<CustomSummaryEventArgs> {
        protected override object Convert(object sender, CustomSummaryEventArgs args) {
            return new ItemEventArgsBase<CustomSummaryEventArgs>(sender, args);
        }
    }
}
