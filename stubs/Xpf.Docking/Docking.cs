// Stand-in for DevExpress.Xpf.Docking (DevExpress.Xpf.Docking.v18.2.dll): only the members this library calls.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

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
		// The stand-in keeps the state its groups hold (orientation, selected tab), by group name.
		public void SaveLayoutToStream(Stream stream) {
			new XDocument(new XElement("Layout", LayoutRoot == null ? null : SaveGroup(LayoutRoot))).Save(stream);
		}
		public void RestoreLayoutFromStream(Stream stream) {
			XElement root = XDocument.Load(stream).Root.Element("Group");
			if(root != null && LayoutRoot != null)
				RestoreGroup(LayoutRoot, root);
		}
		static XElement SaveGroup(LayoutGroup group) {
			return new XElement("Group", new XAttribute("Name", group.Name), new XAttribute("Orientation", group.Orientation), new XAttribute("SelectedTabIndex", group.SelectedTabIndex),
				group.Items.OfType<LayoutGroup>().Select(SaveGroup));
		}
		static void RestoreGroup(LayoutGroup group, XElement element) {
			group.Orientation = (Orientation)Enum.Parse(typeof(Orientation), (string)element.Attribute("Orientation"));
			group.SelectedTabIndex = (int)element.Attribute("SelectedTabIndex");
			foreach(LayoutGroup child in group.Items.OfType<LayoutGroup>()) {
				XElement childElement = element.Elements("Group").FirstOrDefault(x => (string)x.Attribute("Name") == child.Name);
				if(childElement != null)
					RestoreGroup(child, childElement);
			}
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
