/*
 * Looks up a map item theme resource by key.
 */
using DevExpress.Xpf.Dashboard.Themes;
namespace DevExpress.DashboardWpf.Internal {
	public interface IMapResourceSearcher {
		object FindResource(MapItemThemeKeys key);
	}
}
