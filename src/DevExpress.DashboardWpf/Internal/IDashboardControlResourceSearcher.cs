/*
 * Looks up a dashboard control theme resource by key.
 */
using DevExpress.Xpf.Dashboard.Themes;
namespace DevExpress.DashboardWpf.Internal {
	public interface IDashboardControlResourceSearcher {
		object FindResource(DashboardControlThemeKeys key);
	}
}
