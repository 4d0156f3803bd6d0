/*
 * Abstract view model for one dashboard item in the WPF viewer, identified by item name and
 * attached to a parent dashboard view model. Update stores the item model and, on the first call
 * where the item is a data item, creates an interactivity controller whose drill and master-filter
 * events are forwarded to the dashboard view model. Data is applied through LoadData or
 * OnLoadData, which store it, let the controller react with user events suppressed, update the
 * loading flags and raise OnLoaded. Once a controller exists it holds the selection, drill and
 * filter state; before that, a local DashboardItemState holds it. RaiseChanged records a pending
 * update type that the next data request picks up. Export, preview, maximize and mouse events are
 * handed on to the dashboard view model and its control.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using DevExpress.DashboardCommon.Printing;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.Dashboard.Themes;
using DevExpress.Xpf.Editors.Helpers;

namespace DevExpress.DashboardWpf.Internal {
	public abstract class BaseDashboardItemViewModelXpf : BaseViewModelXpf, ILayoutItemViewModel, IInteractivityClient, IDashboardControlResourceSearcher, IDashboardInteractivityItem, IDashboardItemViewModelXpf {
		readonly string dashboardItemName;
		DashboardItem dashboardItem;
		DashboardItemState itemState;
		bool isLoaded;
		bool isLoading;
		bool allowPrintDashboardItems;
		bool allowMaximizeDashboardItems;
		/// <summary>
		/// Both sizes start as one star, so the item shares space proportionally until ItemWidth or
		/// ItemHeight is assigned.
		/// </summary>
		GridLength itemWidth = new GridLength(1, GridUnitType.Star);
		GridLength itemHeight = new GridLength(1, GridUnitType.Star);
		object dateTimePeriodSelectedItem;
		DashboardItemVisualInteractivityWpfEventArgs visualInteractivity;
		/// <summary>
		/// Pending update kind set by RaiseChanged. CreateXpfItemState copies it into each request
		/// while it has a value, and GetData clears it once its load returns.
		/// </summary>
		XpfItemDataUpdateType? updateType;

		protected BaseDashboardItemViewModelXpf(object parent, string itemName) {
			this.dashboardItemName = itemName;
			// DashboardViewModel reads this parent back as a DashboardViewModelXpf, so the members
			// that hand work to DashboardViewModel need the parent to be one.
			this.SetParentViewModel(parent);
		}
		public event EventHandler<ViewModelChangeEventArgs> Changed;
		public event EventHandler OnLoaded;

		public string DashboardItemName { get { return dashboardItemName; } }
		public DashboardViewModelXpf DashboardViewModel { get { return this.GetParentViewModel<DashboardViewModelXpf>(); } }
		public DashboardItemViewModel ItemViewModel { get; private set; }
		public InteractivityControllerBase InteractivityController { get; private set; }
		public abstract DashboardItemType ItemType { get; }
		public string Caption {
			// Before any view model arrives, the item name serves as the caption. The drill-down
			// text is appended only when both a controller and loaded data exist.
			get {
				string caption = ItemViewModel != null ? ItemViewModel.Caption : DashboardItemName;
				if(InteractivityController != null && MultiDimensionalData != null)
					caption += InteractivityController.GetDrillDownText();
				return caption;
			}
		}
		/// <summary>
		/// With no item view model yet, false is passed as the item's own caption setting, and the
		/// dashboard view model makes the final decision.
		/// </summary>
		public bool ShowCaption { get { return DashboardViewModel.GetItemShowCaption(ItemViewModel != null && ItemViewModel.ShowCaption, DashboardItemName); } }
		public override string ExportTitle { get { return Caption; } }
		public virtual bool ShowBorder { get { return !IsGroup; } }
		public virtual bool ShowChildItemAsParent { get { return false; } }
		public virtual BaseDashboardItemViewModelXpf ActualItemViewModelXpf { get { return this; } }
		internal virtual bool IsGroup { get { return false; } }
		public virtual DashboardItemState ItemState {
			// After a controller exists, reads and writes both go to its state. Before that, a
			// local state named after the item is created on the first read, and writes replace
			// it.
			get {
				if(InteractivityController != null)
					return InteractivityController.ItemState;
				return itemState ?? (itemState = new DashboardItemState(DashboardItemName));
			}
			set {
				if(InteractivityController != null)
					InteractivityController.ItemState = value;
				else
					itemState = value;
			}
		}
		public DashboardItemDataInfo ItemData { get; private set; }
		public MultiDimensionalData MultiDimensionalData { get { return ItemData != null ? ItemData.MDData : null; } }
		public IList<ClusterDto> ClustersContent { get { return ItemData != null ? ItemData.ClustersContent : null; } }
		public bool UseNeutralFilterMode { get { return DashboardViewModel != null && DashboardViewModel.UseNeutralFilterMode; } }
		public bool IsLoaded {
			get { return isLoaded; }
			set {
				if(isLoaded == value)
					return;
				isLoaded = value;
				RaisePropertyChanged("IsLoaded");
			}
		}
		public bool IsLoading {
			get { return isLoading; }
			set {
				if(isLoading == value)
					return;
				isLoading = value;
				RaisePropertyChanged("IsLoading");
			}
		}
		/// <summary>
		/// An empty state counts as no selection, even when a state object exists.
		/// </summary>
		public bool HasSelection { get { return ItemState != null && !ItemState.IsEmpty(); } }
		protected virtual bool IsCompleteDataNeeded { get { return false; } }
		protected virtual DashboardItemDataInfo CompleteItemData { get { return ItemData; } }
		protected bool SuppressUserEvents { get; private set; }
		protected virtual bool IsVisualInteractivitySupported { get { return false; } }
		internal bool SupportsVisualInteractivity { get { return IsVisualInteractivitySupported; } }
		internal DashboardItemVisualInteractivityWpfEventArgs VisualInteractivity {
			get { return visualInteractivity; }
			set {
				visualInteractivity = value;
				// Both derived flags read VisualInteractivity, so they are re-raised whenever it
				// is replaced.
				RaisePropertiesChanged("IsHighlightEnabled", "IsInteractivityEnabled");
			}
		}
		/// <summary>
		/// For items that are not data items this is an empty array. FindAxisPoint indexes element
		/// 0, so drilling and user master filters need at least one axis.
		/// </summary>
		protected virtual string[] TargetAxis { get { return DataDashboardItem != null ? DataDashboardItem.GetAxisNames() : new string[0]; } }
		protected DataDashboardItem DataDashboardItem { get { return dashboardItem as DataDashboardItem; } }
		protected DashboardItemMasterFilterMode MasterFilterMode { get { return InteractivityController != null ? InteractivityController.MasterFilterMode : DashboardItemMasterFilterMode.None; } }
		public bool IsInteractivityEnabled {
			// Interactivity counts as enabled when either the controller allows it or visual
			// interactivity turns selection on.
			get { return (InteractivityController != null && InteractivityController.IsInteractivityEnabled) || (VisualInteractivity != null && VisualInteractivity.EnableSelection); }
		}
		public bool IsHighlightEnabled {
			get {
				// When visual interactivity is set, its highlighting flag wins even if it is
				// false, and the controller is not asked.
				if(VisualInteractivity != null)
					return VisualInteractivity.EnableHighlighting;
				return InteractivityController != null && InteractivityController.IsHighlightEnabled;
			}
		}
		public virtual bool IsDrillUpButtonVisible { get { return InteractivityController != null && InteractivityController.IsDrillUpButtonVisible; } }
		public bool IsClearMasterFilterButtonVisible { get { return InteractivityController != null && InteractivityController.IsClearMasterFilterButtonVisible; } }
		public bool IsMultiSelectButtonVisible { get { return InteractivityController != null && InteractivityController.IsMultiSelectButtonVisible; } }
		public bool IsSelectElementButtonVisible { get { return InteractivityController != null && InteractivityController.IsSelectElementButtonVisible; } }
		public IList<string> ElementNames { get { return DataDashboardItem != null && DataDashboardItem.ElementContainer != null ? DataDashboardItem.ElementContainer.ElementNames : null; } }
		/// <summary>
		/// Each of these buttons needs both the permission flag and the capability check. The flag
		/// setters re-raise the matching visibility properties.
		/// </summary>
		public virtual bool IsMaximizeButtonVisible { get { return AllowMaximizeDashboardItems && CanMaximizeItem(); } }
		public virtual bool IsMinimizeButtonVisible { get { return AllowMaximizeDashboardItems && CanMinimizeItem(); } }
		public virtual bool IsExportToExcelButtonVisible { get { return AllowPrintDashboardItems && CanExportToExcel(); } }
		public virtual bool IsDropDownButtonVisible { get { return false; } }
		public virtual bool IsScrollNextButtonVisible { get { return false; } }
		public virtual bool IsScrollPrevButtonVisible { get { return false; } }
		public virtual bool IsInitialExtentButtonVisible { get { return false; } }
		public virtual bool IsDateTimePeriodVisible { get { return false; } }
		public virtual bool IsCustomRangePeriodButtonVisible { get { return false; } }
		public virtual bool AllowPrintDashboardItems {
			get { return allowPrintDashboardItems; }
			set {
				allowPrintDashboardItems = value;
				RaisePropertiesChanged("AllowPrintDashboardItems", "IsExportToExcelButtonVisible");
			}
		}
		internal bool AllowMaximizeDashboardItems {
			get { return allowMaximizeDashboardItems; }
			set {
				allowMaximizeDashboardItems = value;
				RaisePropertiesChanged("IsMaximizeButtonVisible", "IsMinimizeButtonVisible");
			}
		}
		public virtual string[] DateTimePeriodNames { get { return new string[0]; } }
		public virtual object DateTimePeriodSelectedItem {
			get { return dateTimePeriodSelectedItem; }
			set {
				// The equality check stops duplicate notifications and keeps the change hook from
				// running again for the same value.
				if(Equals(dateTimePeriodSelectedItem, value))
					return;
				dateTimePeriodSelectedItem = value;
				RaisePropertyChanged("DateTimePeriodSelectedItem");
				OnDateTimePeriodSelectedItemChanged(value);
			}
		}
		/// <summary>
		/// The ItemWidth and ItemHeight setters set these flags even when they assign the default
		/// star value. The flags therefore record that a size was assigned, not that it differs
		/// from the default.
		/// </summary>
		public bool IsItemWidthSet { get; set; }
		public bool IsItemHeightSet { get; set; }
		public GridLength ItemWidth {
			get { return itemWidth; }
			set {
				itemWidth = value;
				IsItemWidthSet = true;
				RaisePropertyChanged("ItemWidth");
			}
		}
		public GridLength ItemHeight {
			get { return itemHeight; }
			set {
				itemHeight = value;
				IsItemHeightSet = true;
				RaisePropertyChanged("ItemHeight");
			}
		}

		public abstract DashboardLayoutItem CreateLayoutItem();
		/// <summary>
		/// The view model and item are replaced on every call. The controller is created only once,
		/// the first time the item is a data item, and later calls keep it and its event
		/// subscriptions. The handlers look up DashboardViewModel when the event fires, and
		/// MasterFilterSet also reports whether the controller is a range-filter controller.
		/// </summary>
		public virtual void Update(XpfItemModel itemModel) {
			ItemViewModel = itemModel.ViewModel;
			dashboardItem = itemModel.DashboardItem;
			if(InteractivityController == null && DataDashboardItem != null) {
				InteractivityController = CreateInteractivityController(DataDashboardItem);
				InteractivityController.UseNeutralFilterMode = UseNeutralFilterMode;
				InteractivityController.DrillDownPerformed += (s, e) => DashboardViewModel.RaiseDrillAction(DashboardItemName, e.IsDrillUp, e.DrillDownValues);
				InteractivityController.MasterFilterSet += (s, e) => DashboardViewModel.RaiseMasterFilterSet(DashboardItemName, ItemState, InteractivityController is RangeFilterInteractivityController);
				InteractivityController.MasterFilterCleared += (s, e) => DashboardViewModel.RaiseMasterFilterCleared(DashboardItemName);
			}
			RaisePropertiesChanged("ItemViewModel", "Caption", "ShowCaption");
		}
		protected virtual InteractivityControllerBase CreateInteractivityController(DataDashboardItem dataDashboardItem) {
			return new InteractivityController(TargetAxis, this, dataDashboardItem);
		}
		/// <summary>
		/// The controller receives a copy of the neutral filter setting when it is created, so a
		/// change at dashboard level must be pushed again through this method.
		/// </summary>
		internal void UpdateNeutralFilterMode() {
			if(InteractivityController != null)
				InteractivityController.UseNeutralFilterMode = UseNeutralFilterMode;
		}
		public virtual bool CanMaximizeItem() {
			// Maximizing is offered only outside the fullscreen view. Minimizing is offered only
			// inside it, and only for the item that is currently maximized.
			return !(DashboardViewModel is FullscreenDashboardViewModelXpf);
		}
		public virtual bool CanMinimizeItem() {
			FullscreenDashboardViewModelXpf fullscreen = DashboardViewModel as FullscreenDashboardViewModelXpf;
			return fullscreen != null && fullscreen.MaximizedItemName == DashboardItemName;
		}
		public virtual bool CanExportToExcel() {
			return DataDashboardItem != null;
		}
		public virtual bool CanInitialExtent() {
			return false;
		}
		public virtual void InitialExtent() {
			// The base item has no extent to restore, so it only refreshes the visibility of the
			// initial-extent button.
			RaisePropertyChanged("IsInitialExtentButtonVisible");
		}
		public virtual void CustomRangePeriod() {
			// Clearing the selected period goes through the setter, so the base hook sets the
			// range filter's period name to null. If the period is already null, nothing happens.
			DateTimePeriodSelectedItem = null;
		}
		public virtual void SetSelectedTabPage(string tabPageName, bool isSelected) {
			// Only selection is recorded. Deselecting a page leaves the stored tab page name
			// unchanged.
			if(isSelected)
				ItemState.TabPageName = tabPageName;
		}
		public virtual RangeFilterSelection GetCurrentRange() {
			return ItemState.RangeFilterState.Selection;
		}
		public void SelectDateTimePeriod(string dateTimePeriodName) {
			DateTimePeriodSelectedItem = dateTimePeriodName;
		}
		protected virtual void OnDateTimePeriodSelectedItemChanged(object newValue) {
			ItemState.RangeFilterState.PeriodName = newValue as string;
		}
		protected internal virtual ILayoutItemProviderService GetItemProviderService() {
			return this.GetService<ILayoutItemProviderService>();
		}
		protected internal virtual string GetParentPageName() {
			// Returns null unless the item sits directly inside a tab page.
			DashboardTabPage page = dashboardItem != null ? dashboardItem.ParentContainer as DashboardTabPage : null;
			return page != null ? page.ComponentName : null;
		}
		protected virtual List<string> GetAffectedItems() {
			// By default the item affects only itself. Subclasses can widen the list that
			// AffectedItems reports.
			return new List<string> { DashboardItemName };
		}
		internal List<string> AffectedItems { get { return GetAffectedItems(); } }

		public virtual bool AllowSetMasterFilter() {
			return InteractivityController != null && InteractivityController.CanSetMasterFilter;
		}
		public virtual bool AllowSetMultiValueMasterFilter() {
			// Multi-value filtering needs the controller to be in Multiple mode and also to allow
			// master filtering at all.
			return MasterFilterMode == DashboardItemMasterFilterMode.Multiple && AllowSetMasterFilter();
		}
		public bool AllowDrillDown() {
			return InteractivityController != null && InteractivityController.CanPerformDrillDown;
		}
		public bool CanDrillUp() {
			return InteractivityController != null && InteractivityController.IsDrillUpButtonEnabled;
		}
		public bool CanClearMasterFilter() {
			return InteractivityController != null && InteractivityController.IsClearMasterFilterButtonEnabled;
		}
		/// <summary>
		/// Requires a controller, which CanClearMasterFilter checks. After clearing, listeners
		/// receive the selection that remains.
		/// </summary>
		public void ClearMasterFilter() {
			InteractivityController.ClearMasterFilter();
			OnClearMasterFilter();
		}
		protected virtual void OnClearMasterFilter() {
			OnItemSelectionChanged(GetCurrentMasterFilterValues());
		}
		public void MultiSelect() {
			OnMultiSelect();
		}
		public void SelectElement(string elementName) {
			InteractivityController.SelectElement(elementName);
		}
		public void MaximizeItem() {
			DashboardViewModel.DashboardControl.SetFullscreenItem(DashboardItemName);
		}
		public void MinimizeItem() {
			DashboardViewModel.DashboardControl.SetFullscreenItem(null);
		}
		public void ShowExport(DashboardExportFormat format) {
			DashboardViewModel.ExportViewModel.ShowExport(this, format);
		}
		protected virtual void OnMultiSelect() {
			// The multi-select button's visibility can change once the controller toggles the
			// mode, so it is re-raised.
			InteractivityController.MultiSelect();
			RaisePropertiesChanged("IsMultiSelectButtonVisible");
		}
		public void DrillDown(IList<object> values) {
			// Values that match no axis point are ignored, and no drill-down happens.
			AxisPoint axisPoint = FindAxisPoint(values);
			if(axisPoint != null)
				InteractivityController.DrillDown(new AxisPointTuple(axisPoint));
		}
		public void DrillUp() {
			InteractivityController.DrillUp();
		}
		public void SetUserMasterFilter(IEnumerable<IEnumerable<object>> values) {
			// Value lists with no matching axis point are dropped. For example, three lists with
			// one unmatched produce a two-tuple filter. Listeners receive the resulting selection
			// afterwards.
			List<AxisPointTuple> tuples = values.Select(FindAxisPoint).Where(p => p != null).Select(p => new AxisPointTuple(p)).ToList();
			InteractivityController.SetMasterFilter(tuples);
			OnItemSelectionChanged(GetCurrentMasterFilterValues());
		}
		/// <summary>
		/// First tries the values as a continuation of the current drill-down path, then as a full
		/// path. For example, drilled into 2020 with values [Q1], it looks for [2020, Q1] and then
		/// [Q1]. Needs loaded data.
		/// </summary>
		AxisPoint FindAxisPoint(IEnumerable<object> uniqueValues) {
			object[] values = uniqueValues.ToArray();
			AxisPoint axisPoint = MultiDimensionalData.GetAxisPointByUniqueValues(TargetAxis[0], ItemState.DrillDownValues.Concat(values).ToArray());
			return axisPoint ?? MultiDimensionalData.GetAxisPointByUniqueValues(TargetAxis[0], values);
		}
		public IList<AxisPointTuple> GetCurrentMasterFilterValues() {
			List<AxisPointTuple> values = InteractivityController != null ? InteractivityController.GetCurrentMasterFilterValues() : null;
			// Never returns null: with no controller, or a null result from the controller, the
			// list is empty.
			return values ?? new List<AxisPointTuple>();
		}
		protected List<AxisPointTuple> GetSelection() {
			// Returns a separate list, so callers can change it without touching the controller's
			// list.
			return new List<AxisPointTuple>(GetCurrentMasterFilterValues());
		}
		public DashboardDataSet GetCurrentSelection() {
			List<object> drillDownValues = new List<object>(ItemState.DrillDownValues);
			// Each master filter row gets the current drill-down values as a prefix. For example,
			// drill-down [2020] and row [Q1] give the data row [2020, Q1].
			return new DashboardDataSet(ItemState.MasterFilterValues.Select(row => new DashboardDataRow(drillDownValues.Concat(row).ToArray())));
		}
		public DashboardUnderlyingDataSet GetUnderlyingData(IList<AxisPoint> targetValues, IList<string> dataMembers) {
			// The first axis supplies the column path and the second the row path. A missing axis,
			// or a point not found on it, gives null for that side.
			string[] axisNames = DataDashboardItem != null ? DataDashboardItem.GetAxisNames() : new string[0];
			IList columnValues = axisNames.Length > 0 ? GetUniqueValuePath(targetValues, axisNames[0]) : null;
			IList rowValues = axisNames.Length > 1 ? GetUniqueValuePath(targetValues, axisNames[1]) : null;
			return GetUnderlyingDataCore(columnValues, rowValues, dataMembers);
		}
		public DashboardUnderlyingDataSet GetUnderlyingData(IList<UnderlyingDataTargetValue> targetValues, IList<string> dataMembers) {
			string[] axisNames = DataDashboardItem != null ? DataDashboardItem.GetAxisNames() : new string[0];
			IList columnValues = axisNames.Length > 0 ? GetUniqueValuePath(targetValues, axisNames[0]) : null;
			IList rowValues = axisNames.Length > 1 ? GetUniqueValuePath(targetValues, axisNames[1]) : null;
			return GetUnderlyingDataCore(columnValues, rowValues, dataMembers);
		}
		IList GetUniqueValuePath(IList<AxisPoint> targetValues, string axisName) {
			// Uses the first target point on the named axis. Its path runs from below the root, as
			// GetDataPointPath builds it.
			AxisPoint axisPoint = targetValues == null ? null : targetValues.FirstOrDefault(p => p.AxisName == axisName);
			return axisPoint == null ? null : GetDataPointPath(axisPoint);
		}
		IList GetUniqueValuePath(IList<UnderlyingDataTargetValue> targetValues, string axisName) {
			if(targetValues == null || MultiDimensionalData == null)
				return null;
			// Walks the axis dimensions in order and stops at the first dimension with no target
			// value. For example, with dimensions Year, Quarter and Month and values given only
			// for Year and Month, the path is just [Year value].
			return MultiDimensionalData.GetDimensions(axisName)
				.Select(d => targetValues.FirstOrDefault(v => v.DimensionId == d.ID))
				.TakeWhile(v => v != null)
				.Select(v => v.Value)
				.ToList();
		}
		DashboardUnderlyingDataSet GetUnderlyingDataCore(IList columnValues, IList rowValues, IList<string> dataMembers) {
			// Only master states that hold a selection are sent with the underlying-data request.
			List<DashboardItemState> masterStates = DashboardViewModel.GetMasterItemsState(DashboardItemName).Where(s => !s.IsEmpty()).ToList();
			XpfItemState state = CreateXpfItemState(masterStates);
			// A pending update type is included here too, but only GetData clears it.
			return XpfDataService.GetUnderlyingData(state, columnValues, rowValues, dataMembers == null ? null : dataMembers.ToList());
		}

		protected virtual DashboardItemDataInfo LoadDataCore(XpfItemState state) {
			return XpfDataService.GetDashboardItemData(state);
		}
		XpfItemState CreateXpfItemState(List<DashboardItemState> masterItemStates) {
			XpfItemState state = new XpfItemState {
				ItemName = DashboardItemName,
				ItemState = ItemState,
				MasterItemsState = masterItemStates
			};
			if(updateType.HasValue)
				state.UpdateType = updateType.Value;
			return state;
		}
		internal DashboardItemDataInfo GetData(List<DashboardItemState> masterItemStates) {
			// The pending update type is cleared only after LoadDataCore returns. A load that
			// throws leaves the value in place for the next request.
			DashboardItemDataInfo result = LoadDataCore(CreateXpfItemState(masterItemStates));
			updateType = null;
			return result;
		}
		public void LoadData(List<DashboardItemState> masterItemStates) {
			// The loading flag is set before the data is fetched through the provider interface.
			// OnLoadData turns it off again.
			IsLoading = true;
			OnLoadData(((IDashboardInteractivityItemProvider)DashboardViewModel).GetItemData(DashboardItemName, masterItemStates));
		}
		/// <summary>
		/// A null result still ends loading and marks the item loaded. A result replaces
		/// ItemViewModel only when it carries one. The controller processes the new data with
		/// SuppressUserEvents set, so subclasses can tell that these selection changes come from
		/// the program. The returned state is what the loader passes to dependent items.
		/// </summary>
		public DashboardItemState OnLoadData(DashboardItemDataInfo result) {
			ItemData = result;
			if(result != null) {
				if(result.ViewModel != null)
					ItemViewModel = result.ViewModel;
				OnDataLoaded(result);
				if(InteractivityController != null) {
					SuppressUserEvents = true;
					try {
						InteractivityController.OnDataLoaded(result.MDData);
					} finally {
						SuppressUserEvents = false;
					}
				}
			}
			IsLoading = false;
			IsLoaded = true;
			RaisePropertiesChanged("MultiDimensionalData", "Caption", "IsDrillUpButtonVisible", "IsClearMasterFilterButtonVisible", "IsMultiSelectButtonVisible");
			if(OnLoaded != null)
				OnLoaded(this, EventArgs.Empty);
			return ItemState;
		}
		protected virtual void OnDataLoaded(DashboardItemDataInfo result) {
			RaisePropertyChanged("ItemData");
		}
		protected virtual void SetItemData(DashboardItemDataInfo itemData, DashboardItemDataInfo completeItemData) {
			// The base item keeps only the filtered data and ignores the complete data.
			ItemData = itemData;
		}
		protected virtual IList<DimensionFilterValues> GetMasterFilterValues() {
			// Without a controller or without loaded data, the result is an empty list instead of
			// asking the controller.
			if(InteractivityController == null || MultiDimensionalData == null)
				return new List<DimensionFilterValues>();
			return InteractivityController.GetMasterFilterValues();
		}
		internal IList<DimensionFilterValues> MasterFilterValues { get { return GetMasterFilterValues(); } }
		internal DashboardItemMasterFilterMode ActualMasterFilterMode { get { return MasterFilterMode; } }
		public bool Assign(IDashboardInteractivityItem item) {
			// The cast throws if the source is not one of these view models. Returns false when
			// the states are already equal. When either side has no controller, only the tab page
			// name is copied.
			BaseDashboardItemViewModelXpf source = (BaseDashboardItemViewModelXpf)item;
			if(ItemState.IsEquals(source.ItemState))
				return false;
			if(InteractivityController != null && source.InteractivityController != null)
				InteractivityController.Assign(source.InteractivityController);
			else
				ItemState.TabPageName = source.ItemState.TabPageName;
			return true;
		}
		protected virtual void AssignClientState(IDashboardInteractivityItem item) {
			BaseDashboardItemViewModelXpf source = (BaseDashboardItemViewModelXpf)item;
			// Fields are copied directly, bypassing the setters. No change notifications are
			// raised and the period hook does not run.
			visualInteractivity = source.visualInteractivity;
			dateTimePeriodSelectedItem = source.dateTimePeriodSelectedItem;
		}
		internal virtual void SetItemState(DashboardItemState itemState) {
			// A fresh empty state is applied first, then a separate copy of the argument with its
			// tab page. The argument object itself is never stored. The item is then marked not
			// loaded.
			DashboardItemState state = new DashboardItemState(DashboardItemName);
			ItemState = state;
			state = new DashboardItemState(DashboardItemName);
			state.Assign(itemState);
			state.TabPageName = itemState.TabPageName;
			ItemState = state;
			IsLoaded = false;
		}
		internal void RefreshSelection() {
			((IInteractivityClient)this).SetSelection(new List<AxisPointTuple>(GetCurrentMasterFilterValues()));
		}

		protected virtual void SetSelection(List<AxisPointTuple> values) {
			// The base item has no visual selection to update. It only refreshes the buttons that
			// depend on the selection.
			RaisePropertiesChanged("IsClearMasterFilterButtonVisible", "IsDrillUpButtonVisible");
		}
		protected virtual void ProcessMouseClick(IList<AxisPointTuple> axisPointTuples) {
			// Clicks do nothing until a controller exists. After the controller handles a click,
			// listeners receive the new master filter selection.
			if(InteractivityController == null)
				return;
			InteractivityController.ProcessMouseClick(axisPointTuples);
			OnItemSelectionChanged(GetCurrentMasterFilterValues());
		}
		protected void ProcessMouseDoubleClick(MouseButtonEventArgs e, AxisPointTuple axisPointTuple) {
			if(InteractivityController != null && CheckMouseButtonEventArgs(e))
				InteractivityController.ProcessMouseDoubleClick(axisPointTuple);
		}
		protected bool CheckMouseButtonEventArgs(MouseButtonEventArgs e) {
			// Only the left button counts. Double clicks with other buttons are ignored.
			return e.ChangedButton == MouseButton.Left;
		}
		protected void OnItemSelectionChanged(IList<AxisPointTuple> selection) {
			DashboardViewModel.RaiseItemSelectionChanged(DashboardItemName, selection);
		}
		protected void RaiseChanged(bool selectMasterFilterItem, bool selectAffectedItems, bool forceUpdate, XpfItemDataUpdateType updateType) {
			// The update type is stored before the event is raised, so a handler that loads data
			// right away picks it up.
			this.updateType = updateType;
			if(Changed != null)
				Changed(this, new ViewModelChangeEventArgs(DashboardItemName, selectMasterFilterItem, selectAffectedItems, forceUpdate));
		}
		protected void RaiseMouseUp(Func<DataPointInfo> getDataPointInfo = null) {
			DashboardViewModel.RaiseItemMouseUp(this, getDataPointInfo);
		}
		protected void RaiseMouseDown(Func<DataPointInfo> getDataPointInfo = null) {
			DashboardViewModel.RaiseItemMouseDown(this, getDataPointInfo);
		}
		protected void RaiseMouseMove(Func<DataPointInfo> getDataPointInfo = null) {
			DashboardViewModel.RaiseItemMouseMove(this, getDataPointInfo);
		}
		protected void RaiseMouseDoubleClick(Func<DataPointInfo> getDataPointInfo = null) {
			DashboardViewModel.RaiseItemMouseDoubleClick(this, getDataPointInfo);
		}
		protected List<object> GetDataPointPath(AxisPoint axisPoint) {
			// The root point is left out. For example, the path root, 2020, Q1 gives [2020, Q1].
			return axisPoint.RootPath.Where(p => p.Parent != null).Select(p => p.UniqueValue).ToList();
		}
		protected Dictionary<string, IList> GetDrillDownState() {
			return InteractivityController != null ? InteractivityController.GetDrillDownState() : new Dictionary<string, IList>();
		}
		protected string GetThemeName() {
			return ThemeHelper.GetEditorThemeName(DashboardViewModel.DashboardControl);
		}
		protected ClientArea GetClientArea(FrameworkElement element) {
			// The position is measured relative to the dashboard control. The cast to int
			// truncates, so 10.7 becomes 10.
			Point location = element.TranslatePoint(new Point(), DashboardViewModel.DashboardControl);
			return new ClientArea { Left = (int)location.X, Top = (int)location.Y, Width = (int)element.ActualWidth, Height = (int)element.ActualHeight };
		}
		protected virtual void PrepareClientState(ItemViewerClientState state, ILayoutItemProviderService service) {
			state.ViewerArea = GetClientArea(service.FrameworkElement);
		}
		internal ItemViewerClientState GetClientState() {
			ILayoutItemProviderService service = GetItemProviderService();
			// Returns null when no provider service exists or it has no element yet.
			if(service == null || service.FrameworkElement == null)
				return null;
			ItemViewerClientState state = new ItemViewerClientState();
			PrepareClientState(state, service);
			return state;
		}

		public void PerformExport(Stream stream, DashboardExportFormat format, IDashboardExportOptions options) {
			DashboardViewModel.PerformItemExport(stream, DashboardItemName, ExportTitle, format, options);
		}
		public void PerformExport(string filePath, DashboardExportFormat format, IDashboardExportOptions options) {
			PerformExport(filePath, ExportTitle, format, options);
		}
		internal override void PerformExport(string filePath, string title, DashboardExportFormat dashboardExportFormat, IDashboardExportOptions options) {
			// FileMode.Create creates the file or overwrites an existing one. The stream is closed
			// after export, and a null title falls back to ExportTitle.
			using(Stream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
				DashboardViewModel.PerformItemExport(stream, DashboardItemName, title ?? ExportTitle, dashboardExportFormat, options);
		}
		public void ShowPreview() {
			DashboardViewModel.ShowPreview(DashboardItemName, ExportTitle, CreatePrintPreviewProperties(), ItemType);
		}
		TitlePrintPreviewPropertiesViewModel CreatePrintPreviewProperties() {
			// Card, Gauge and Pie share the KPI preview settings. Group and TabContainer use the
			// dashboard-level settings. Other types get the generic item settings.
			switch(ItemType) {
				case DashboardItemType.Chart:
				case DashboardItemType.ScatterChart:
					return new ChartPrintPreviewPropertiesViewModel();
				case DashboardItemType.Grid:
					return new GridPrintPreviewPropertiesViewModel();
				case DashboardItemType.Pivot:
					return new PivotPrintPreviewPropertiesViewModel();
				case DashboardItemType.Map:
					return new MapPrintPreviewPropertiesViewModel();
				case DashboardItemType.RangeFilter:
					return new RangePrintPreviewPropertiesViewModel();
				case DashboardItemType.Treemap:
					return new TreemapPrintPreviewPropertiesViewModel();
				case DashboardItemType.Card:
				case DashboardItemType.Gauge:
				case DashboardItemType.Pie:
					return new KpiPrintPreviewPropertiesViewModel();
				case DashboardItemType.Group:
				case DashboardItemType.TabContainer:
					return new DashboardPrintPreviewPropertiesViewModel();
				default:
					return new DashboardItemPrintPreviewPropertiesViewModel();
			}
		}

		bool IDashboardInteractivityItem.IsCompleteDataNeeded { get { return IsCompleteDataNeeded; } }
		DashboardItemDataInfo IDashboardInteractivityItem.CompleteItemData { get { return CompleteItemData; } }
		void IDashboardInteractivityItem.SetItemData(DashboardItemDataInfo itemData, DashboardItemDataInfo completeItemData) {
			SetItemData(itemData, completeItemData);
		}
		void IDashboardInteractivityItem.AssignClientState(IDashboardInteractivityItem item) {
			AssignClientState(item);
		}
		IList<DimensionFilterValues> IDashboardInteractivityItem.GetMasterFilterValues() {
			return GetMasterFilterValues();
		}
		void IInteractivityClient.SetSelection(List<AxisPointTuple> values) {
			// The flag is reset in finally, so an exception in SetSelection does not leave user
			// events suppressed.
			SuppressUserEvents = true;
			try {
				SetSelection(values);
			} finally {
				SuppressUserEvents = false;
			}
		}
		void IInteractivityClient.RaiseInteractivityPerformed(bool selectMasterFilterItem, bool selectAffectedItems, bool forceUpdate) {
			// Changes that come from the controller always request a DataChanged update.
			RaiseChanged(selectMasterFilterItem, selectAffectedItems, forceUpdate, XpfItemDataUpdateType.DataChanged);
		}
		object IDashboardControlResourceSearcher.FindResource(DashboardControlThemeKeys key) {
			// The resource key is looked up under the editor theme that currently applies to the
			// dashboard control.
			return DashboardViewModel.DashboardControl.FindResource(new DashboardControlThemeKeyExtension() { ResourceKey = key, ThemeName = GetThemeName() });
		}
	}
}
