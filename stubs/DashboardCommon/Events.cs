// Stand-in for DevExpress.DashboardCommon (DevExpress.Dashboard.v18.2.Core.dll): only the members this library calls.
using System;
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.DataAccess;
using DevExpress.DataAccess.ConnectionParameters;
using DevExpress.DashboardCommon.Server;

namespace DevExpress.DashboardCommon {
	public delegate void BeforeExportDocumentEventHandler(object sender, BeforeExportDocumentEventArgs e);
	public delegate void CustomExportEventHandler(object sender, CustomExportEventArgs e);
	public delegate void CustomPaletteEventHandler(object sender, CustomPaletteEventArgs e);
	public delegate void CustomizeExportDocumentEventHandler(object sender, CustomizeExportDocumentEventArgs e);
	public delegate void DataLoadingErrorEventHandler(object sender, DataLoadingErrorEventArgs e);
	public delegate void DrillActionEventHandler(object sender, DrillActionEventArgs e);
	public delegate void MasterFilterClearedEventHandler(object sender, MasterFilterClearedEventArgs e);
	public delegate void MasterFilterSetEventHandler(object sender, MasterFilterSetEventArgs e);
	public delegate void SelectedTabPageChangedEventHandler(object sender, SelectedTabPageChangedEventArgs e);
	public delegate void ValidateDashboardCustomSqlQueryEventHandler(object sender, ValidateDashboardCustomSqlQueryEventArgs e);
	public delegate void DataLoadingEventHandler(object sender, DataLoadingEventArgs e);
	public delegate void CustomParametersEventHandler(object sender, CustomParametersEventArgs e);
	public delegate void DashboardConfigureDataConnectionEventHandler(object sender, DashboardConfigureDataConnectionEventArgs e);
	public delegate void DashboardCustomAssemblyLoadingEventHandler(object sender, DashboardCustomAssemblyLoadingEventArgs e);
	public delegate void DashboardCustomFilterExpressionEventHandler(object sender, DashboardCustomFilterExpressionEventArgs e);
	public delegate void DashboardConnectionErrorEventHandler(object sender, DashboardConnectionErrorEventArgs e);
	public delegate void CustomFilterExpressionEventHandler(object sender, CustomFilterExpressionEventArgs e);

	public class DashboardItemEventArgs : EventArgs {
		public DashboardItemEventArgs(string dashboardItemName) {
			DashboardItemName = dashboardItemName;
		}
		public string DashboardItemName { get; private set; }
	}
	public class DrillActionEventArgs : DashboardItemEventArgs {
		public DrillActionEventArgs(string dashboardItemName, IList<object> values) : base(dashboardItemName) {
			Values = values;
		}
		public IList<object> Values { get; private set; }
	}
	public class MasterFilterClearedEventArgs : DashboardItemEventArgs {
		public MasterFilterClearedEventArgs(string dashboardItemName) : base(dashboardItemName) { }
	}
	public class MasterFilterSetEventArgs : DashboardItemEventArgs {
		public MasterFilterSetEventArgs(string dashboardItemName, IList<object[]> values, RangeFilterSelection selectedRange) : base(dashboardItemName) {
			Values = values;
			SelectedRange = selectedRange;
		}
		public IList<object[]> Values { get; private set; }
		public RangeFilterSelection SelectedRange { get; private set; }
		public bool IsRangeFilter { get { return SelectedRange != null; } }
	}
	public class SelectedTabPageChangedEventArgs : EventArgs {
		public SelectedTabPageChangedEventArgs(string tabContainerName, string previousPageName, string pageName) {
			TabContainerName = tabContainerName;
			PreviousPageName = previousPageName;
			PageName = pageName;
		}
		public string TabContainerName { get; private set; }
		public string PreviousPageName { get; private set; }
		public string PageName { get; private set; }
	}
	public class ExportDocumentEventArgs : EventArgs {
		public ExportDocumentEventArgs(string itemComponentName, DashboardExportFormat exportFormat) {
			ItemComponentName = itemComponentName;
			ExportFormat = exportFormat;
		}
		public string ItemComponentName { get; private set; }
		public DashboardExportFormat ExportFormat { get; private set; }
	}
	public class BeforeExportDocumentEventArgs : ExportDocumentEventArgs {
		public BeforeExportDocumentEventArgs(string itemComponentName, DashboardExportFormat exportFormat) : base(itemComponentName, exportFormat) { }
	}
	public class CustomExportEventArgs : ExportDocumentEventArgs {
		public CustomExportEventArgs(string itemComponentName, DashboardExportFormat exportFormat) : base(itemComponentName, exportFormat) { }
	}
	public class CustomizeExportDocumentEventArgs : ExportDocumentEventArgs {
		public CustomizeExportDocumentEventArgs(string itemComponentName, DashboardExportFormat exportFormat, System.IO.Stream stream) : base(itemComponentName, exportFormat) {
			Stream = stream;
		}
		public System.IO.Stream Stream { get; private set; }
	}
	public class CustomPaletteEventArgs : EventArgs {
		readonly List<System.Drawing.Color> palette = new List<System.Drawing.Color>();
		public IList<System.Drawing.Color> Palette { get { return palette; } }
	}
	public class DataLoadingErrorEventArgs : EventArgs {
		public DataLoadingErrorEventArgs(string dataSourceName, Exception exception) {
			DataSourceName = dataSourceName;
			Exception = exception;
		}
		public string DataSourceName { get; private set; }
		public Exception Exception { get; private set; }
		public bool Handled { get; set; }
	}
	public class ValidateDashboardCustomSqlQueryEventArgs : EventArgs {
		public ValidateDashboardCustomSqlQueryEventArgs(string dataSourceName, string sql) {
			DataSourceName = dataSourceName;
			Sql = sql;
			Valid = true;
		}
		public string DataSourceName { get; private set; }
		public string Sql { get; private set; }
		public bool Valid { get; set; }
		public string ExceptionMessage { get; set; }
	}
	public class DataSourceEventArgs : EventArgs {
		public DataSourceEventArgs(string dataSourceComponentName, string dataSourceName) {
			DataSourceComponentName = dataSourceComponentName;
			DataSourceName = dataSourceName;
		}
		public string DataSourceComponentName { get; private set; }
		public string DataSourceName { get; private set; }
	}
	public class DataLoadingEventArgs : DataSourceEventArgs {
		public DataLoadingEventArgs(string dataSourceComponentName, string dataSourceName, IEnumerable<IParameter> parameters) : base(dataSourceComponentName, dataSourceName) {
			Parameters = parameters;
		}
		public IEnumerable<IParameter> Parameters { get; private set; }
		public object Data { get; set; }
	}
	public class CustomFilterExpressionEventArgs : DataSourceEventArgs {
		public CustomFilterExpressionEventArgs(string dataSourceComponentName, string dataSourceName, string queryName) : base(dataSourceComponentName, dataSourceName) {
			QueryName = queryName;
		}
		public string QueryName { get; private set; }
		public string TableName { get { return QueryName; } }
		public CriteriaOperator FilterExpression { get; set; }
	}
	public class DashboardCustomFilterExpressionEventArgs : EventArgs {
		public DashboardCustomFilterExpressionEventArgs(IDashboardDataSource dataSource, string tableName) {
			DataSource = dataSource;
			TableName = tableName;
		}
		public IDashboardDataSource DataSource { get; private set; }
		public string TableName { get; private set; }
		public CriteriaOperator FilterExpression { get; set; }
	}
	public class DashboardCustomAssemblyLoadingEventArgs : DataSourceEventArgs {
		public DashboardCustomAssemblyLoadingEventArgs(string dataSourceName, string dataSourceComponentName, string contextName, string assemblyPath, bool allowLoading) : base(dataSourceComponentName, dataSourceName) {
			ContextName = contextName;
			AssemblyPath = assemblyPath;
			AllowLoading = allowLoading;
		}
		public string ContextName { get; private set; }
		public string AssemblyPath { get; private set; }
		public bool AllowLoading { get; set; }
	}
	public class CustomParametersEventArgs : EventArgs {
		public CustomParametersEventArgs(List<IParameter> parameters) {
			Parameters = parameters;
		}
		public List<IParameter> Parameters { get; private set; }
	}
	public class DashboardConfigureDataConnectionEventArgs : EventArgs {
		public DashboardConfigureDataConnectionEventArgs(string connectionName, string dataSourceName, DataConnectionParametersBase connectionParameters) {
			ConnectionName = connectionName;
			DataSourceName = dataSourceName;
			ConnectionParameters = connectionParameters;
		}
		public string ConnectionName { get; private set; }
		public string DataSourceName { get; private set; }
		public DataConnectionParametersBase ConnectionParameters { get; set; }
	}
	public class DashboardConnectionErrorEventArgs : EventArgs {
		public DashboardConnectionErrorEventArgs(string connectionName, string dataSourceName, DataConnectionParametersBase connectionParameters, Exception exception, string dataSourceComponentName) {
			ConnectionName = connectionName;
			DataSourceName = dataSourceName;
			ConnectionParameters = connectionParameters;
			Exception = exception;
			DataSourceComponentName = dataSourceComponentName;
		}
		public string ConnectionName { get; private set; }
		public string DataSourceName { get; private set; }
		public string DataSourceComponentName { get; private set; }
		public Exception Exception { get; private set; }
		public DataConnectionParametersBase ConnectionParameters { get; set; }
		public bool Handled { get; set; }
		public bool Cancel { get; set; }
	}
	public class CustomizeDashboardItemEventArgs : EventArgs {
		public CustomizeDashboardItemEventArgs(DashboardItem dashboardItem) {
			DashboardItem = dashboardItem;
		}
		public DashboardItem DashboardItem { get; set; }
	}
	public class CustomizeDataSourceEventArgs : EventArgs {
		public CustomizeDataSourceEventArgs(IDashboardDataSource dataSource) {
			DataSource = dataSource;
		}
		public IDashboardDataSource DataSource { get; set; }
	}
	public class CustomizeFieldListEventArgs : EventArgs {
		public CustomizeFieldListEventArgs(IDashboardDataSource dataSource) {
			DataSource = dataSource;
		}
		public IDashboardDataSource DataSource { get; private set; }
	}
	public class RequestDrillDownControllerEventArgs : EventArgs {
		public IDrillDownController Controller { get; set; }
	}
	public class RequestDrillDownParametersEventArgs : EventArgs {
		public IDrillDownParameters Parameters { get; set; }
	}
}
