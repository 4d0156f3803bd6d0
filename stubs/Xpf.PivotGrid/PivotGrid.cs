// Stand-in for DevExpress.Xpf.PivotGrid (DevExpress.Xpf.PivotGrid.v18.2.dll): only the members this library calls.
namespace DevExpress.Xpf.PivotGrid {
	public enum FieldArea {
	}
	public class CellInfo {
	}
	public class FieldValueInfo {
	}
}
