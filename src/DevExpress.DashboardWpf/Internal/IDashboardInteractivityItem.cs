/*
 * Contract for a dashboard item that takes part in master-filter interactivity. It exposes loaded
 * and loading flags, a selection flag, its state, and both its ordinary and complete data. It
 * raises Changed and OnLoaded events. Its methods load data for given master states, accept data
 * computed elsewhere through SetItemData, update from an item model, copy state from another item,
 * and report master filter values.
 */
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.DataProcessing;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using DevExpress.DashboardCommon.Printing;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.DashboardCommon.ViewModel;
using System;
using System.Collections;
using System.Collections.Generic;
namespace DevExpress.DashboardWpf.Internal {
	public interface IDashboardInteractivityItem {
		string DashboardItemName { get; }
		bool IsLoaded { get; set; }
		bool IsLoading { get; set; }
		bool HasSelection { get; }
		bool IsCompleteDataNeeded { get; }
		DashboardItemState ItemState { get; set; }
		DashboardItemDataInfo ItemData { get; }
		DashboardItemDataInfo CompleteItemData { get; }
		event EventHandler<ViewModelChangeEventArgs> Changed;
		event EventHandler OnLoaded;
		/// <summary>
		/// Lets a caller hand over both data sets directly, as the fullscreen view model does when
		/// it reuses a provider item's data.
		/// </summary>
		void SetItemData(DashboardItemDataInfo itemData, DashboardItemDataInfo completeItemData);
		void Update(XpfItemModel itemModel);
		void LoadData(List<DashboardItemState> masterItemStates);
		bool Assign(IDashboardInteractivityItem item);
		/// <summary>
		/// Copies only client-side state; the fullscreen view model calls it before Assign.
		/// </summary>
		void AssignClientState(IDashboardInteractivityItem item);
		DashboardItemState OnLoadData(DashboardItemDataInfo result);
		IList<DimensionFilterValues> GetMasterFilterValues();
	}
}
