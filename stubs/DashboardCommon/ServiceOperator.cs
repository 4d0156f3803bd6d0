// Stand-in for DevExpress.DashboardCommon (DevExpress.Dashboard.v18.2.Core.dll): the engine's service operator that the
// library's XPFService calls. Loading data, aggregating it and drawing documents are the real engine's job: the data
// calls below return empty results (an item's data has no axes and no measures), and an export writes an empty document
// of the asked format.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace DevExpress.DashboardCommon.Service {
	public class DashboardServiceOperator {
		readonly Dashboard dashboard;
		public DashboardServiceOperator(Dashboard dashboard, IDataEventsProvider dataEventsProvider, IDataServiceConfigurator serviceConfigurator) {
			this.dashboard = dashboard;
		}
		public void ReloadDataSource(string dataSourceName) {
		}
		public DashboardItemViewModel GetItemViewModel(string itemName) {
			DashboardItem item = dashboard.GetDashboardItem(itemName);
			if(item == null)
				return null;
			DashboardItemViewModel viewModel = item is ChartDashboardItem ? new ChartDashboardItemViewModel() :
				item is PieDashboardItem ? new PieDashboardItemViewModel() :
				item is RangeFilterDashboardItem ? new RangeFilterDashboardItemViewModel() :
				item is TreemapDashboardItem ? new TreemapDashboardItemViewModel() :
				item is PivotDashboardItem ? new PivotDashboardItemViewModel() :
				item is TreeViewDashboardItem ? new TreeViewDashboardItemViewModel() :
				item is TextBoxDashboardItem ? new TextBoxDashboardItemViewModel { Text = ((TextBoxDashboardItem)item).Text } : new DashboardItemViewModel();
			viewModel.Caption = item.Name ?? item.ComponentName;
			viewModel.ShowCaption = true;
			return viewModel;
		}
		public DashboardItemDataInfo GetItemData(XpfItemState state) {
			return new DashboardItemDataInfo { MDData = new MultiDimensionalData(new DataAxis[0], new MeasureDescriptor[0]), ViewModel = GetItemViewModel(state.ItemName), UpdateType = state.UpdateType };
		}
		public DashboardItemDataInfo GetGridData(XpfItemState state) {
			return GetItemData(state);
		}
		public DashboardItemDataInfo GetFilterInfo(XpfItemState state) {
			return GetItemData(state);
		}
		public DashboardUnderlyingDataSet GetUnderlyingData(XpfItemState state, IList columnValues, IList rowValues, IList untypedColumnNames) {
			return new DashboardUnderlyingDataSet();
		}
		public IPrintable GetPrintableComponent(string dashboardItemName, DashboardState state) {
			return null;
		}
		public IEnumerable<ParameterValueViewModel> GetParameterValues(string dataSourceId, Type parameterType, DynamicListLookUpSettings lookUpSettings) {
			return Enumerable.Empty<ParameterValueViewModel>();
		}
		public void PerformExport(Stream stream, string itemName, string title, DashboardExportFormat format, DashboardExportMode exportMode, DashboardState state, ViewerState viewerState, IDashboardExportOptions options) {
			byte[] document = GetEmptyDocument(format, options);
			stream.Write(document, 0, document.Length);
		}
		public Tuple<IReportHolder, ExportInfo> GetReportInfo(DashboardPrintPreviewOptions printPreviewOptions, DashboardState state, ViewerState viewerState, DashboardExportMode mode, string itemName, string title) {
			return new Tuple<IReportHolder, ExportInfo>(new ReportHolder(), new ExportInfo { ViewerState = viewerState, ItemName = itemName });
		}
		// The real engine builds the dashboard's report here; the stand-in's report is empty.
		class ReportHolder : IReportHolder {
			readonly XtraReport report = new XtraReport();
			public XtraReport Report { get { return report; } }
		}
		static byte[] GetEmptyDocument(DashboardExportFormat format, IDashboardExportOptions options) {
			switch(format) {
				case DashboardExportFormat.Pdf:
					return Encoding.ASCII.GetBytes("%PDF-1.4\n1 0 obj<</Type/Catalog/Pages 2 0 R>>endobj\n2 0 obj<</Type/Pages/Kids[]/Count 0>>endobj\ntrailer<</Root 1 0 R>>\n%%EOF\n");
				case DashboardExportFormat.Image:
					DashboardImageExportOptions imageOptions = options as DashboardImageExportOptions;
					return imageOptions != null && imageOptions.Format == DashboardExportImageFormat.Gif ? Encoding.ASCII.GetBytes("GIF89a") :
						imageOptions != null && imageOptions.Format == DashboardExportImageFormat.Jpg ? new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 } :
						new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
				default:
					return new byte[0];
			}
		}
	}
}
