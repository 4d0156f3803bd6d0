// Stand-in for DevExpress.Xpf.PropertyGrid (DevExpress.Xpf.PropertyGrid.v18.2.dll): only the members this library calls.
using System.Windows;
using System.Windows.Controls;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/propertygrid", "DevExpress.Xpf.PropertyGrid")]

namespace DevExpress.Xpf.PropertyGrid {
	public class RowData {
		public object Parent { get; set; }
	}
	public class EditableDataObject {
		public object Value { get; set; }
	}
	public class CellEditor : Control {
		public FrameworkElement PropertyGrid { get; set; }
	}
}
