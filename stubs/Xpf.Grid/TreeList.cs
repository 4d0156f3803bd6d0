// Stand-in for DevExpress.Xpf.Grid (DevExpress.Xpf.Grid.v18.2.dll): the tree list control and its view, only the members that
// the library's theme sets. They keep their values: building the nodes from the key and parent fields and drawing them are the
// real control's work. The view is the control's logical child, so that it inherits the control's DataContext and inherited
// properties (TreeViewDashboardLayoutItem.TreeListViewStyle).
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid {
	public class TreeListControl : Control {
		public static readonly DependencyProperty ViewProperty = DependencyProperty.Register("View", typeof(TreeListView), typeof(TreeListControl), new PropertyMetadata(null, (d, e) => ((TreeListControl)d).OnViewChanged((TreeListView)e.OldValue, (TreeListView)e.NewValue)));
		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(object), typeof(TreeListControl));
		public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), typeof(TreeListControl));
		public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.Register("SelectedItems", typeof(IList), typeof(TreeListControl));
		public static readonly DependencyProperty SelectionModeProperty = DependencyProperty.Register("SelectionMode", typeof(MultiSelectMode), typeof(TreeListControl), new PropertyMetadata(MultiSelectMode.None));
		readonly ObservableCollection<TreeListColumn> columns = new ObservableCollection<TreeListColumn>();
		public TreeListView View {
			get { return (TreeListView)GetValue(ViewProperty); }
			set { SetValue(ViewProperty, value); }
		}
		public object ItemsSource {
			get { return GetValue(ItemsSourceProperty); }
			set { SetValue(ItemsSourceProperty, value); }
		}
		public object SelectedItem {
			get { return GetValue(SelectedItemProperty); }
			set { SetValue(SelectedItemProperty, value); }
		}
		/// <summary>
		/// SelectedItem and SelectedItems are independent in this stub: setting one never changes
		/// the other, while the real control keeps both in step with the rows the user selects.
		/// </summary>
		public IList SelectedItems {
			get { return (IList)GetValue(SelectedItemsProperty); }
			set { SetValue(SelectedItemsProperty, value); }
		}
		public MultiSelectMode SelectionMode {
			get { return (MultiSelectMode)GetValue(SelectionModeProperty); }
			set { SetValue(SelectionModeProperty, value); }
		}
		/// <summary>
		/// Columns added here are only held and none reads its FieldName, unlike the real control,
		/// which shows a column of cells for each entry.
		/// </summary>
		public ObservableCollection<TreeListColumn> Columns { get { return columns; } }
		protected override IEnumerator LogicalChildren {
			get { return (View != null ? new object[] { View } : new object[0]).GetEnumerator(); }
		}
		void OnViewChanged(TreeListView oldView, TreeListView newView) {
			if(oldView != null)
				RemoveLogicalChild(oldView);
			if(newView != null)
				AddLogicalChild(newView);
		}
	}
	public class TreeListView : Control {
		public static readonly DependencyProperty KeyFieldNameProperty = DependencyProperty.Register("KeyFieldName", typeof(string), typeof(TreeListView));
		public static readonly DependencyProperty ParentFieldNameProperty = DependencyProperty.Register("ParentFieldName", typeof(string), typeof(TreeListView));
		public string KeyFieldName {
			get { return (string)GetValue(KeyFieldNameProperty); }
			set { SetValue(KeyFieldNameProperty, value); }
		}
		public string ParentFieldName {
			get { return (string)GetValue(ParentFieldNameProperty); }
			set { SetValue(ParentFieldNameProperty, value); }
		}
	}
	public class TreeListColumn : FrameworkContentElement {
		public string FieldName { get; set; }
	}
}
