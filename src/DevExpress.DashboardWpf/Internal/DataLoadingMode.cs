/*
 * Chooses how dashboard data is loaded: default, asynchronous or synchronous.
 */
namespace DevExpress.DashboardWpf.Internal {
	public enum DataLoadingMode { Default, Async, Sync }
}
