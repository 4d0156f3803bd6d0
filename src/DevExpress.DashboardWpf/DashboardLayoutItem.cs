/*
 * Base layout cell for dashboard items; the per-type subclasses here derive from it and add only a
 * style key and view-specific Style properties. It registers an inheritable attached ViewStyle
 * plus context-menu and caption customization templates, and builds a
 * DashboardPopupMenuContextTemplate around itself. When Content is a
 * BaseDashboardItemViewModelXpf, it forwards mouse enter, leave and wheel to that item's dashboard
 * view model. Right-button presses are marked handled, and context-menu opening goes to the
 * context template.
 */
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.DashboardWpf.Internal;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Docking;
namespace DevExpress.DashboardWpf {
	public class DashboardLayoutItem : LayoutControlItem, IContextMenuTemplateProvider {
		/// <summary>
		/// Built once in the constructor; it sees this item only through
		/// IContextMenuTemplateProvider.
		/// </summary>
		readonly DashboardPopupMenuContextTemplate contextTemplate;
		#region Dependency Properties
		public static readonly DependencyProperty ContextMenuTemplateProperty;
		public static readonly DependencyProperty ViewStyleProperty;
		public static readonly DependencyProperty CaptionCustomizationsTemplateProperty;
		/// <summary>
		/// ViewStyle is attached and inherited, so a style set here or on an ancestor reaches
		/// elements inside the item's content; the two templates are ordinary properties of the
		/// item.
		/// </summary>
		static DashboardLayoutItem() {
			DependencyPropertyRegistrator<DashboardLayoutItem>.New()
				.OverrideDefaultStyleKey()
				.RegisterAttached((DependencyObject d) => GetViewStyle(d), out ViewStyleProperty, null, FrameworkPropertyMetadataOptions.Inherits)
				.Register(d => d.ContextMenuTemplate, out ContextMenuTemplateProperty)
				.Register(d => d.CaptionCustomizationsTemplate, out CaptionCustomizationsTemplateProperty);
		}
		public DataTemplate CaptionCustomizationsTemplate {
			get { return (DataTemplate) GetValue(CaptionCustomizationsTemplateProperty); }
			set { SetValue(CaptionCustomizationsTemplateProperty, value); }
		}
		public DataTemplate ContextMenuTemplate {
			get { return (DataTemplate) GetValue(ContextMenuTemplateProperty); }
			set { SetValue(ContextMenuTemplateProperty, value); }
		}
		/// <summary>
		/// Instance access to the attached ViewStyle; it holds the same value as
		/// GetViewStyle(this).
		/// </summary>
		public Style ViewStyle {
			get { return (Style) GetValue(ViewStyleProperty); }
			set { SetValue(ViewStyleProperty, value); }
		}
		#endregion
		DataTemplate IContextMenuTemplateProvider.ContextMenuTemplate {
			get { return ContextMenuTemplate; }
		}
		System.Windows.Threading.Dispatcher IContextMenuTemplateProvider.Dispatcher {
			get { return Dispatcher; }
		}
		/// <summary>
		/// The item itself is the element the context menu is placed against.
		/// </summary>
		UIElement IContextMenuTemplateProvider.PlacementTarget {
			get { return this; }
		}
		public DashboardLayoutItem() {
		    contextTemplate = new DashboardPopupMenuContextTemplate(this);
		}
		public static Style GetViewStyle(DependencyObject obj) {
			return (Style)obj.GetValue(ViewStyleProperty);
		}
		public static void SetViewStyle(DependencyObject obj, Style value) {
			obj.SetValue(ViewStyleProperty, value);
		}
		protected override void OnPreviewMouseRightButtonDown(MouseButtonEventArgs e) {
			base.OnPreviewMouseRightButtonDown(e);
			// Marked handled after the base call, so the press goes no further along its route.
			e.Handled = true;
		}
		protected override void OnContextMenuOpening(ContextMenuEventArgs e) {
			base.OnContextMenuOpening(e);
			// Unlike DashboardLayoutGroup, there is no Parent check: every item passes the event
			// to the context template.
			contextTemplate.OnContextMenuOpening(e);
		}
		/// <summary>
		/// The cast gives null when Content is not a dashboard item view model. Otherwise the
		/// item's own view model goes to its DashboardViewModel, so listeners know which item the
		/// pointer entered.
		/// </summary>
		protected override void OnMouseEnter(MouseEventArgs e) {
			base.OnMouseEnter(e);
			(Content as BaseDashboardItemViewModelXpf).Do(x => x.DashboardViewModel.RaiseItemMouseEnter(x));
		}
		/// <summary>
		/// Pairs with OnMouseEnter and reports the same view model when the pointer leaves.
		/// </summary>
		protected override void OnMouseLeave(MouseEventArgs e) {
			base.OnMouseLeave(e);
			(Content as BaseDashboardItemViewModelXpf).Do(x => x.DashboardViewModel.RaiseItemMouseLeave(x));
		}
		/// <summary>
		/// Reports only which item was scrolled; the wheel event arguments are not passed on.
		/// </summary>
		protected override void OnMouseWheel(MouseWheelEventArgs e) {
			base.OnMouseWheel(e);
			(Content as BaseDashboardItemViewModelXpf).Do(x => x.DashboardViewModel.RaiseItemMouseWheel(x));
		}
	}
}
