/*
 * Event-argument types that carry dashboard, item, connection and data-source details to the
 * dashboard control's event handlers. Properties with public setters (InitialState,
 * CalculateAllTotals, ConnectionParameters, Handled, Cancel, EnableHighlighting, EnableSelection)
 * let a handler pass a choice back to the code that raised the event. The other properties are
 * fixed by the constructor. DashboardItemMouseActionWpfEventArgs extends the plain mouse arguments
 * with the item's data and the data point under the pointer.
 */
using System;
using System.Collections.Generic;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.DataAccess.ConnectionParameters;
using DevExpress.DataAccess.Excel;
using DevExpress.DashboardWpf.Internal;

namespace DevExpress.DashboardWpf {
	public class DashboardLoadedEventArgs : EventArgs {
		public Dashboard Dashboard { get; set; }
	}
	public class SetInitialDashboardStateWpfEventArgs : EventArgs {
		public SetInitialDashboardStateWpfEventArgs(Dashboard dashboard) {
			Dashboard = dashboard;
		}
		public Dashboard Dashboard { get; private set; }
		/// <summary>
		/// Left null by the constructor; a handler assigns it to supply a starting state for the
		/// dashboard.
		/// </summary>
		public DashboardState InitialState { get; set; }
	}
	public class ConfigureItemDataCalculationEventArgs : EventArgs {
		public ConfigureItemDataCalculationEventArgs(string dashboardItemName) {
			DashboardItemName = dashboardItemName;
		}
		public string DashboardItemName { get; private set; }
		/// <summary>
		/// Defaults to false; a handler sets it for the item named in DashboardItemName.
		/// </summary>
		public bool CalculateAllTotals { get; set; }
	}
	public class ConnectionErrorWpfEventArgs : EventArgs {
		public ConnectionErrorWpfEventArgs(string dataSourceName, string connectionName, DataConnectionParametersBase connectionParameters, Exception exception) {
			DataSourceName = dataSourceName;
			ConnectionName = connectionName;
			ConnectionParameters = connectionParameters;
			Exception = exception;
		}
		public string DataSourceName { get; private set; }
		public string ConnectionName { get; private set; }
		/// <summary>
		/// Unlike the other values here, this one has a public setter, so a handler can replace the
		/// connection parameters.
		/// </summary>
		public DataConnectionParametersBase ConnectionParameters { get; set; }
		public Exception Exception { get; private set; }
		/// <summary>
		/// Both flags start false and are only read back by whatever raised the event.
		/// </summary>
		public bool Handled { get; set; }
		public bool Cancel { get; set; }
	}
	public class ExcelDataSourceBeforeFillEventArgs : EventArgs {
		public ExcelDataSourceBeforeFillEventArgs(string dataSourceComponentName, string dataSourceName, BeforeFillEventArgs fillArgs) {
			DataSourceComponentName = dataSourceComponentName;
			DataSourceName = dataSourceName;
			FillArgs = fillArgs;
		}
		public string DataSourceComponentName { get; private set; }
		public string DataSourceName { get; private set; }
		/// <summary>
		/// Wraps the Excel fill arguments unchanged, alongside the two names that identify the data
		/// source.
		/// </summary>
		public BeforeFillEventArgs FillArgs { get; private set; }
	}
	public class DashboardItemMouseWpfEventArgs : EventArgs {
		public DashboardItemMouseWpfEventArgs(string dashboardItemName) {
			DashboardItemName = dashboardItemName;
		}
		public string DashboardItemName { get; private set; }
	}
	public class DashboardItemMouseActionWpfEventArgs : DashboardItemMouseWpfEventArgs {
		/// <summary>
		/// The item name goes to the base mouse arguments, and this class adds only the data and
		/// the data point.
		/// </summary>
		public DashboardItemMouseActionWpfEventArgs(string dashboardItemName, MultiDimensionalData data, DataPointInfo dataPoint) : base(dashboardItemName) {
			Data = data;
			DataPoint = dataPoint;
		}
		public MultiDimensionalData Data { get; private set; }
		public DataPointInfo DataPoint { get; private set; }
	}
	public class DashboardItemSelectionChangedWpfEventArgs : EventArgs {
		public DashboardItemSelectionChangedWpfEventArgs(string dashboardItemName, IList<AxisPointTuple> currentSelection) {
			DashboardItemName = dashboardItemName;
			CurrentSelection = currentSelection;
		}
		public string DashboardItemName { get; private set; }
		/// <summary>
		/// Holds the list reference passed to the constructor, not a copy.
		/// </summary>
		public IList<AxisPointTuple> CurrentSelection { get; private set; }
	}
	public class DashboardItemVisualInteractivityWpfEventArgs : EventArgs {
		public DashboardItemVisualInteractivityWpfEventArgs(string dashboardItemName, bool enableHighlighting, bool enableSelection) {
			DashboardItemName = dashboardItemName;
			EnableHighlighting = enableHighlighting;
			EnableSelection = enableSelection;
		}
		public string DashboardItemName { get; private set; }
		/// <summary>
		/// Starts from the value given to the constructor, and a handler may overwrite it or
		/// EnableSelection.
		/// </summary>
		public bool EnableHighlighting { get; set; }
		public bool EnableSelection { get; set; }
	}
}
