// Stand-in for DevExpress.DashboardCommon (DevExpress.Dashboard.v18.2.Core.dll): only the members this library calls.
using System;
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.DataAccess;
using DevExpress.DataAccess.ConnectionParameters;
using DevExpress.DataAccess.Excel;
using DevExpress.DataAccess.Native.ObjectBinding;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.DataAccess.Sql;

namespace DevExpress.DashboardCommon.Native {
	public interface IDataSourceLifeCycleConfigurator {
		TimeSpan GetRefreshTimeout(string dashboardId, string dataSourceId, string queryName, TimeSpan defaultRefreshTimeout);
	}
	public interface IDataEventsProvider {
		IDataSourceLifeCycleConfigurator LifeCycleConfigurator { get; }
	}
	public interface IServiceDataConnectionParametersProvider {
		void RaiseValidateCustomSql(string dashboardId, ValidateDashboardCustomSqlQueryEventArgs args);
		bool RaiseCustomAssemblyLoading(string dashboardId, string dataSourceName, string dataSourceComponentName, BeforeLoadCustomAssemblyEventArgs eventArgs);
		object RaiseDataLoading(string dashboardId, string dataSourceComponentName, string dataSourceName, IEnumerable<IParameter> parameters);
		DataConnectionParametersBase RaiseConfigureDataConnection(string dashboardId, string connectionName, string dataSourceName, DataConnectionParametersBase parameters);
		DataConnectionParametersBase RaiseHandleConnectionError(string dashboardId, string dataSourceName, ConnectionErrorEventArgs args);
		CriteriaOperator RaiseCustomFilterExpression(string dashboardId, CustomFilterExpressionEventArgs eventArgs);
		void RaiseDataLoadingError(string dashboardId, DataLoadingErrorEventArgs eventArgs);
		void RaiseExcelDataSourceBeforeFill(string dashboardId, string dataSourceComponentName, string dataSourceName, BeforeFillEventArgs e);
	}
	public interface IFillDataSourceEventsProvider {
		IServiceDataConnectionParametersProvider DataConnectionParametersProvider { get; }
		IObjectDataSourceCustomFillService CustomObjectDataSourceFillService { get; }
		IDBSchemaProviderEx DbSchemaProviderEx { get; }
	}
	public interface IServiceCustomParametersProvider {
		List<IParameter> CustomizeParameters(string dashboardId, List<IParameter> parameters);
	}
	public interface IDataSessionConsumer {
		string GetDataSessionId();
	}
	public interface IDataSourceKeyEventsProvider {
		IServiceCustomParametersProvider CustomParametersProvider { get; }
		IDataSessionConsumer DataSessionConsumer { get; }
	}
	public interface ICustomPaletteProvider {
		void RequestCustomPalette(string dashboardId, CustomPaletteEventArgs eventArgs);
	}
	public interface ICustomizeItemDataCalculationService {
		bool GetCalculateAllTotals(string dashboardId, string itemId);
	}
	public interface IExportDocumentCustomizationService {
		void OnCustomExport(string dashboardId, CustomExportEventArgs args);
		void OnCustomizeExportDocument(string dashboardId, CustomizeExportDocumentEventArgs args);
		void OnBeforeExportDocument(string dashboardId, BeforeExportDocumentEventArgs args);
	}
	public interface IDashboardCustomizationService {
		void CustomizeDataSourceOnDataRequest(CustomizeDataSourceEventArgs args);
		void CustomizeFieldList(CustomizeFieldListEventArgs fieldListEventArgs);
		void CustomizeDashboardItemOnDataRequest(CustomizeDashboardItemEventArgs args);
	}
	public interface IDashboardCustomizationProvider {
		void SetDashboardCustomizationService(IDashboardCustomizationService customizationService);
	}
	public interface IDataServiceConfigurator {
		ICustomPaletteProvider CustomPaletteProvider { get; }
		ICustomizeItemDataCalculationService CustomizeItemDataCalculationService { get; }
		IExportDocumentCustomizationService ExportDocumentCustomizationService { get; }
		IDashboardCustomizationService DashboardCustomizationService { get; }
	}
}
