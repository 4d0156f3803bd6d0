/*
 * Text box layout item whose only change is overriding its default style key, so a style keyed on
 * this type applies.
 */
using DevExpress.Mvvm.UI.Native;
namespace DevExpress.DashboardWpf {
	public class TextBoxDashboardLayoutItem : DashboardLayoutItem {
		static TextBoxDashboardLayoutItem() {
			DependencyPropertyRegistrator<TextBoxDashboardLayoutItem>.New()
				.OverrideDefaultStyleKey();
		}
		public TextBoxDashboardLayoutItem() { }
	}
}
