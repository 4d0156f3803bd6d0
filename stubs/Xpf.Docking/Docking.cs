// Stand-in for DevExpress.Xpf.Docking (DevExpress.Xpf.Docking.v18.2.dll): only the members this library calls.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/docking", "DevExpress.Xpf.Docking")]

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
	// Its layout root is its one visual child, so that the library finds the layout groups and items by name in the visual tree.
	public class DockLayoutManager : Control {
		int updateCount;
		LayoutGroup layoutRoot;
		public LayoutGroup LayoutRoot {
			get { return layoutRoot; }
			set {
				if(layoutRoot != null)
					RemoveVisualChild(layoutRoot);
				layoutRoot = value;
				if(layoutRoot != null)
					AddVisualChild(layoutRoot);
				InvalidateMeasure();
			}
		}
		protected override int VisualChildrenCount { get { return layoutRoot == null ? 0 : 1; } }
		protected override System.Windows.Media.Visual GetVisualChild(int index) {
			return layoutRoot;
		}
		protected override Size MeasureOverride(Size constraint) {
			if(layoutRoot == null)
				return new Size();
			layoutRoot.Measure(constraint);
			return layoutRoot.DesiredSize;
		}
		protected override Size ArrangeOverride(Size arrangeBounds) {
			if(layoutRoot != null)
				layoutRoot.Arrange(new Rect(arrangeBounds));
			return arrangeBounds;
		}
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
		public static readonly DependencyProperty SelectedTabIndexProperty = DependencyProperty.Register("SelectedTabIndex", typeof(int), typeof(LayoutGroup), new PropertyMetadata(0));
		readonly ObservableCollection<Control> items = new ObservableCollection<Control>();
		// Its items are its visual children, side by side along its orientation (the real control also sizes, docks and tabs them).
		public LayoutGroup() {
			items.CollectionChanged += (s, e) => {
				if(e.OldItems != null)
					foreach(Visual item in e.OldItems)
						RemoveVisualChild(item);
				if(e.NewItems != null)
					foreach(Visual item in e.NewItems)
						AddVisualChild(item);
				InvalidateMeasure();
			};
		}
		protected override int VisualChildrenCount { get { return items.Count; } }
		protected override Visual GetVisualChild(int index) {
			return items[index];
		}
		protected override Size MeasureOverride(Size constraint) {
			Size size = new Size();
			foreach(Control item in items) {
				item.Measure(GetItemSize(constraint));
				size = Orientation == Orientation.Horizontal ? new Size(size.Width + item.DesiredSize.Width, Math.Max(size.Height, item.DesiredSize.Height)) :
					new Size(Math.Max(size.Width, item.DesiredSize.Width), size.Height + item.DesiredSize.Height);
			}
			return size;
		}
		protected override Size ArrangeOverride(Size arrangeBounds) {
			Size itemSize = GetItemSize(arrangeBounds);
			for(int i = 0; i < items.Count; i++)
				items[i].Arrange(Orientation == Orientation.Horizontal ? new Rect(new Point(i * itemSize.Width, 0), itemSize) : new Rect(new Point(0, i * itemSize.Height), itemSize));
			return arrangeBounds;
		}
		Size GetItemSize(Size size) {
			int count = Math.Max(items.Count, 1);
			return Orientation == Orientation.Horizontal ? new Size(size.Width / count, size.Height) : new Size(size.Width, size.Height / count);
		}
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
		// The real control sets it when the user clicks a tab header.
		public int SelectedTabIndex {
			get { return (int)GetValue(SelectedTabIndexProperty); }
			set { SetValue(SelectedTabIndexProperty, value); }
		}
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
