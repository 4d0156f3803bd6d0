/*
 * Gives the bound image layout item a default style key of its own, so a theme style keyed on this
 * type applies.
 */
using DevExpress.Mvvm.UI.Native;
namespace DevExpress.DashboardWpf {
	public class BoundImageDashboardLayoutItem : DashboardLayoutItem {
		static BoundImageDashboardLayoutItem() {
			DependencyPropertyRegistrator<BoundImageDashboardLayoutItem>.New()
				.OverrideDefaultStyleKey();
		}
		public BoundImageDashboardLayoutItem() { }
	}
}
