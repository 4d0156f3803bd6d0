/*
 * Delegate types for the dashboard control's events. There is one delegate for each event-argument
 * class, and each takes the sender and that typed argument object.
 */
namespace DevExpress.DashboardWpf {
	/// <summary>
	/// Handlers of this type can set CalculateAllTotals on the arguments they receive.
	/// </summary>
	public delegate void ConfigureItemDataCalculationEventHandler(object sender, ConfigureItemDataCalculationEventArgs e);
	/// <summary>
	/// Handlers of this type may replace ConnectionParameters or set Handled and Cancel.
	/// </summary>
	public delegate void ConnectionErrorWpfEventHandler(object sender, ConnectionErrorWpfEventArgs e);
	public delegate void DashboardItemMouseActionWpfEventHandler(object sender, DashboardItemMouseActionWpfEventArgs e);
	public delegate void DashboardItemMouseWpfEventHandler(object sender, DashboardItemMouseWpfEventArgs e);
	public delegate void DashboardItemSelectionChangedWpfEventHandler(object sender, DashboardItemSelectionChangedWpfEventArgs e);
	public delegate void DashboardItemVisualInteractivityWpfEventHandler(object sender, DashboardItemVisualInteractivityWpfEventArgs e);
	public delegate void DashboardLoadedEventHandler(object sender, DashboardLoadedEventArgs e);
	public delegate void ExcelDataSourceBeforeFillEventHandler(object sender, ExcelDataSourceBeforeFillEventArgs e);
	public delegate void SetInitialDashboardStateWpfEventHandler(object sender, SetInitialDashboardStateWpfEventArgs e);
}
