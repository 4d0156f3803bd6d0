// Stand-in for DevExpress.DashboardCommon (DevExpress.Dashboard.v18.2.Core.dll): only the members this library calls.
using System.Collections.Generic;
using DevExpress.DashboardCommon.Viewer;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.DashboardCommon.ViewModel;

namespace DevExpress.DashboardCommon.Native.DashboardRestfulService {
	public enum XpfItemDataUpdateType { DataChanged, Partial, ViewModelChanged }
	public class XpfItemState {
		public string ItemName { get; set; }
		public DashboardItemState ItemState { get; set; }
		public List<DashboardItemState> MasterItemsState { get; set; }
		public MapClusterizationRequestInfo ClusterizationInfo { get; set; }
		public XpfItemDataUpdateType UpdateType { get; set; }
	}
	public class DashboardItemDataInfo {
		public MultiDimensionalData MDData { get; set; }
		public object Data { get; set; }
		public DashboardItemViewModel ViewModel { get; set; }
		public ConditionalFormattingModel ConditionalModel { get; set; }
		public XpfItemDataUpdateType UpdateType { get; set; }
		public IList<ClusterDto> ClustersContent { get; set; }
	}
}
