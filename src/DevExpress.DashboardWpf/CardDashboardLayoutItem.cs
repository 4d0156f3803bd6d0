/*
 * Card layout item whose only change is overriding its default style key, so a style keyed on this
 * type is used.
 */
using DevExpress.Mvvm.UI.Native;
namespace DevExpress.DashboardWpf {
	public class CardDashboardLayoutItem : DashboardLayoutItem {
		static CardDashboardLayoutItem() {
			DependencyPropertyRegistrator<CardDashboardLayoutItem>.New()
				.OverrideDefaultStyleKey();
		}
		public CardDashboardLayoutItem() { }
	}
}
