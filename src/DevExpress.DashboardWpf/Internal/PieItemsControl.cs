/*
 * ItemsControl that wraps each item in a PieItemContainer unless the item already is one, so
 * styles and templates can target that container type.
 */
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.DashboardWpf.Internal {
	public class PieItemsControl : ItemsControl {
		protected override DependencyObject GetContainerForItemOverride() {
			return new PieItemContainer();
		}
		protected override bool IsItemItsOwnContainerOverride(object item) {
			return item is PieItemContainer;
		}
	}
	public class PieItemContainer : ContentControl { }
}
