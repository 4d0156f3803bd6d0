/*
 * Shared enums and a treemap node interface that dashboard item views use to choose chart series
 * kinds, item kinds and gauge layouts, and to read treemap data.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace DevExpress.DashboardWpf.Internal {
	public enum ChartSeriesType { Bar, StackedBar, FullStackedBar, Point, Line, StackedLine, FullStackedLine, StepLine, Spline, Area, StackedArea, FullStackedArea, StepArea, SplineArea, StackedSplineArea, FullStackedSplineArea, SideBySideRangeBar, RangeArea, Weighted, HighLowClose, CandleStick, Stock, Pie, Donut }
	public enum DashboardItemType { Grid, ScatterChart, Group, TabContainer, TreeView, ListBox, Combobox, Map, Treemap, BoundImage, Image, Pivot, Card, Gauge, Pie, RangeFilter, Chart, Text, Custom }
	/// <summary>
	/// A read-only node: IsLeaf and IsRoot decide which colour rule the treemap colorizer applies,
	/// and Children gives the subtree to wrap.
	/// </summary>
	public interface IDashboardTreemapNode {
		string Label { get; }
		IEnumerable<IDashboardTreemapNode> Children { get; }
		Color Color { get; }
		bool IsLeaf { get;}
		bool IsRoot { get; }
		object Value { get; }
		object ToolTip { get; }
	}
	/// <summary>
	/// Members take their numeric values by position, so inserting or reordering members changes
	/// the numbers of every member after them.
	/// </summary>
	public enum GaugeViewType { CircularFull, CircularHalf, CircularQuarterRight, CircularQuarterLeft, CircularThreeFourth, LinearHorizontal, LinearVertical, CircularHalfRotate, CircularThreeFouth, Default, LinearHorizontalBullet, LinearVerticalBullet }
}
