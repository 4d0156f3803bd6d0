/*
 * Backs a text box dashboard item: each data load copies the text of the underlying text box view
 * model into its own settable Text property.
 */
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using DevExpress.DashboardCommon.ViewModel;
namespace DevExpress.DashboardWpf.Internal {
	public class TextBoxItemViewModelXpf : BaseDashboardItemViewModelXpf {
		public override DashboardItemType ItemType { get { return DashboardItemType.Text; } }
		public virtual string Text { get; set; }
		/// <summary>
		/// ItemViewModel must be a TextBoxDashboardItemViewModel whenever data loads, or this cast
		/// throws.
		/// </summary>
		TextBoxDashboardItemViewModel ViewModel { get { return (TextBoxDashboardItemViewModel)ItemViewModel; } }
		public TextBoxItemViewModelXpf(object parent, string itemName)
			: base(parent, itemName) {
		}
		public override DashboardLayoutItem CreateLayoutItem() {
			return new TextBoxDashboardLayoutItem();
		}
		protected override void OnDataLoaded(DashboardItemDataInfo result) {
			base.OnDataLoaded(result);
			Text = ViewModel.Text;
		}
	}
}
