/*
 * Grid layout item with its own default style key and an inheritable attached GridViewStyle. A
 * style set on the item or on an ancestor passes down to descendant elements, which read it with
 * GetGridViewStyle.
 */
using System.Windows;
using DevExpress.Mvvm.UI.Native;
namespace DevExpress.DashboardWpf {
	public class GridDashboardLayoutItem : DashboardLayoutItem {
		public static readonly DependencyProperty GridViewStyleProperty;
		static GridDashboardLayoutItem() {
			DependencyPropertyRegistrator<GridDashboardLayoutItem>.New()
				.OverrideDefaultStyleKey()
				.RegisterAttached((DependencyObject d) => GetGridViewStyle(d), out GridViewStyleProperty, null, FrameworkPropertyMetadataOptions.Inherits);
		}
		/// <summary>
		/// Instance wrapper over the same attached property that GetGridViewStyle and
		/// SetGridViewStyle use on any element.
		/// </summary>
		public Style GridViewStyle {
			get { return (Style)GetValue(GridViewStyleProperty); }
			set { SetValue(GridViewStyleProperty, value); }
		}
		public static Style GetGridViewStyle(DependencyObject dObj) {
			return (Style)dObj.GetValue(GridViewStyleProperty);
		}
		public static void SetGridViewStyle(DependencyObject dObj, Style value) {
			dObj.SetValue(GridViewStyleProperty, value);
		}
		public GridDashboardLayoutItem() { }
	}
}
