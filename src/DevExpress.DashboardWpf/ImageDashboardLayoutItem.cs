/*
 * Image layout item whose only change is overriding its default style key, so a style keyed on
 * this type applies.
 */
using DevExpress.Mvvm.UI.Native;
namespace DevExpress.DashboardWpf {
	public class ImageDashboardLayoutItem : DashboardLayoutItem {
		static ImageDashboardLayoutItem() {
			DependencyPropertyRegistrator<ImageDashboardLayoutItem>.New()
				.OverrideDefaultStyleKey();
		}
		public ImageDashboardLayoutItem() { }
	}
}
