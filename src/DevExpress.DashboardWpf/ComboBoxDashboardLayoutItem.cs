/*
 * Combo box layout item whose only change is overriding its default style key, so a style keyed on
 * this type applies.
 */
using DevExpress.Mvvm.UI.Native;
namespace DevExpress.DashboardWpf {
	public class ComboBoxDashboardLayoutItem : DashboardLayoutItem {
		static ComboBoxDashboardLayoutItem() {
			DependencyPropertyRegistrator<ComboBoxDashboardLayoutItem>.New()
				.OverrideDefaultStyleKey();
		}
		public ComboBoxDashboardLayoutItem() { }
	}
}
