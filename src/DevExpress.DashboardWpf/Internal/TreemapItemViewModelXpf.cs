/*
 * Builds a treemap from multidimensional data and maps its mouse events back to the data. After
 * each load, one root node per measure holds the tree of the first target axis's points, with
 * values only on leaves; hit-testing turns a mouse position into the node behind the tile. A click
 * selects every leaf under the clicked node, and a mouse-down with ClickCount 2 acts as a double
 * click.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.Xpf.TreeMap;

namespace DevExpress.DashboardWpf.Internal {
	public class TreemapItemViewModelXpf : BaseDashboardItemViewModelXpf, ITreemapNodeGenerator {
		public TreemapItemViewModelXpf(object parent, string itemName) : base(parent, itemName) { }
		public override DashboardItemType ItemType { get { return DashboardItemType.Treemap; } }
		public IList<TreemapNodeXpf> Nodes { get; private set; }
		public override DashboardLayoutItem CreateLayoutItem() {
			return new TreemapDashboardLayoutItem();
		}
		public override IList<string> GetPdfProperties() {
			return PdfPropertiesContainer.ExportToPdfTreemapOptions;
		}
		protected override InteractivityControllerBase CreateInteractivityController(DataDashboardItem dataDashboardItem) {
			return new TreemapInteractivityController(TargetAxis, this, dataDashboardItem);
		}
		public TreemapNodeXpf Generate(IDashboardTreemapNode node) {
			return new TreemapNodeXpf(this, node);
		}
		protected override void OnDataLoaded(DashboardItemDataInfo result) {
			base.OnDataLoaded(result);
			MultiDimensionalData data = result.MDData;
			// With no data or no target axis there is no argument root, so each measure's root is
			// a single leaf holding the value of the unsliced data.
			AxisPoint argumentRoot = data != null && TargetAxis.Length > 0 ? data.GetAxisRoot(TargetAxis[0]) : null;
			Nodes = data == null ? new List<TreemapNodeXpf>() : data.Measures.Select(measure => Generate(new TreemapNode(data, measure, argumentRoot, true))).ToList();
			RaisePropertyChanged("Nodes");
		}
		public void OnMouseUp(ItemMouseEventArgs args) {
			TreemapNode node = GetNode(args);
			MouseButtonEventArgs e = args.OriginalEvent as MouseButtonEventArgs;
			if(node != null && e != null && CheckMouseButtonEventArgs(e)) {
				// E.g. clicking a parent with three child tiles passes three tuples; a root leaf
				// has no axis point, so clicking it selects nothing.
				List<AxisPointTuple> tuples = node.Leaves.Where(leaf => leaf.AxisPoint != null).Select(leaf => new AxisPointTuple(leaf.AxisPoint)).ToList();
				if(tuples.Count > 0)
					ProcessMouseClick(tuples);
			}
			// The mouse-up notice is raised even when no node, or no button event, was found.
			RaiseMouseUp(() => GetDataPointInfo(node));
		}
		public void OnMouseDown(ItemMouseEventArgs args) {
			TreemapNode node = GetNode(args);
			RaiseMouseDown(() => GetDataPointInfo(node));
			MouseButtonEventArgs e = args.OriginalEvent as MouseButtonEventArgs;
			// The double click is handled after the plain mouse-down notice, and its notice is
			// raised even without a node.
			if(e != null && e.ClickCount == 2) {
				if(node != null && node.AxisPoint != null)
					ProcessMouseDoubleClick(e, new AxisPointTuple(node.AxisPoint));
				RaiseMouseDoubleClick(() => GetDataPointInfo(node));
			}
		}
		public void OnMouseMove(ItemMouseEventArgs args) {
			TreemapNode node = GetNode(args);
			RaiseMouseMove(() => GetDataPointInfo(node));
		}
		TreemapNode GetNode(ItemMouseEventArgs args) {
			TreeMapControl treeMap = args.Sender as TreeMapControl;
			// The hit item's Tag must be a TreemapNodeXpf wrapping one of this class's TreemapNode
			// objects; otherwise the result is null.
			TreeMapItem item = treeMap != null ? treeMap.CalcHitInfo(args.OriginalEvent.GetPosition(treeMap)).Item : null;
			TreemapNodeXpf node = item != null ? item.Tag as TreemapNodeXpf : null;
			return node != null ? node.Node as TreemapNode : null;
		}
		DataPointInfo GetDataPointInfo(TreemapNode node) {
			if(node == null)
				return null;
			DataPointInfo info = new DataPointInfo();
			if(node.AxisPoint != null)
				info.DimensionValues.Add(node.AxisPoint.AxisName, GetDataPointPath(node.AxisPoint));
			info.Measures.Add(node.Measure.ID);
			return info;
		}

		class TreemapNode : IDashboardTreemapNode {
			readonly List<TreemapNode> children;
			public TreemapNode(MultiDimensionalData data, MeasureDescriptor measure, AxisPoint axisPoint, bool isRoot) {
				Measure = measure;
				IsRoot = isRoot;
				// A root keeps no axis point and takes the measure's name as label; other nodes
				// take the point's display text. Children are built eagerly and recursively for
				// the whole subtree.
				AxisPoint = isRoot ? null : axisPoint;
				Label = isRoot ? measure.Name : axisPoint.DisplayText;
				IEnumerable<AxisPoint> childPoints = axisPoint != null ? axisPoint.ChildItems : Enumerable.Empty<AxisPoint>();
				children = childPoints.Select(point => new TreemapNode(data, measure, point, false)).ToList();
				if(IsLeaf) {
					// A root leaf reads the unsliced data, any other leaf the slice for its point;
					// e.g. label East with display text 12 gives the tooltip "East: 12".
					MeasureValue value = (isRoot ? data : data.GetSlice(axisPoint)).GetValue(measure);
					Value = value.Value;
					ToolTip = Label + ": " + value.DisplayText;
				}
				else
					ToolTip = Label;
			}
			public MeasureDescriptor Measure { get; private set; }
			public AxisPoint AxisPoint { get; private set; }
			public string Label { get; private set; }
			public IEnumerable<IDashboardTreemapNode> Children { get { return children; } }
			// The tile's palette colour is computed by the engine, and the code has no treemap data controller that gives one.
			public Color Color { get { return default(Color); } }
			public bool IsLeaf { get { return children.Count == 0; } }
			public bool IsRoot { get; private set; }
			public object Value { get; private set; }
			public object ToolTip { get; private set; }
			public IEnumerable<TreemapNode> Leaves { get { return IsLeaf ? new[] { this } : children.SelectMany(child => child.Leaves); } }
		}
	}
}
