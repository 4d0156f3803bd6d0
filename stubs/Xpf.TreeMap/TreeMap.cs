// Stand-in for DevExpress.Xpf.TreeMap (DevExpress.Xpf.TreeMap.v18.2.dll): only the members this library calls.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/treemap", "DevExpress.Xpf.TreeMap")]

namespace DevExpress.Xpf.TreeMap {
	public abstract class TreeMapDependencyObject : Freezable {
		protected override Freezable CreateInstanceCore() {
			return CreateObject();
		}
		protected abstract TreeMapDependencyObject CreateObject();
	}
	public abstract class TreeMapColorizerBase : TreeMapDependencyObject {
		public abstract Color? GetItemColor(TreeMapItem item, TreeMapItemGroupInfo group);
	}
	public class TreeMapItem {
		public object Tag { get; set; }
	}
	public class TreeMapItemGroupInfo {
	}
	/// <summary>
	/// The real control builds its items from DataAdapter and asks Colorizer for each item's color,
	/// while this stub only holds both values and calls neither.
	/// </summary>
	public class TreeMapControl : Control {
		public static readonly DependencyProperty DataAdapterProperty = DependencyProperty.Register("DataAdapter", typeof(TreeMapDataAdapterBase), typeof(TreeMapControl));
		public static readonly DependencyProperty ColorizerProperty = DependencyProperty.Register("Colorizer", typeof(TreeMapColorizerBase), typeof(TreeMapControl));
		public TreeMapDataAdapterBase DataAdapter {
			get { return (TreeMapDataAdapterBase)GetValue(DataAdapterProperty); }
			set { SetValue(DataAdapterProperty, value); }
		}
		public TreeMapColorizerBase Colorizer {
			get { return (TreeMapColorizerBase)GetValue(ColorizerProperty); }
			set { SetValue(ColorizerProperty, value); }
		}
		// The real control hit-tests its rendered items; the stand-in renders none.
		public TreeMapHitInfo CalcHitInfo(Point point) {
			return new TreeMapHitInfo();
		}
	}
	public class TreeMapHitInfo {
		public bool InItem { get { return Item != null; } }
		public TreeMapItem Item { get; internal set; }
	}
}
