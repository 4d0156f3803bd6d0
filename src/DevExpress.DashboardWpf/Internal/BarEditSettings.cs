/*
 * Grid editor settings that keep a reference to the column view model they were created for.
 */
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.DashboardWpf.Internal {
	public class BarEditSettings : BaseEditSettings {
		public BarEditSettings(IGridColumnViewModel columnViewModel) {
			ColumnViewModel = columnViewModel;
		}
		public IGridColumnViewModel ColumnViewModel { get; private set; }
	}
}
