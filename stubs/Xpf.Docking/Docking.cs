// Stand-in for DevExpress.Xpf.Docking (DevExpress.Xpf.Docking.v18.2.dll): only the members this library calls.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Docking {
	public enum GroupBorderStyle {
		NoBorder,
		GroupBox,
		Tabbed
	}
	public enum TabbedGroupDisplayMode {
		Default,
		ContentOnly
	}
	public class DockLayoutManager : Control {
		int updateCount;
		public LayoutGroup LayoutRoot { get; set; }
		public void BeginUpdate() {
			updateCount++;
		}
		public void EndUpdate() {
			if(--updateCount == 0)
				InvalidateMeasure();
		}
		public Control GetItem(string name) {
			return LayoutRoot == null ? null : LayoutRoot.FindItem(name);
		}
	}
	public class LayoutGroup : Control {
		public static readonly DependencyProperty ShowTabHeadersProperty = DependencyProperty.Register("ShowTabHeaders", typeof(bool), typeof(LayoutGroup), new PropertyMetadata(true));
		public static readonly DependencyProperty TabbedGroupDisplayModeProperty = DependencyProperty.Register("TabbedGroupDisplayMode", typeof(TabbedGroupDisplayMode), typeof(LayoutGroup), new PropertyMetadata(TabbedGroupDisplayMode.Default));
		readonly ObservableCollection<Control> items = new ObservableCollection<Control>();
		public new LayoutGroup Parent { get; private set; }
		public ObservableCollection<Control> Items { get { return items; } }
		public bool ShowTabHeaders {
			get { return (bool)GetValue(ShowTabHeadersProperty); }
			set { SetValue(ShowTabHeadersProperty, value); }
		}
		public TabbedGroupDisplayMode TabbedGroupDisplayMode {
			get { return (TabbedGroupDisplayMode)GetValue(TabbedGroupDisplayModeProperty); }
			set { SetValue(TabbedGroupDisplayModeProperty, value); }
		}
		public GroupBorderStyle GroupBorderStyle { get; set; }
		public Orientation Orientation { get; set; }
		public bool AllowExpand { get; set; }
		public bool ArrangeAllCachedTabs { get; set; }
		public int SelectedTabIndex { get; set; }
		public Control SelectedItem { get { return SelectedTabIndex >= 0 && SelectedTabIndex < items.Count ? items[SelectedTabIndex] : null; } }
		public void Add(Control item) {
			items.Add(item);
			LayoutGroup group = item as LayoutGroup;
			if(group != null)
				group.Parent = this;
		}
		protected virtual bool CanShowItemsInSelectorMenu() {
			return false;
		}
		internal Control FindItem(string name) {
			if(Name == name)
				return this;
			foreach(Control item in items) {
				LayoutGroup group = item as LayoutGroup;
				Control result = group != null ? group.FindItem(name) : (item.Name == name ? item : null);
				if(result != null)
					return result;
			}
			return null;
		}
	}
	public class LayoutControlItem : ContentControl {
		public LayoutControlItem() {
			AllowSizing = true;
		}
		public bool AllowSizing { get; set; }
	}
}
