/*
 * Wraps one axis point as an entry of a filter element: its value and text come from the point,
 * and a point with no parent is the "all" entry, whose selection is empty. Two entries are equal
 * when their points are equal, so lists can find an entry by its point.
 */
using System.Collections.Generic;
using DevExpress.DashboardCommon.ViewerData;
namespace DevExpress.DashboardWpf.Internal {
	public class FilterElementData {
		public AxisPoint AxisPoint { get; private set; }
		public object Value { get { return AxisPoint.UniqueValue; } }
		public string Text { get { return AxisPoint.DisplayText; } }
		public bool IsAllValue { get { return AxisPoint.Parent == null; } }
		public FilterElementData(AxisPoint axisPoint) {
			AxisPoint = axisPoint;
		}
		public IEnumerable<AxisPointTuple> GetSelection() {
			if(IsAllValue)
				return new AxisPointTuple[0];
			return new[] { new AxisPointTuple(AxisPoint) };
		}
		public override bool Equals(object obj) {
			FilterElementData data = obj as FilterElementData;
			return data != null && Equals(AxisPoint, data.AxisPoint);
		}
		public override int GetHashCode() {
			return AxisPoint == null ? 0 : AxisPoint.GetHashCode();
		}
		public override string ToString() {
			return Text;
		}
	}
}
