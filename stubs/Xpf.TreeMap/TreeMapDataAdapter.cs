// Stand-in for DevExpress.Xpf.TreeMap (DevExpress.Xpf.TreeMap.v18.2.dll): the control's data adapter, as the library's theme sets it.
// The stand-in keeps it; making and laying out the tiles (TreeMapItem, whose Tag is the source object) is the real control's work.
using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace DevExpress.Xpf.TreeMap {
	public abstract class TreeMapDataAdapterBase : TreeMapDependencyObject {
	}
	// Makes a tile of each object of DataSource, and of each object of its ChildrenDataMember, by the mapping of the object's type.
	public class TreeMapHierarchicalDataAdapter : TreeMapDataAdapterBase {
		public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register("DataSource", typeof(object), typeof(TreeMapHierarchicalDataAdapter));
		readonly Collection<TreeMapHierarchicalDataMapping> mappings = new Collection<TreeMapHierarchicalDataMapping>();
		public object DataSource {
			get { return GetValue(DataSourceProperty); }
			set { SetValue(DataSourceProperty, value); }
		}
		public Collection<TreeMapHierarchicalDataMapping> Mappings { get { return mappings; } }
		protected override TreeMapDependencyObject CreateObject() {
			return new TreeMapHierarchicalDataAdapter();
		}
	}
	public class TreeMapHierarchicalDataMapping {
		public Type Type { get; set; }
		public string LabelDataMember { get; set; }
		public string ValueDataMember { get; set; }
		public string ChildrenDataMember { get; set; }
	}
}
