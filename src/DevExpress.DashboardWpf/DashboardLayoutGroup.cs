/*
 * Container in the dashboard layout that adds a context-menu template and a caption customization
 * template, and keeps its tab state in step with the dashboard view model. The static constructor
 * hooks change callbacks onto the inherited ShowTabHeaders and SelectedTabIndex properties.
 * Toggling headers switches the tabbed display mode, and switching tabs reports the group and page
 * names to the view model found in DataContext. Right-button presses are marked handled, and
 * context-menu opening goes to a DashboardPopupMenuContextTemplate built once around this group as
 * its IContextMenuTemplateProvider.
 */
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.DashboardWpf.Internal;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Utils;
namespace DevExpress.DashboardWpf {
	public class DashboardLayoutGroup : LayoutGroup, IContextMenuTemplateProvider {
		/// <summary>
		/// Created in the constructor with this group as provider, so it reads ContextMenuTemplate,
		/// Dispatcher and PlacementTarget through the explicit interface members below.
		/// </summary>
		readonly DashboardPopupMenuContextTemplate contextTemplate;
		#region Dependency Properties
		public static readonly DependencyProperty ContextMenuTemplateProperty;
		public static readonly DependencyProperty CaptionCustomizationsTemplateProperty;
		/// <summary>
		/// OverrideMetadata attaches callbacks to properties defined by the base LayoutGroup, so
		/// changing them runs OnShowTabHeadersChanged or OnSelectedTabIndexChanged on this
		/// instance.
		/// </summary>
		static DashboardLayoutGroup() {
			DependencyPropertyRegistrator<DashboardLayoutGroup>.New()
				.OverrideDefaultStyleKey()
				.OverrideMetadata(ShowTabHeadersProperty, (DashboardLayoutGroup d) => { d.OnShowTabHeadersChanged(); })
				.OverrideMetadata(SelectedTabIndexProperty, (DashboardLayoutGroup d) => { d.OnSelectedTabIndexChanged(); })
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
		#endregion
		/// <summary>
		/// Hides the base member with an internal, read-only view of the same value.
		/// </summary>
		internal TabbedGroupDisplayMode TabbedGroupDisplayMode { get { return base.TabbedGroupDisplayMode; } }
		DataTemplate IContextMenuTemplateProvider.ContextMenuTemplate { get { return ContextMenuTemplate; } }
		System.Windows.Threading.Dispatcher IContextMenuTemplateProvider.Dispatcher { get { return Dispatcher; } }
		UIElement IContextMenuTemplateProvider.PlacementTarget { get { return this; } }
		public DashboardLayoutGroup() {
			contextTemplate = new DashboardPopupMenuContextTemplate(this);
			ArrangeAllCachedTabs = true;
		}
		/// <summary>
		/// Items are listed in the selector menu only when the group is drawn as tabs; any other
		/// border style gives false.
		/// </summary>
		protected override bool CanShowItemsInSelectorMenu() {
			return GroupBorderStyle == GroupBorderStyle.Tabbed;
		}
		protected override void OnPreviewMouseRightButtonDown(MouseButtonEventArgs e) {
			base.OnPreviewMouseRightButtonDown(e);
			// Marked handled after the base call, so the right-button press stops here instead of
			// going on along its route.
			e.Handled = true;
		}
		protected override void OnContextMenuOpening(ContextMenuEventArgs e) {
			base.OnContextMenuOpening(e);
			// A group with no Parent skips the dashboard menu; DashboardLayoutItem makes no such
			// check.
			if(Parent != null)
				contextTemplate.OnContextMenuOpening(e);
		}
		void OnSelectedTabIndexChanged() {
			TabContainerViewModelXpf viewModel = DataContext as TabContainerViewModelXpf;
			// Nothing is reported unless DataContext is a tab container view model and a page is
			// selected. The group's Name and the page's Name identify the page to the dashboard
			// view model.
			if(viewModel != null && SelectedItem != null)
				viewModel.DashboardViewModel.SetSelectedTabPage(Name, SelectedItem.Name, true);
		}
		void OnShowTabHeadersChanged() {
			// SetCurrentValue changes the effective value without replacing a binding or local
			// value. Example: ShowTabHeaders false gives ContentOnly, which hides the headers.
			SetCurrentValue(TabbedGroupDisplayModeProperty, ShowTabHeaders ? TabbedGroupDisplayMode.Default : TabbedGroupDisplayMode.ContentOnly);
		}
	}
}
