/*
 * Looks up a localized string by its identifier.
 */
namespace DevExpress.DashboardWpf.Internal {
	public interface IDashboardLocalizer {
		string GetString(string id);
	}
}
