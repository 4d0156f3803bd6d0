/*
 * Item view model contract: caption and whether it is shown, item kind, and layout item creation.
 */
namespace DevExpress.DashboardWpf.Internal {
	public interface IDashboardItemViewModelXpf {
		string Caption { get; }
		DashboardItemType ItemType { get; }
		bool ShowCaption { get; }
		DashboardLayoutItem CreateLayoutItem();
	}
}
