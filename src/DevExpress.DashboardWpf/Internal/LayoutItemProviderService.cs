/*
 * Gives a view model the size and the element of the control it is attached to, read from the
 * associated element on each access.
 */
using System.Windows;
using DevExpress.Mvvm.UI;

namespace DevExpress.DashboardWpf.Internal {
	public class LayoutItemProviderService : ViewServiceBase, ILayoutItemProviderService {
		public double ActualWidth { get { return AssociatedObject.ActualWidth; } }
		public double ActualHeight { get { return AssociatedObject.ActualHeight; } }
		public FrameworkElement FrameworkElement { get { return AssociatedObject; } }
	}
}
