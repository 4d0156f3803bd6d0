/*
 * Chooses the editor template for a parameter row in a property grid. Rows with a parent are
 * decided by the IParametersViewModel in the DataContext of the cell editor's property grid, which
 * receives this selector, with its seven template properties, and the parent's value; rows without
 * a parent get SimpleTemplate.
 */
using System.Windows.Controls;
using System.Windows;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.PropertyGrid;

namespace DevExpress.DashboardWpf.Internal {
    public class ParametersTemplateSelector : DataTemplateSelector {
        public DataTemplate ListTemplate { get; set; }
        public DataTemplate BooleanTemplate { get; set; }
        public DataTemplate SimpleTemplate { get; set; }
        public DataTemplate GuidTemplate { get; set; }
        public DataTemplate IntegerTemplate { get; set; }
        public DataTemplate FloatingTemplate { get; set; }
        public DataTemplate DateTimeTemplate { get; set; }
        public override DataTemplate SelectTemplate(object item, DependencyObject container) {
            RowData data = item as RowData;
            if(data != null && data.Parent != null) {
                // Direct casts: the container has to be a CellEditor and the row's parent an
                // EditableDataObject, or an InvalidCastException is thrown.
                IParametersViewModel viewModel = (IParametersViewModel)((FrameworkElement)((CellEditor)container).PropertyGrid).DataContext;
                return viewModel.SelectTemplate(this, ((EditableDataObject)data.Parent).Value);
            }
            else
                return SimpleTemplate;
        }
    }
}
