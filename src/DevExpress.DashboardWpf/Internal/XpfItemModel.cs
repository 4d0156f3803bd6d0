/*
 * Holds a name, a DashboardItem and a DashboardItemViewModel together; the constructor sets all
 * three, and nothing else in the class changes them afterwards.
 */
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.ViewModel;
namespace DevExpress.DashboardWpf.Internal {
	public class XpfItemModel {
		public string Name { get; private set; }
		public DashboardItem DashboardItem { get; private set; }
		public DashboardItemViewModel ViewModel { get; private set; }
		public XpfItemModel(string name, DashboardItem dashboardItem, DashboardItemViewModel viewModel) {
			Name = name;
			DashboardItem = dashboardItem;
			ViewModel = viewModel;
		}
	}
}
