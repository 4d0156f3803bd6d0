using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DevExpress.Mvvm.UI.Interactivity;

namespace DevExpress.DashboardWpf.Internal {
	// The control's default template, which the product's theme (XAML, not in these sources) gives: the title on top, the
	// dashboard's layout manager below and, over it, the layout manager of the maximized item, shown only while one is maximized.
	static class DashboardControlTemplate {
		const string LayoutManagerName = "DashboardLayoutManager";
		const string FullscreenLayoutManagerName = "FullscreenDashboardLayoutManager";
		public static ControlTemplate Create() {
			FrameworkElementFactory title = new FrameworkElementFactory(typeof(DashboardTitlePresenter));
			title.SetValue(DockPanel.DockProperty, Dock.Top);
			title.SetValue(Control.TemplateProperty, CreateTitleTemplate());
			title.SetBinding(FrameworkElement.StyleProperty, GetBinding(DashboardControlBase.TitleStyleProperty));
			title.SetBinding(DashboardTitlePresenter.DashboardViewModelProperty, GetBinding(DashboardControlBase.DashboardViewModelProperty));
			FrameworkElementFactory fullscreenLayoutManager = CreateLayoutManager(FullscreenLayoutManagerName);
			fullscreenLayoutManager.SetBinding(UIElement.VisibilityProperty, GetBinding(DashboardControlBase.ActualMaximizedDashboardItemVisibilityProperty));
			FrameworkElementFactory layoutManagers = new FrameworkElementFactory(typeof(Grid));
			layoutManagers.AppendChild(CreateLayoutManager(LayoutManagerName));
			layoutManagers.AppendChild(fullscreenLayoutManager);
			FrameworkElementFactory root = new FrameworkElementFactory(typeof(DockPanel));
			root.AppendChild(title);
			root.AppendChild(layoutManagers);
			return new ControlTemplate(typeof(DashboardControl)) { VisualTree = root };
		}
		static ControlTemplate CreateTitleTemplate() {
			FrameworkElementFactory content = new FrameworkElementFactory(typeof(ContentPresenter));
			content.SetBinding(ContentPresenter.ContentProperty, GetTitleBinding("TitleContent"));
			content.SetBinding(ContentPresenter.ContentTemplateProperty, GetTitleBinding("TitleContentTemplate"));
			content.SetBinding(ContentPresenter.ContentTemplateSelectorProperty, GetTitleBinding("TitleContentTemplateSelector"));
			content.SetBinding(FrameworkElement.HorizontalAlignmentProperty, GetTitleBinding("TitleAlignment"));
			content.SetBinding(UIElement.VisibilityProperty, GetTitleBinding("Visibility"));
			return new ControlTemplate(typeof(DashboardTitlePresenter)) { VisualTree = content };
		}
		static FrameworkElementFactory CreateLayoutManager(string name) {
			FrameworkElementFactory layoutManager = new FrameworkElementFactory(typeof(DashboardLayoutManager), name);
			layoutManager.AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(OnLayoutManagerLoaded));
			return layoutManager;
		}
		static Binding GetBinding(DependencyProperty property) {
			return new Binding() { Path = new PropertyPath(property), RelativeSource = RelativeSource.TemplatedParent };
		}
		static Binding GetTitleBinding(string property) {
			return new Binding("ActualContent." + property) { RelativeSource = RelativeSource.TemplatedParent };
		}
		// The behaviour builds the layout of the control's dashboard view model (or of its fullscreen one) with the control's item styles.
		static void OnLayoutManagerLoaded(object sender, RoutedEventArgs e) {
			DashboardLayoutManager layoutManager = (DashboardLayoutManager)sender;
			DashboardControl control = layoutManager.TemplatedParent as DashboardControl;
			BehaviorCollection behaviors = Interaction.GetBehaviors(layoutManager);
			if(control == null || behaviors.OfType<DockLayoutManagerDashboardBehavior>().Any())
				return;
			DockLayoutManagerDashboardBehavior behavior = new DockLayoutManagerDashboardBehavior();
			behaviors.Add(behavior);
			foreach(DependencyProperty property in typeof(DockLayoutManagerDashboardBehavior).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Select(x => x.GetValue(null)).OfType<DependencyProperty>()) {
				PropertyPath path = property.Name != "DashboardViewModel" ? new PropertyPath(property.Name) :
					new PropertyPath(layoutManager.Name == FullscreenLayoutManagerName ? DashboardControl.FullscreenDashboardViewModelProperty : DashboardControlBase.DashboardViewModelProperty);
				BindingOperations.SetBinding(behavior, property, new Binding() { Source = control, Path = path });
			}
		}
	}
}
