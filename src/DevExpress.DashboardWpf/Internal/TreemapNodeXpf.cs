/*
 * Wraps dashboard treemap nodes for the treemap control and colours them. Each wrapper exposes its
 * node's data and builds wrappers for the children through a node generator, and the colorizer
 * reads the wrapper from an item's Tag to pick its colour.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpf.TreeMap;
using DevExpress.Xpf.Editors;
using System.Windows.Media;

namespace DevExpress.DashboardWpf.Internal {
	public class TreemapNodeXpf {
		public IEnumerable<TreemapNodeXpf> Children { get; private set; }
		public Color Color { get { return Node.Color; } }
		public ITreemapNodeGenerator Generator { get; private set; }
		public bool IsLeaf { get { return Node.IsLeaf; } }
		public bool IsRoot { get { return Node.IsRoot; } }
		public object Label { get { return Node.Label; } }
		public IDashboardTreemapNode Node { get; private set; }
		public object ToolTip { get { return Node.ToolTip; } }
		public object Value { get { return Node.Value; } }
		public TreemapNodeXpf(ITreemapNodeGenerator generator, IDashboardTreemapNode node) {
			Node = node;
			Generator = generator;
			// ToList builds the children eagerly, so the generator runs for the whole subtree when
			// the wrapper is constructed, not on each enumeration.
			Children = Node.Children.Select(x => Generator.Generate(x)).ToList();			
		}
	}
	public class DashboardTreemapColorizer : TreeMapColorizerBase {
		/// <summary>
		/// Returns a new DashboardTreemapColorizer, so instances created through the base class are
		/// of this type.
		/// </summary>
		protected override TreeMapDependencyObject CreateObject() {
			return new DashboardTreemapColorizer();
		}
		/// <summary>
		/// Leaves take their node colour and the root is transparent; inner groups, and items whose
		/// Tag is not a TreemapNodeXpf, get null, meaning no colour from this colorizer.
		/// </summary>
		public override Color? GetItemColor(TreeMapItem item, TreeMapItemGroupInfo group) {
			TreemapNodeXpf node = item.Tag as TreemapNodeXpf;
			if(node != null) {
				if (node.IsLeaf)
					return node.Color;
				if (node.IsRoot)
					return Colors.Transparent;
			}
			return null;
		}
	}
}
