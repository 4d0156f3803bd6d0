// Stand-in for DevExpress.Xpf.Docking (DevExpress.Xpf.Docking.v18.2.dll): only the members this library calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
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
	// Lays its items out along its orientation, sized by their ItemWidth/ItemHeight (star, pixel or auto), under its caption (Caption shown with
	// CaptionTemplate where ShowCaption); a Tabbed group shows only its selected item, under a strip of tab headers (the items' captions) that
	// scrolls (HasScroll tells whether it overflows; ComponentCommands.ScrollPageLeft/Right scroll it) and, where CanShowItemsInSelectorMenu(),
	// offers its items in a menu (ApplicationCommands.ContextMenu). The real control also docks, resizes and floats them.
	public class LayoutGroup : Control {
		public static readonly DependencyProperty ShowTabHeadersProperty = DependencyProperty.Register("ShowTabHeaders", typeof(bool), typeof(LayoutGroup), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsMeasure));
		public static readonly DependencyProperty TabbedGroupDisplayModeProperty = DependencyProperty.Register("TabbedGroupDisplayMode", typeof(TabbedGroupDisplayMode), typeof(LayoutGroup), new FrameworkPropertyMetadata(TabbedGroupDisplayMode.Default, FrameworkPropertyMetadataOptions.AffectsMeasure));
		public static readonly DependencyProperty SelectedTabIndexProperty = DependencyProperty.Register("SelectedTabIndex", typeof(int), typeof(LayoutGroup), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.AffectsMeasure, (d, e) => ((LayoutGroup)d).UpdateTabHeaders()));
		public static readonly DependencyProperty GroupBorderStyleProperty = DependencyProperty.Register("GroupBorderStyle", typeof(GroupBorderStyle), typeof(LayoutGroup), new FrameworkPropertyMetadata(GroupBorderStyle.NoBorder, FrameworkPropertyMetadataOptions.AffectsMeasure));
		public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register("Caption", typeof(object), typeof(LayoutGroup), new PropertyMetadata(null, (d, e) => ((LayoutGroup)d).Parent?.UpdateTabHeaders()));
		public static readonly DependencyProperty CaptionTemplateProperty = DependencyProperty.Register("CaptionTemplate", typeof(DataTemplate), typeof(LayoutGroup));
		public static readonly DependencyProperty ShowCaptionProperty = DependencyProperty.Register("ShowCaption", typeof(bool), typeof(LayoutGroup), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsMeasure));
		public static readonly DependencyProperty HasScrollProperty = DependencyProperty.Register("HasScroll", typeof(bool), typeof(LayoutGroup));
		public static readonly DependencyProperty ItemWidthProperty = DependencyProperty.Register("ItemWidth", typeof(GridLength), typeof(LayoutGroup), new FrameworkPropertyMetadata(new GridLength(1, GridUnitType.Star), FrameworkPropertyMetadataOptions.AffectsParentMeasure));
		public static readonly DependencyProperty ItemHeightProperty = DependencyProperty.Register("ItemHeight", typeof(GridLength), typeof(LayoutGroup), new FrameworkPropertyMetadata(new GridLength(1, GridUnitType.Star), FrameworkPropertyMetadataOptions.AffectsParentMeasure));
		readonly ObservableCollection<Control> items = new ObservableCollection<Control>();
		readonly ContentPresenter header = new ContentPresenter();
		readonly StackPanel tabHeaders = new StackPanel { Orientation = Orientation.Horizontal };
		readonly ScrollViewer tabStrip = new ScrollViewer { HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden, VerticalScrollBarVisibility = ScrollBarVisibility.Disabled };
		public LayoutGroup() {
			header.SetBinding(ContentPresenter.ContentProperty, new System.Windows.Data.Binding("Caption") { Source = this });
			header.SetBinding(ContentPresenter.ContentTemplateProperty, new System.Windows.Data.Binding("CaptionTemplate") { Source = this });
			tabStrip.Content = tabHeaders;
			tabStrip.ScrollChanged += (s, e) => SetCurrentValue(HasScrollProperty, tabStrip.ExtentWidth > tabStrip.ViewportWidth);
			AddVisualChild(header);
			AddVisualChild(tabStrip);
			items.CollectionChanged += (s, e) => {
				if(e.OldItems != null)
					foreach(Visual item in e.OldItems)
						RemoveVisualChild(item);
				if(e.NewItems != null)
					foreach(Visual item in e.NewItems)
						AddVisualChild(item);
				UpdateTabHeaders();
				InvalidateMeasure();
			};
			CommandBindings.Add(new CommandBinding(ComponentCommands.ScrollPageLeft, (s, e) => tabStrip.LineLeft(), (s, e) => e.CanExecute = HasScroll));
			CommandBindings.Add(new CommandBinding(ComponentCommands.ScrollPageRight, (s, e) => tabStrip.LineRight(), (s, e) => e.CanExecute = HasScroll));
			CommandBindings.Add(new CommandBinding(ApplicationCommands.ContextMenu, (s, e) => ShowItemsSelectorMenu(), (s, e) => e.CanExecute = CanShowItemsInSelectorMenu()));
		}
		bool IsTabbed { get { return GroupBorderStyle == GroupBorderStyle.Tabbed; } }
		bool IsHeaderVisible { get { return ShowCaption && (Parent == null || !Parent.IsTabbed); } }
		bool IsTabStripVisible { get { return IsTabbed && TabbedGroupDisplayMode == TabbedGroupDisplayMode.Default; } }
		protected override int VisualChildrenCount { get { return items.Count + 2; } }
		protected override Visual GetVisualChild(int index) {
			return index == 0 ? header : index == 1 ? (Visual)tabStrip : items[index - 2];
		}
		protected override Size MeasureOverride(Size constraint) {
			Size top = MeasureTop(constraint);
			Size rest = new Size(constraint.Width, Math.Max(0, constraint.Height - top.Height));
			Size size = new Size();
			foreach(KeyValuePair<Control, Rect> pair in GetItemRects(rest, true)) {
				pair.Key.Measure(pair.Value.IsEmpty ? new Size() : pair.Value.Size);
				if(pair.Value.IsEmpty)
					continue;
				size = Orientation == Orientation.Horizontal ? new Size(size.Width + pair.Key.DesiredSize.Width, Math.Max(size.Height, pair.Key.DesiredSize.Height)) :
					new Size(Math.Max(size.Width, pair.Key.DesiredSize.Width), size.Height + pair.Key.DesiredSize.Height);
			}
			return new Size(Math.Max(size.Width, top.Width), size.Height + top.Height);
		}
		protected override Size ArrangeOverride(Size arrangeBounds) {
			double headerHeight = header.DesiredSize.Height;
			double stripHeight = tabStrip.DesiredSize.Height;
			header.Arrange(new Rect(0, 0, arrangeBounds.Width, headerHeight));
			tabStrip.Arrange(new Rect(0, headerHeight, arrangeBounds.Width, stripHeight));
			Size rest = new Size(arrangeBounds.Width, Math.Max(0, arrangeBounds.Height - headerHeight - stripHeight));
			foreach(KeyValuePair<Control, Rect> pair in GetItemRects(rest, false))
				pair.Key.Arrange(pair.Value.IsEmpty ? new Rect() : new Rect(pair.Value.X, pair.Value.Y + headerHeight + stripHeight, pair.Value.Width, pair.Value.Height));
			return arrangeBounds;
		}
		Size MeasureTop(Size constraint) {
			header.Measure(IsHeaderVisible ? constraint : new Size());
			tabStrip.Measure(IsTabStripVisible ? constraint : new Size());
			return new Size(Math.Max(header.DesiredSize.Width, tabStrip.DesiredSize.Width), header.DesiredSize.Height + tabStrip.DesiredSize.Height);
		}
		// The rectangle of each item: the selected one fills a tabbed group (the others get none); otherwise pixel and auto lengths are
		// taken first (an auto item is measured once, in the first pass) and the rest is shared by the star weights.
		IEnumerable<KeyValuePair<Control, Rect>> GetItemRects(Size size, bool measuring) {
			if(IsTabbed) {
				foreach(Control item in items)
					yield return new KeyValuePair<Control, Rect>(item, item == SelectedItem ? new Rect(size) : Rect.Empty);
				yield break;
			}
			bool horizontal = Orientation == Orientation.Horizontal;
			double total = horizontal ? size.Width : size.Height;
			double fixedLength = 0, stars = 0;
			foreach(Control item in items) {
				GridLength length = GetLength(item);
				if(length.IsStar)
					stars += length.Value;
				else
					fixedLength += length.IsAbsolute ? length.Value : GetDesiredLength(item, size, measuring);
			}
			double starLength = stars > 0 && !double.IsInfinity(total) ? Math.Max(0, total - fixedLength) / stars : 0;
			double offset = 0;
			foreach(Control item in items) {
				GridLength length = GetLength(item);
				double itemLength = length.IsStar ? (double.IsInfinity(total) ? total : length.Value * starLength) : length.IsAbsolute ? length.Value : GetDesiredLength(item, size, false);
				yield return new KeyValuePair<Control, Rect>(item, horizontal ? new Rect(offset, 0, itemLength, size.Height) : new Rect(0, offset, size.Width, itemLength));
				if(!double.IsInfinity(itemLength))
					offset += itemLength;
			}
		}
		GridLength GetLength(Control item) {
			return (GridLength)item.GetValue(Orientation == Orientation.Horizontal ? ItemWidthProperty : ItemHeightProperty);
		}
		double GetDesiredLength(Control item, Size size, bool measuring) {
			if(measuring)
				item.Measure(size);
			return Orientation == Orientation.Horizontal ? item.DesiredSize.Width : item.DesiredSize.Height;
		}
		void UpdateTabHeaders() {
			tabHeaders.Children.Clear();
			for(int i = 0; i < items.Count; i++) {
				int index = i;
				ToggleButton tabHeader = new ToggleButton { Content = GetCaption(items[i]), IsChecked = i == SelectedTabIndex, Padding = new Thickness(6, 2, 6, 2) };
				tabHeader.Click += (s, e) => SetCurrentValue(SelectedTabIndexProperty, index);
				tabHeaders.Children.Add(tabHeader);
			}
			InvalidateMeasure();
		}
		static object GetCaption(Control item) {
			LayoutGroup group = item as LayoutGroup;
			return group != null ? group.Caption : item.Name;
		}
		void ShowItemsSelectorMenu() {
			ContextMenu menu = new ContextMenu { PlacementTarget = this };
			for(int i = 0; i < items.Count; i++) {
				int index = i;
				MenuItem menuItem = new MenuItem { Header = GetCaption(items[i]), IsChecked = i == SelectedTabIndex };
				menuItem.Click += (s, e) => SetCurrentValue(SelectedTabIndexProperty, index);
				menu.Items.Add(menuItem);
			}
			menu.IsOpen = true;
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
		public GroupBorderStyle GroupBorderStyle {
			get { return (GroupBorderStyle)GetValue(GroupBorderStyleProperty); }
			set { SetValue(GroupBorderStyleProperty, value); }
		}
		public object Caption {
			get { return GetValue(CaptionProperty); }
			set { SetValue(CaptionProperty, value); }
		}
		public DataTemplate CaptionTemplate {
			get { return (DataTemplate)GetValue(CaptionTemplateProperty); }
			set { SetValue(CaptionTemplateProperty, value); }
		}
		public bool ShowCaption {
			get { return (bool)GetValue(ShowCaptionProperty); }
			set { SetValue(ShowCaptionProperty, value); }
		}
		public bool HasScroll {
			get { return (bool)GetValue(HasScrollProperty); }
			set { SetValue(HasScrollProperty, value); }
		}
		public GridLength ItemWidth {
			get { return (GridLength)GetValue(ItemWidthProperty); }
			set { SetValue(ItemWidthProperty, value); }
		}
		public GridLength ItemHeight {
			get { return (GridLength)GetValue(ItemHeightProperty); }
			set { SetValue(ItemHeightProperty, value); }
		}
		public Orientation Orientation { get; set; }
		public bool AllowExpand { get; set; }
		public bool ArrangeAllCachedTabs { get; set; }
		// The user sets it with a click on a tab header or in the items menu.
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
			UpdateTabHeaders();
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
		public static readonly DependencyProperty ItemWidthProperty = LayoutGroup.ItemWidthProperty.AddOwner(typeof(LayoutControlItem));
		public static readonly DependencyProperty ItemHeightProperty = LayoutGroup.ItemHeightProperty.AddOwner(typeof(LayoutControlItem));
		public LayoutControlItem() {
			AllowSizing = true;
		}
		public bool AllowSizing { get; set; }
		public GridLength ItemWidth {
			get { return (GridLength)GetValue(ItemWidthProperty); }
			set { SetValue(ItemWidthProperty, value); }
		}
		public GridLength ItemHeight {
			get { return (GridLength)GetValue(ItemHeightProperty); }
			set { SetValue(ItemHeightProperty, value); }
		}
	}
}
