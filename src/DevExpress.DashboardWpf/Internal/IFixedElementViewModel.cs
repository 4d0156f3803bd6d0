/*
 * Declares an empty interface that tags a view model without adding members.
 */
namespace DevExpress.DashboardWpf.Internal {
	public interface IFixedElementViewModel {
	}
}
