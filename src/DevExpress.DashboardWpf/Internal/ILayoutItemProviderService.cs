/*
 * Service exposing a layout item's FrameworkElement and its actual width and height.
 */
using System.Windows;

namespace DevExpress.DashboardWpf.Internal {
	public interface ILayoutItemProviderService {
		double ActualWidth { get; }
		double ActualHeight { get; }
		FrameworkElement FrameworkElement { get; }
	}
}
