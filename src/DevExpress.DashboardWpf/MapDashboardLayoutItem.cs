/*
 * Map layout item whose only change is overriding its default style key, so a style keyed on this
 * type applies.
 */
using DevExpress.Mvvm.UI.Native;
namespace DevExpress.DashboardWpf {
	public class MapDashboardLayoutItem : DashboardLayoutItem {
		static MapDashboardLayoutItem() {
			DependencyPropertyRegistrator<MapDashboardLayoutItem>.New()
				.OverrideDefaultStyleKey();
		}
		public MapDashboardLayoutItem() { }
	}
}
