// Stand-in for DevExpress.Xpf.PivotGrid (DevExpress.Xpf.PivotGrid.v18.2.dll): only the members this library calls.
using DevExpress.Mvvm.UI;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/pivotgrid", "DevExpress.Xpf.PivotGrid")]

namespace DevExpress.Xpf.PivotGrid {
	public enum FieldArea {
		RowArea, ColumnArea, FilterArea, DataArea
	}
	// What the pivot grid's hit test finds under the mouse: a data cell (with the data field of its value) or a field value.
	public class CellInfo {
		public PivotGridField DataField { get; set; }
	}
	public class FieldValueInfo {
	}
	public class EventArgsToCellInfoConverter : IEventArgsConverter {
		// The real converter hit-tests the rendered pivot grid; the stand-in renders no cells.
		public object Convert(object sender, object args) {
			return null;
		}
	}
	public class EventArgsToFieldValueInfoConverter : IEventArgsConverter {
		// The real converter hit-tests the rendered pivot grid; the stand-in renders no field values.
		public object Convert(object sender, object args) {
			return null;
		}
	}
}
