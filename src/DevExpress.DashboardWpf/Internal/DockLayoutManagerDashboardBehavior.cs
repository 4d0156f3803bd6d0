/*
 * Keeps the layout tree of an attached DockLayoutManager in step with a dashboard view model, and
 * chooses a WPF style for each dashboard item. Setting DashboardViewModel to null clears the
 * manager's LayoutRoot. Attaching, setting a non-null view model, or changing any style or style
 * selector calls the view model's Invalidate and passes Update as the callback. Update builds a
 * fresh DashboardLayoutGroup by calling the view model's Layout.CreateLayout with the new root and
 * the behavior itself. SelectStyle maps an item's type to its own Style/StyleSelector pair, and
 * GetItemStyle then merges the result with the common DashboardItemStyle pair.
 */
namespace DevExpress.DashboardWpf.Internal {
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using DevExpress.Xpf.Docking;
	using DevExpress.Xpf.Core;
	using DevExpress.Mvvm.Native;
	using System.Linq;
	using DevExpress.Xpf.Core.Native;
	using DevExpress.Mvvm.UI.Native;
	using DevExpress.Mvvm.UI.Interactivity;

	/// <summary>
	/// Each dashboard item type has a pair of properties: a Style and a StyleSelector. Whenever the
	/// selector is non-null it takes over completely. If that selector returns null, the matching
	/// Style is not used as a fallback, and the result for that item type is null.
	/// </summary>
	public class DockLayoutManagerDashboardBehavior : Behavior<DockLayoutManager> {
		public static readonly DependencyProperty BoundImageItemStyleProperty;
		public static readonly DependencyProperty BoundImageItemStyleSelectorProperty;
		public static readonly DependencyProperty CardItemStyleProperty;
		public static readonly DependencyProperty CardItemStyleSelectorProperty;
		public static readonly DependencyProperty ChartItemStyleProperty;
		public static readonly DependencyProperty ChartItemStyleSelectorProperty;
		public static readonly DependencyProperty ComboBoxItemStyleProperty;
		public static readonly DependencyProperty ComboBoxItemStyleSelectorProperty;
		public static readonly DependencyProperty GaugeItemStyleProperty;
		public static readonly DependencyProperty GaugeItemStyleSelectorProperty;
		public static readonly DependencyProperty CustomItemStyleProperty;
		public static readonly DependencyProperty CustomItemStyleSelectorProperty;
		public static readonly DependencyProperty GridItemStyleProperty;
		public static readonly DependencyProperty GridItemStyleSelectorProperty;
		public static readonly DependencyProperty PivotItemStyleProperty;
		public static readonly DependencyProperty PivotItemStyleSelectorProperty;
		public static readonly DependencyProperty MapItemStyleProperty;
		public static readonly DependencyProperty MapItemStyleSelectorProperty;
		public static readonly DependencyProperty ImageItemStyleProperty;
		public static readonly DependencyProperty ImageItemStyleSelectorProperty;
		public static readonly DependencyProperty ListBoxItemStyleProperty;
		public static readonly DependencyProperty ListBoxItemStyleSelectorProperty;
		public static readonly DependencyProperty RangeItemStyleProperty;
		public static readonly DependencyProperty RangeItemStyleSelectorProperty;
		public static readonly DependencyProperty TreemapItemStyleProperty;
		public static readonly DependencyProperty TreemapItemStyleSelectorProperty;
		public static readonly DependencyProperty TextBoxItemStyleProperty;
		public static readonly DependencyProperty TextBoxItemStyleSelectorProperty;
		public static readonly DependencyProperty TreeViewItemStyleProperty;
		public static readonly DependencyProperty TreeViewItemStyleSelectorProperty;
		public static readonly DependencyProperty PieItemStyleProperty;
		public static readonly DependencyProperty PieItemStyleSelectorProperty;
		public static readonly DependencyProperty ItemGroupStyleProperty;
		public static readonly DependencyProperty ItemGroupStyleSelectorProperty;
		public static readonly DependencyProperty DashboardItemStyleProperty;
		public static readonly DependencyProperty DashboardItemStyleSelectorProperty;
		/// <summary>
		/// The view model property is private and is read and written only through the
		/// DashboardViewModel wrapper. Its change callback receives both the old and the new value,
		/// unlike the style properties.
		/// </summary>
		[IgnoreDependencyPropertiesConsistencyChecker]
		static readonly DependencyProperty DashboardViewModelProperty;
		/// <summary>
		/// Every property is registered with a null default. All style and selector properties
		/// share OnStyleOrStyleSelectorChanged, so a change to any one of them, even for an item
		/// type that is not in the layout, invalidates the whole view model.
		/// </summary>
		static DockLayoutManagerDashboardBehavior() {
			var dProp = DependencyPropertyRegistrator<DockLayoutManagerDashboardBehavior>.New()
				.Register(x => x.DashboardViewModel, out DashboardViewModelProperty, (IBaseDashboardViewModel)null, (d, oldValue, newValue) => d.OnDashboardViewModelChanged(oldValue, newValue))
				.Register(x => x.CustomItemStyle, out CustomItemStyleProperty, (Style)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.CustomItemStyleSelector, out CustomItemStyleSelectorProperty, (StyleSelector)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.GridItemStyle, out GridItemStyleProperty, (Style)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.GridItemStyleSelector, out GridItemStyleSelectorProperty, (StyleSelector)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.PivotItemStyle, out PivotItemStyleProperty, (Style)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.PivotItemStyleSelector, out PivotItemStyleSelectorProperty, (StyleSelector)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.MapItemStyle, out MapItemStyleProperty, (Style)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.MapItemStyleSelector, out MapItemStyleSelectorProperty, (StyleSelector)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.ChartItemStyle, out ChartItemStyleProperty, (Style)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.ChartItemStyleSelector, out ChartItemStyleSelectorProperty, (StyleSelector)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.ImageItemStyle, out ImageItemStyleProperty, (Style)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.ImageItemStyleSelector, out ImageItemStyleSelectorProperty, (StyleSelector)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.ComboBoxItemStyle, out ComboBoxItemStyleProperty, (Style)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.ComboBoxItemStyleSelector, out ComboBoxItemStyleSelectorProperty, (StyleSelector)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.ListBoxItemStyle, out ListBoxItemStyleProperty, (Style)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.ListBoxItemStyleSelector, out ListBoxItemStyleSelectorProperty, (StyleSelector)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.TreeViewItemStyle, out TreeViewItemStyleProperty, (Style)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.TreeViewItemStyleSelector, out TreeViewItemStyleSelectorProperty, (StyleSelector)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.CardItemStyle, out CardItemStyleProperty, (Style)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.CardItemStyleSelector, out CardItemStyleSelectorProperty, (StyleSelector)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.TextBoxItemStyle, out TextBoxItemStyleProperty, (Style)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.TextBoxItemStyleSelector, out TextBoxItemStyleSelectorProperty, (StyleSelector)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.RangeItemStyle, out RangeItemStyleProperty, (Style)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.RangeItemStyleSelector, out RangeItemStyleSelectorProperty, (StyleSelector)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.BoundImageItemStyle, out BoundImageItemStyleProperty, (Style)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.BoundImageItemStyleSelector, out BoundImageItemStyleSelectorProperty, (StyleSelector)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.TreemapItemStyle, out TreemapItemStyleProperty, (Style)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.TreemapItemStyleSelector, out TreemapItemStyleSelectorProperty, (StyleSelector)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.GaugeItemStyle, out GaugeItemStyleProperty, (Style)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.GaugeItemStyleSelector, out GaugeItemStyleSelectorProperty, (StyleSelector)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.PieItemStyle, out PieItemStyleProperty, (Style)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.PieItemStyleSelector, out PieItemStyleSelectorProperty, (StyleSelector)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.ItemGroupStyle, out ItemGroupStyleProperty, (Style)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.ItemGroupStyleSelector, out ItemGroupStyleSelectorProperty, (StyleSelector)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.DashboardItemStyle, out DashboardItemStyleProperty, (Style)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e))
				.Register(x => x.DashboardItemStyleSelector, out DashboardItemStyleSelectorProperty, (StyleSelector)null, (d, e) => d.OnStyleOrStyleSelectorChanged(e));
		}
		/// <summary>
		/// The Style and StyleSelector wrappers below only read and write their dependency
		/// properties. Any logic runs in the change callbacks registered in the static constructor.
		/// </summary>
		public Style BoundImageItemStyle {
			get { return (Style)GetValue(BoundImageItemStyleProperty); }
			set { SetValue(BoundImageItemStyleProperty, value); }
		}
		public StyleSelector BoundImageItemStyleSelector {
			get { return (StyleSelector)GetValue(BoundImageItemStyleSelectorProperty); }
			set { SetValue(BoundImageItemStyleSelectorProperty, value); }
		}
		public Style CardItemStyle {
			get { return (Style)GetValue(CardItemStyleProperty); }
			set { SetValue(CardItemStyleProperty, value); }
		}
		public StyleSelector CardItemStyleSelector {
			get { return (StyleSelector)GetValue(CardItemStyleSelectorProperty); }
			set { SetValue(CardItemStyleSelectorProperty, value); }
		}
		public Style ChartItemStyle {
			get { return (Style)GetValue(ChartItemStyleProperty); }
			set { SetValue(ChartItemStyleProperty, value); }
		}
		public StyleSelector ChartItemStyleSelector {
			get { return (StyleSelector)GetValue(ChartItemStyleSelectorProperty); }
			set { SetValue(ChartItemStyleSelectorProperty, value); }
		}
		public Style ComboBoxItemStyle {
			get { return (Style)GetValue(ComboBoxItemStyleProperty); }
			set { SetValue(ComboBoxItemStyleProperty, value); }
		}
		public StyleSelector ComboBoxItemStyleSelector {
			get { return (StyleSelector)GetValue(ComboBoxItemStyleSelectorProperty); }
			set { SetValue(ComboBoxItemStyleSelectorProperty, value); }
		}
		public Style GaugeItemStyle {
			get { return (Style)GetValue(GaugeItemStyleProperty); }
			set { SetValue(GaugeItemStyleProperty, value); }
		}
		public StyleSelector GaugeItemStyleSelector {
			get { return (StyleSelector)GetValue(GaugeItemStyleSelectorProperty); }
			set { SetValue(GaugeItemStyleSelectorProperty, value); }
		}
		public Style CustomItemStyle {
			get { return (Style)GetValue(CustomItemStyleProperty); }
			set { SetValue(CustomItemStyleProperty, value); }
		}
		public StyleSelector CustomItemStyleSelector {
			get { return (StyleSelector)GetValue(CustomItemStyleSelectorProperty); }
			set { SetValue(CustomItemStyleSelectorProperty, value); }
		}
		public Style GridItemStyle {
			get { return (Style)GetValue(GridItemStyleProperty); }
			set { SetValue(GridItemStyleProperty, value); }
		}
		public StyleSelector GridItemStyleSelector {
			get { return (StyleSelector)GetValue(GridItemStyleSelectorProperty); }
			set { SetValue(GridItemStyleSelectorProperty, value); }
		}
		public Style ImageItemStyle {
			get { return (Style)GetValue(ImageItemStyleProperty); }
			set { SetValue(ImageItemStyleProperty, value); }
		}
		public StyleSelector ImageItemStyleSelector {
			get { return (StyleSelector)GetValue(ImageItemStyleSelectorProperty); }
			set { SetValue(ImageItemStyleSelectorProperty, value); }
		}
		public Style ListBoxItemStyle {
			get { return (Style)GetValue(ListBoxItemStyleProperty); }
			set { SetValue(ListBoxItemStyleProperty, value); }
		}
		public StyleSelector ListBoxItemStyleSelector {
			get { return (StyleSelector)GetValue(ListBoxItemStyleSelectorProperty); }
			set { SetValue(ListBoxItemStyleSelectorProperty, value); }
		}
		public Style RangeItemStyle {
			get { return (Style)GetValue(RangeItemStyleProperty); }
			set { SetValue(RangeItemStyleProperty, value); }
		}
		public StyleSelector RangeItemStyleSelector {
			get { return (StyleSelector)GetValue(RangeItemStyleSelectorProperty); }
			set { SetValue(RangeItemStyleSelectorProperty, value); }
		}
		public Style TextBoxItemStyle {
			get { return (Style)GetValue(TextBoxItemStyleProperty); }
			set { SetValue(TextBoxItemStyleProperty, value); }
		}
		public StyleSelector TextBoxItemStyleSelector {
			get { return (StyleSelector)GetValue(TextBoxItemStyleSelectorProperty); }
			set { SetValue(TextBoxItemStyleSelectorProperty, value); }
		}
		public Style TreeViewItemStyle {
			get { return (Style)GetValue(TreeViewItemStyleProperty); }
			set { SetValue(TreeViewItemStyleProperty, value); }
		}
		public StyleSelector TreeViewItemStyleSelector {
			get { return (StyleSelector)GetValue(TreeViewItemStyleSelectorProperty); }
			set { SetValue(TreeViewItemStyleSelectorProperty, value); }
		}
		public Style TreemapItemStyle {
			get { return (Style)GetValue(TreemapItemStyleProperty); }
			set { SetValue(TreemapItemStyleProperty, value); }
		}
		public StyleSelector TreemapItemStyleSelector {
			get { return (StyleSelector)GetValue(TreemapItemStyleSelectorProperty); }
			set { SetValue(TreemapItemStyleSelectorProperty, value); }
		}
		public Style PivotItemStyle {
			get { return (Style)GetValue(PivotItemStyleProperty); }
			set { SetValue(PivotItemStyleProperty, value); }
		}
		public StyleSelector PivotItemStyleSelector {
			get { return (StyleSelector)GetValue(PivotItemStyleSelectorProperty); }
			set { SetValue(PivotItemStyleSelectorProperty, value); }
		}
		public Style MapItemStyle {
			get { return (Style)GetValue(MapItemStyleProperty); }
			set { SetValue(MapItemStyleProperty, value); }
		}
		public StyleSelector MapItemStyleSelector {
			get { return (StyleSelector)GetValue(MapItemStyleSelectorProperty); }
			set { SetValue(MapItemStyleSelectorProperty, value); }
		}
		public Style PieItemStyle {
			get { return (Style)GetValue(PieItemStyleProperty); }
			set { SetValue(PieItemStyleProperty, value); }
		}
		public StyleSelector PieItemStyleSelector {
			get { return (StyleSelector)GetValue(PieItemStyleSelectorProperty); }
			set { SetValue(PieItemStyleSelectorProperty, value); }
		}
		/// <summary>
		/// The group pair is the only one that GetItemStyle does not merge with DashboardItemStyle.
		/// Group items receive exactly what this pair yields.
		/// </summary>
		public Style ItemGroupStyle {
			get { return (Style)GetValue(ItemGroupStyleProperty); }
			set { SetValue(ItemGroupStyleProperty, value); }
		}
		public StyleSelector ItemGroupStyleSelector {
			get { return (StyleSelector)GetValue(ItemGroupStyleSelectorProperty); }
			set { SetValue(ItemGroupStyleSelectorProperty, value); }
		}
		/// <summary>
		/// This is the common style applied to every non-group item type. GetItemStyle layers it
		/// under each type-specific style, so setters from the type-specific style take precedence.
		/// </summary>
		public Style DashboardItemStyle {
			get { return (Style)GetValue(DashboardItemStyleProperty); }
			set { SetValue(DashboardItemStyleProperty, value); }
		}
		public StyleSelector DashboardItemStyleSelector {
			get { return (StyleSelector)GetValue(DashboardItemStyleSelectorProperty); }
			set { SetValue(DashboardItemStyleSelectorProperty, value); }
		}
		/// <summary>
		/// It can be assigned before the behavior is attached. In that case the rebuild is deferred
		/// until OnAttached, because Update returns early while AssociatedObject is null.
		/// </summary>
		public IBaseDashboardViewModel DashboardViewModel {
			get { return (IBaseDashboardViewModel)GetValue(DashboardViewModelProperty); }
			set { SetValue(DashboardViewModelProperty, value); }
		}
		/// <summary>
		/// A null view model clears the layout immediately and does not invalidate, since there is
		/// nothing to build from. Any non-null value, including a different instance, leads to a
		/// rebuild through Invalidate.
		/// </summary>
		protected virtual void OnDashboardViewModelChanged(IBaseDashboardViewModel oldValue, IBaseDashboardViewModel newValue) {
			if(newValue == null) {
				Clear();
				return;
			}
			InvalidateViewModel();
		}
		protected virtual void InvalidateViewModel() {
			// Do runs the lambda only when DashboardViewModel is non-null. The view model receives
			// Update as its callback, so the rebuild happens whenever the view model's Invalidate
			// chooses to invoke it.
			DashboardViewModel.Do(x => x.Invalidate(() => Update()));
		}
		/// <summary>
		/// Style choices are applied while the layout is built, so a style change is handled by a
		/// full rebuild of the layout rather than by restyling the existing items.
		/// </summary>
		protected virtual void OnStyleOrStyleSelectorChanged(DependencyPropertyChangedEventArgs e) {
			InvalidateViewModel();
		}
		/// <summary>
		/// Has the signature of StyleSelector.SelectStyle and, being internal protected, is
		/// reachable by other code in the same assembly. Objects that are not
		/// IDashboardItemViewModelXpf and item types without a case here yield null. For example, a
		/// ScatterChart item falls through to the Chart case and uses the chart pair.
		/// </summary>
		internal protected Style SelectStyle(object item, DependencyObject container) {
			IDashboardItemViewModelXpf viewModel = item as IDashboardItemViewModelXpf;
			if (viewModel == null) return null;
			switch (viewModel.ItemType) {
				case DashboardItemType.BoundImage:
					return GetItemStyle(BoundImageItemStyleSelector, BoundImageItemStyle, item, container);
				case DashboardItemType.Combobox:
					return GetItemStyle(ComboBoxItemStyleSelector, ComboBoxItemStyle, item, container);
				case DashboardItemType.ListBox:
					return GetItemStyle(ListBoxItemStyleSelector, ListBoxItemStyle, item, container);
				case DashboardItemType.Custom:
					return GetItemStyle(CustomItemStyleSelector, CustomItemStyle, item, container);
				case DashboardItemType.Grid:
					return GetItemStyle(GridItemStyleSelector, GridItemStyle, item, container);
				case DashboardItemType.ScatterChart:
				case DashboardItemType.Chart:
					return GetItemStyle(ChartItemStyleSelector, ChartItemStyle, item, container);
				case DashboardItemType.Image:
					return GetItemStyle(ImageItemStyleSelector, ImageItemStyle, item, container);
				case DashboardItemType.TreeView:
					return GetItemStyle(TreeViewItemStyleSelector, TreeViewItemStyle, item, container);
				case DashboardItemType.Card:
					return GetItemStyle(CardItemStyleSelector, CardItemStyle, item, container);
				case DashboardItemType.Text:
					return GetItemStyle(TextBoxItemStyleSelector, TextBoxItemStyle, item, container);
				case DashboardItemType.RangeFilter:
					return GetItemStyle(RangeItemStyleSelector, RangeItemStyle, item, container);
				case DashboardItemType.Gauge:
					return GetItemStyle(GaugeItemStyleSelector, GaugeItemStyle, item, container);
				case DashboardItemType.Treemap:
					return GetItemStyle(TreemapItemStyleSelector, TreemapItemStyle, item, container);
				case DashboardItemType.Pivot:
					return GetItemStyle(PivotItemStyleSelector, PivotItemStyle, item, container);
				case DashboardItemType.Map:
					return GetItemStyle(MapItemStyleSelector, MapItemStyle, item, container);
				case DashboardItemType.Pie:
					return GetItemStyle(PieItemStyleSelector, PieItemStyle, item, container);
				// Here Return calls the group selector when it is non-null and otherwise falls
				// back to ItemGroupStyle. Unlike the other cases, DashboardItemStyle is never
				// consulted.
				case DashboardItemType.Group:
					return ItemGroupStyleSelector.Return(x => x.SelectStyle(item, container), () => ItemGroupStyle);
				default:
					return null;
			}
		}
		/// <summary>
		/// Resolves two styles in the same selector-first way: one from the item type's pair and
		/// one from the common pair. Only when both are non-null does it build a merged style.
		/// </summary>
		Style GetItemStyle(StyleSelector styleSelector, Style itemStyle, object item, DependencyObject container) {
			Style itemTypeStyle = styleSelector.Return(x => x.SelectStyle(item, container), () => itemStyle);
			Style commonStyle = DashboardItemStyleSelector.Return(x => x.SelectStyle(item, container), () => DashboardItemStyle);
			// Worked example: the type style sets Background, and the common style sets Background
			// and Foreground. The result is a new style based on the type style, with the common
			// Foreground setter added. The type style's Background wins because the common
			// Background is skipped.
			if(commonStyle != null && itemTypeStyle != null) {
				// Setters are keyed by the dependency property's Name only, not by owner type, so
				// two different properties with the same name count as a clash. Only the type
				// style's own setters are collected; setters inherited through its BasedOn chain
				// are not in this lookup.
				var lookup = itemTypeStyle.Setters.Cast<Setter>().ToLookup(x => x.Property.Name);
				// A new derived style is created instead of adding setters to the resolved one.
				// That resolved style may be shared and may already be sealed by use, and a sealed
				// WPF style cannot be changed. Its TargetType is copied, and BasedOn keeps all of
				// its setters and triggers in effect.
				itemTypeStyle = new Style(itemTypeStyle.TargetType, itemTypeStyle);
				// Only setters are carried over from the common style; its triggers and resources
				// are not merged. The Setter instances themselves are added to the new style
				// rather than recreated.
				commonStyle.Setters.Cast<Setter>().Where(x => !lookup.Contains(x.Property.Name)).ForEach(x => itemTypeStyle.Setters.Add(x));
				return itemTypeStyle;
			}
			// When at most one of the two styles is non-null, that one is returned unchanged. When
			// both are null, the result is null and the item keeps its default look.
			return commonStyle ?? itemTypeStyle;
		}
		/// <summary>
		/// Detaches the whole tree by clearing LayoutRoot. This does nothing while no
		/// DockLayoutManager is attached.
		/// </summary>
		void Clear() {
			AssociatedObject.Do(x => x.LayoutRoot = null);
		}
		/// <summary>
		/// The check is repeated here because the callback may run after the behavior is detached
		/// or after the view model has been set to null.
		/// </summary>
		void Update() {
			if (AssociatedObject == null || DashboardViewModel == null)
				return;
			// BeginUpdate and EndUpdate bracket the replacement of the layout tree. EndUpdate sits
			// in finally so that an exception from CreateLayout cannot leave the manager stuck in
			// update mode.
			AssociatedObject.BeginUpdate();
			try {
				// A new root is built on every call instead of reusing the old one. Assigning it
				// to LayoutRoot drops the previous tree in a single step.
				var root = new DashboardLayoutGroup { Margin = new Thickness(0) };
				// The behavior passes itself as the second argument, which gives the layout
				// builder access to this instance, including SelectStyle.
				DashboardViewModel.Layout.CreateLayout(root, this);
				AssociatedObject.LayoutRoot = root;
			}
			finally {
				AssociatedObject.EndUpdate();
			}
		}
		/// <summary>
		/// The base call runs first so that AssociatedObject is set before the invalidation, which
		/// lets Update actually build. This covers a view model or styles that were assigned before
		/// the behavior was attached.
		/// </summary>
		protected override void OnAttached() {
			base.OnAttached();
			InvalidateViewModel();
		}
	}
}
