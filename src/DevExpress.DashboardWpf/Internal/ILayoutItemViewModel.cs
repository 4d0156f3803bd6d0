/*
 * Layout item size state: width and height, flags for whether each was set, and the owning
 * dashboard view model.
 */
namespace DevExpress.DashboardWpf.Internal {
	public interface ILayoutItemViewModel {
		bool IsItemWidthSet { get; set; }
		bool IsItemHeightSet { get; set; }
		System.Windows.GridLength ItemWidth { get; set; }
		System.Windows.GridLength ItemHeight { get; set; }
		DashboardViewModelXpf DashboardViewModel { get; }
	}
}
