/*
 * Tree view layout item with its own default style key and an inheritable attached
 * TreeListViewStyle. A style set on the item or on an ancestor flows down to descendant elements,
 * which read it with GetTreeListViewStyle.
 */
using System.Windows;
using DevExpress.Mvvm.UI.Native;
namespace DevExpress.DashboardWpf {
	public class TreeViewDashboardLayoutItem : DashboardLayoutItem {
		public static readonly DependencyProperty TreeListViewStyleProperty;
		static TreeViewDashboardLayoutItem() {
			DependencyPropertyRegistrator<TreeViewDashboardLayoutItem>.New()
				.OverrideDefaultStyleKey()
				.RegisterAttached((DependencyObject d) => GetTreeListViewStyle(d), out TreeListViewStyleProperty, null, FrameworkPropertyMetadataOptions.Inherits);
		}
		/// <summary>
		/// Instance wrapper over the attached property; it holds the same value as
		/// GetTreeListViewStyle(this).
		/// </summary>
		public Style TreeListViewStyle {
			get { return (Style)GetValue(TreeListViewStyleProperty); }
			set { SetValue(TreeListViewStyleProperty, value); }
		}
		public static Style GetTreeListViewStyle(DependencyObject dObj) {
			return (Style)dObj.GetValue(TreeListViewStyleProperty);
		}
		public static void SetTreeListViewStyle(DependencyObject dObj, Style value) {
			dObj.SetValue(TreeListViewStyleProperty, value);
		}
		public TreeViewDashboardLayoutItem() { }
	}
}
