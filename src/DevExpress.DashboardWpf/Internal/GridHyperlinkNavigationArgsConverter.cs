using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;

namespace DevExpress.DashboardWpf.Internal {
    // A grid hyperlink's request to navigate, with the list index of the row of the hyperlink's cell: GridItemViewModelXpf.NavigateCommand
    // passes both to OnNavigate, which sets the URL of that row.
    public class GridHyperlinkNavigationEventArgs : ItemEventArgsBase<HyperlinkEditRequestNavigationEventArgs> {
        public GridHyperlinkNavigationEventArgs(object sender, HyperlinkEditRequestNavigationEventArgs originalEvent, int rowIndex)
            : base(sender, originalEvent) {
            RowIndex = rowIndex;
        }
        public int RowIndex { get; private set; }
    }
    public class GridHyperlinkNavigationArgsConverter : EventArgsConverterBase<HyperlinkEditRequestNavigationEventArgs> {
        /// <summary>
        /// Expects sender to be a HyperlinkEdit whose DataContext is an EditGridCellData.
        /// </summary>
        protected override object Convert(object sender, HyperlinkEditRequestNavigationEventArgs args) {
            EditGridCellData cell = (EditGridCellData)((HyperlinkEdit)sender).DataContext;
            GridControl grid = cell.View.DataControl;
            // The row handle is converted to a list index because dataSource is indexed by list
            // position, which does not follow the grid's sorting or filtering.
            return new GridHyperlinkNavigationEventArgs(sender, args, grid.GetListIndexByRowHandle(cell.RowData.RowHandle.Value));
        }
    }
}
