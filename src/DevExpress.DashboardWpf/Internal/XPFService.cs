/*
 * Gives the WPF dashboard its data, exports and layout for one Dashboard by passing each request
 * to a fresh DashboardServiceOperator built from the same dashboard, data events provider and
 * service configurator. The layout is the one request it answers itself, by walking the
 * dashboard's layout tree into nested panes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Layout;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using DevExpress.DashboardCommon.Service;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.DataAccess.Native.Data;
using DevExpress.XtraPrinting;

namespace DevExpress.DashboardWpf.Internal {
	/// <summary>
	/// The operations the WPF dashboard needs from its data service, from item models and data to
	/// parameters, export and print.
	/// </summary>
	public interface IXPFService {
		Dashboard Dashboard { get; }
		void ReloadDataSource(string dataSourceName);
		XpfItemModel GetItemModel(string itemName);
		DashboardPane GetLayout();
		DashboardItemDataInfo GetDashboardItemData(XpfItemState state);
		DashboardUnderlyingDataSet GetUnderlyingData(XpfItemState state, IList columnValues, IList rowValues, IList untypedColumnNames);
		DashboardItemDataInfo GetGridData(XpfItemState state);
		DashboardItemDataInfo GetFilterInfo(XpfItemState state);
		IPrintable GetPrintableComponent(string dashboardItemName, DashboardState state);
		IEnumerable<ParameterValueViewModel> GetParameterValues(string dataSourceId, Type parameterType, DynamicListLookUpSettings lookUpSettings);
		void PerformExport(Stream stream, string itemName, string title, DashboardExportFormat format, DashboardExportMode exportMode, DashboardState state, ViewerState viewerState, IDashboardExportOptions options);
		Tuple<IReportHolder, ExportInfo> GetReportInfo(DashboardPrintPreviewOptions printPreviewOptions, DashboardState state, ViewerState viewerState, DashboardExportMode mode, string itemName, string title);
	}
	/// <summary>
	/// Each operator-backed method passes its arguments through to the operator unchanged and
	/// returns the operator's result as is.
	/// </summary>
	public class XPFService : IXPFService {
		readonly Dashboard dashboard;
		readonly IDataEventsProvider dataEventsProvider;
		readonly IDataServiceConfigurator serviceConfigurator;
		public Dashboard Dashboard { get { return dashboard; } }
		/// <summary>
		/// The three arguments are stored as given, with no null checks.
		/// </summary>
		public XPFService(IDataEventsProvider dataEventsProvider, IDataServiceConfigurator serviceConfigurator, Dashboard dashboard) {
			this.dashboard = dashboard;
			this.dataEventsProvider = dataEventsProvider;
			this.serviceConfigurator = serviceConfigurator;
		}
		public void ReloadDataSource(string dataSourceName) {
			// A new operator is made for each call, so this class caches nothing between calls.
			new DashboardServiceOperator(dashboard, dataEventsProvider, serviceConfigurator).ReloadDataSource(dataSourceName);
		}
		public XpfItemModel GetItemModel(string itemName) {
			// Matches the item by ComponentName; with no match the model is still built, with a
			// null item.
			DashboardItem dashboardItem = dashboard.Items.FirstOrDefault(item => item.ComponentName == itemName);
			return new XpfItemModel(itemName, dashboardItem, new DashboardServiceOperator(dashboard, dataEventsProvider, serviceConfigurator).GetItemViewModel(itemName));
		}
		public DashboardPane GetLayout() {
			// A dashboard without a layout root gives a null layout, not an empty pane.
			return dashboard.LayoutRoot != null ? CreatePane(dashboard.LayoutRoot) : null;
		}
		static DashboardPane CreatePane(DashboardLayoutNode node) {
			// Each node becomes a pane named after its item, with the node type's name as a string
			// and the node's weight.
			DashboardPane pane = new DashboardPane() { Name = node.DashboardItemName, ItemType = node.NodeType.ToString(), Weight = node.Weight };
			DevExpress.DashboardCommon.DashboardLayoutGroup group = node as DevExpress.DashboardCommon.DashboardLayoutGroup;
			// Only groups have children; they are converted depth-first in ChildNodes order, so
			// the pane tree mirrors the layout tree.
			if(group != null)
				foreach(DashboardLayoutNode child in group.ChildNodes)
					pane.Panes.Add(CreatePane(child));
			return pane;
		}
		public DashboardItemDataInfo GetDashboardItemData(XpfItemState state) {
			return new DashboardServiceOperator(dashboard, dataEventsProvider, serviceConfigurator).GetItemData(state);
		}
		public DashboardUnderlyingDataSet GetUnderlyingData(XpfItemState state, IList columnValues, IList rowValues, IList untypedColumnNames) {
			return new DashboardServiceOperator(dashboard, dataEventsProvider, serviceConfigurator).GetUnderlyingData(state, columnValues, rowValues, untypedColumnNames);
		}
		public DashboardItemDataInfo GetGridData(XpfItemState state) {
			return new DashboardServiceOperator(dashboard, dataEventsProvider, serviceConfigurator).GetGridData(state);
		}
		public DashboardItemDataInfo GetFilterInfo(XpfItemState state) {
			return new DashboardServiceOperator(dashboard, dataEventsProvider, serviceConfigurator).GetFilterInfo(state);
		}
		public IPrintable GetPrintableComponent(string dashboardItemName, DashboardState state) {
			return new DashboardServiceOperator(dashboard, dataEventsProvider, serviceConfigurator).GetPrintableComponent(dashboardItemName, state);
		}
		public IEnumerable<ParameterValueViewModel> GetParameterValues(string dataSourceId, Type parameterType, DynamicListLookUpSettings lookUpSettings) {
			return new DashboardServiceOperator(dashboard, dataEventsProvider, serviceConfigurator).GetParameterValues(dataSourceId, parameterType, lookUpSettings);
		}
		public void PerformExport(Stream stream, string itemName, string title, DashboardExportFormat format, DashboardExportMode exportMode, DashboardState state, ViewerState viewerState, IDashboardExportOptions options) {
			// Writes into the caller's stream; this class neither opens nor closes it.
			new DashboardServiceOperator(dashboard, dataEventsProvider, serviceConfigurator).PerformExport(stream, itemName, title, format, exportMode, state, viewerState, options);
		}
		public Tuple<IReportHolder, ExportInfo> GetReportInfo(DashboardPrintPreviewOptions printPreviewOptions, DashboardState state, ViewerState viewerState, DashboardExportMode mode, string itemName, string title) {
			return new DashboardServiceOperator(dashboard, dataEventsProvider, serviceConfigurator).GetReportInfo(printPreviewOptions, state, viewerState, mode, itemName, title);
		}
	}
}
