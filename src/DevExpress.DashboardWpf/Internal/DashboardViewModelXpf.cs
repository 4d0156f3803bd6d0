/*
 * Builds the WPF view model for a whole dashboard. The constructor creates one view model per
 * item, group or tab page name, or only per name in the laid-out subtree in fullscreen mode. It
 * stores them by name in interactivityItems and then mirrors the layout tree in wrappers that look
 * those view models up. Data loading goes through a lazily built DashboardDependencyController,
 * which calls back into LoadData and UpdateMasterFilterValues. Item states and parameter values
 * can be captured, restored or copied from another instance, and export and print preview hand the
 * current dashboard and viewer state to the data service. Drill, filter, selection and mouse
 * notifications from item view models are re-raised through this class's events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Layout;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using DevExpress.DashboardCommon.Printing;
using DevExpress.DashboardCommon.Service;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Mvvm.UI;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Dashboard.Themes;
using DevExpress.Xpf.Editors.Helpers;
using DevExpress.XtraPrinting;

namespace DevExpress.DashboardWpf.Internal {
	public class DashboardViewModelXpf : BaseViewModelXpf, IBaseDashboardViewModel, IDashboardInteractivityItemProvider {
		/// <summary>
		/// Keyed by component name. This one map serves GetItem, GetItemModel, Assign and state
		/// capture, so a name maps to at most one view model.
		/// </summary>
		protected readonly Dictionary<string, IDashboardInteractivityItem> interactivityItems = new Dictionary<string, IDashboardInteractivityItem>();
		readonly IXPFService dataService;
		/// <summary>
		/// When true, only names inside the pane returned by GetLayout get view models (see
		/// GetItemNames).
		/// </summary>
		readonly bool isFullscreenMode;
		/// <summary>
		/// Stays null until DependencyController is first read. Until then AllowLoading is false,
		/// and Assign and SetDashboardState change item states without asking the controller to
		/// update them.
		/// </summary>
		DashboardDependencyController dependencyController;
		bool allowPrintDashboard;
		ParametersViewModel parametersViewModel;
		bool isLoaded;

		/// <summary>
		/// Order matters here: item view models are created before CreateLayoutWrapper runs,
		/// because each wrapper finds its view model by name and falls back to a logical group when
		/// the lookup fails.
		/// </summary>
		public DashboardViewModelXpf(IXPFService dataService, bool isFullscreenMode) {
			this.dataService = dataService;
			this.isFullscreenMode = isFullscreenMode;
			((ISupportServices)this).ServiceContainer.RegisterService(new DashboardService(dataService));
			DashboardError = new DashboardErrorViewModel();
			Title = ViewModelSource.Create(() => new DashboardTitleViewModelXpf(this, new DashboardTitleViewModel(dataService.Dashboard.Title)));
			// GetLayout may return null. Then no layout root is found, no view models are made in
			// fullscreen mode, Layout stays null, and Invalidate does nothing.
			DashboardPane layoutPane = dataService.GetLayout();
			// The search starts at the dashboard's layout root and looks for the node named like
			// the pane. A pane whose Name is null yields the root itself, because FindLayoutNode
			// returns the start node for a null name.
			IDashboardLayoutNode layoutRoot = layoutPane != null ? FindLayoutNode(dataService.Dashboard.LayoutRoot, layoutPane.Name) : null;
			foreach(string itemName in GetItemNames(layoutRoot))
				CreateItemViewModel(itemName);
			Layout = layoutRoot != null ? CreateLayoutWrapper(layoutRoot) : null;
		}

		public event DevExpress.DashboardCommon.DrillActionEventHandler DrillDownPerformed;
		public event DevExpress.DashboardCommon.DrillActionEventHandler DrillUpPerformed;
		public event DevExpress.DashboardCommon.MasterFilterSetEventHandler MasterFilterSet;
		public event DevExpress.DashboardCommon.MasterFilterClearedEventHandler MasterFilterCleared;
		public event DashboardItemMouseActionWpfEventHandler ItemMouseDown;
		public event DashboardItemMouseActionWpfEventHandler ItemMouseUp;
		public event DashboardItemMouseActionWpfEventHandler ItemMouseMove;
		public event DashboardItemMouseActionWpfEventHandler ItemMouseDoubleClick;
		public event DashboardItemMouseWpfEventHandler ItemMouseEnter;
		public event DashboardItemMouseWpfEventHandler ItemMouseLeave;
		public event DashboardItemMouseWpfEventHandler ItemMouseWheel;
		public event DashboardItemVisualInteractivityWpfEventHandler ItemVisualInteractivity;
		public event DashboardItemSelectionChangedWpfEventHandler ItemSelectionChanged;

		public DashboardControl DashboardControl { get; set; }
		public DashboardTitleViewModelXpf Title { get; private set; }
		public IDashboardItemWrapper Layout { get; private set; }
		public DashboardErrorViewModel DashboardError { get; private set; }
		public ParametersViewModel ParametersViewModel {
			get { return parametersViewModel; }
			set { SetProperty(ref parametersViewModel, value, "ParametersViewModel"); }
		}
		public ExportViewModel ExportViewModel { get; set; }
		/// <summary>
		/// Becomes true after the first LoadData that passes AllowLoading, and this class never
		/// sets it back to false.
		/// </summary>
		public bool IsLoaded { get { return isLoaded; } }
		public bool UseNeutralFilterMode { get; private set; }
		/// <summary>
		/// Both parts are needed: LoadData calls the controller field directly and then calls
		/// DashboardControl.DataLoaded.
		/// </summary>
		public virtual bool AllowLoading { get { return DashboardControl != null && dependencyController != null; } }
		public bool AllowParameters {
			// True only when the control shows the parameters button and a parameters view model
			// with at least one parameter model exists.
			get { return DashboardControl != null && DashboardControl.ShowParametersButton && ParametersViewModel != null && ParametersViewModel.ParameterModels.Any(); }
		}
		public bool AllowPrintDashboard {
			get { return allowPrintDashboard; }
			// Raises PropertyChanged on every assignment, even when the value has not changed.
			set {
				allowPrintDashboard = value;
				RaisePropertyChanged("AllowPrintDashboard");
			}
		}
		public override string ExportTitle { get { return Title.Title; } }
		/// <summary>
		/// Filters the map down to the entries that are BaseDashboardItemViewModelXpf, which are
		/// the ones the bulk setters, state and export code work on.
		/// </summary>
		IEnumerable<BaseDashboardItemViewModelXpf> ItemViewModels { get { return interactivityItems.Values.OfType<BaseDashboardItemViewModelXpf>(); } }
		/// <summary>
		/// The controller is built once, on first read. Its OnLoadData and OnChanged events are
		/// wired back to LoadData and UpdateMasterFilterValues only at creation, so the handlers
		/// are attached a single time.
		/// </summary>
		DashboardDependencyController DependencyController {
			get {
				if(dependencyController == null) {
					dependencyController = new DashboardDependencyController(dataService.Dashboard, this);
					dependencyController.OnLoadData += (s, e) => LoadData();
					dependencyController.OnChanged += (s, e) => UpdateMasterFilterValues();
				}
				return dependencyController;
			}
		}
		BindableBase IBaseDashboardViewModel.Title { get { return Title; } }

		/// <summary>
		/// In fullscreen mode the names come from the layout subtree, and a null root gives no
		/// names at all. Otherwise every item, group and tab page in the dashboard is listed,
		/// whether or not it appears in the layout.
		/// </summary>
		IEnumerable<string> GetItemNames(IDashboardLayoutNode layoutRoot) {
			Dashboard dashboard = dataService.Dashboard;
			if(isFullscreenMode)
				return layoutRoot != null ? GetNodeNames(layoutRoot) : Enumerable.Empty<string>();
			return dashboard.Items.Select(item => item.ComponentName)
				.Concat(dashboard.Groups.Select(group => group.ComponentName))
				.Concat(dashboard.TabPages.Select(page => page.ComponentName));
		}
		/// <summary>
		/// Only DashboardLayoutGroup nodes have children. Any other node counts as a leaf and
		/// yields an empty sequence.
		/// </summary>
		static IEnumerable<IDashboardLayoutNode> GetChildNodes(IDashboardLayoutNode node) {
			DevExpress.DashboardCommon.DashboardLayoutGroup group = node as DevExpress.DashboardCommon.DashboardLayoutGroup;
			return group != null ? group.ChildNodes.Cast<IDashboardLayoutNode>() : Enumerable.Empty<IDashboardLayoutNode>();
		}
		/// <summary>
		/// Depth-first, parent before children, and the first match wins. For example, with a root
		/// group holding items "chart1" and "grid1", searching for "grid1" checks the root, then
		/// "chart1", then returns the "grid1" node. A null node or name returns the start node
		/// unchanged.
		/// </summary>
		static IDashboardLayoutNode FindLayoutNode(IDashboardLayoutNode node, string itemName) {
			if(node == null || itemName == null || node.DashboardItemName == itemName)
				return node;
			return GetChildNodes(node).Select(child => FindLayoutNode(child, itemName)).FirstOrDefault(found => found != null);
		}
		/// <summary>
		/// Collects names in pre-order and skips nodes whose DashboardItemName is null or empty,
		/// while still descending into their children.
		/// </summary>
		static IEnumerable<string> GetNodeNames(IDashboardLayoutNode node) {
			IEnumerable<string> names = string.IsNullOrEmpty(node.DashboardItemName) ? Enumerable.Empty<string>() : new[] { node.DashboardItemName };
			return names.Concat(GetChildNodes(node).SelectMany(GetNodeNames));
		}
		/// <summary>
		/// Tab pages are tested before groups, and groups before ordinary items. A name that
		/// matches none of them and has no DashboardItem gets no view model and no map entry.
		/// </summary>
		void CreateItemViewModel(string itemName) {
			Dashboard dashboard = dataService.Dashboard;
			XpfItemModel itemModel = dataService.GetItemModel(itemName);
			BaseDashboardItemViewModelXpf viewModel;
			if(dashboard.TabPages.ContainsName(itemName))
				viewModel = ViewModelSource.Create(() => new TabPageViewModelXpf(this, itemName));
			else if(dashboard.Groups.ContainsName(itemName))
				viewModel = ViewModelSource.Create(() => new GroupViewModelXpf(this, itemName));
			else if(itemModel.DashboardItem != null)
				viewModel = CreateItemViewModel(itemModel);
			else
				return;
			// Every created view model, tab pages and groups included, is first updated from the
			// service's item model. Storing by key replaces any earlier entry with the same name.
			viewModel.Update(itemModel);
			interactivityItems[itemName] = viewModel;
		}
		/// <summary>
		/// The first matching test wins, so order matters wherever one view model type derives from
		/// another. ScatterChart is tested before Chart, and BoundImage before Image. A tab
		/// container is recognised by its item type rather than its view model, and anything
		/// unmatched becomes a custom item view model.
		/// </summary>
		BaseDashboardItemViewModelXpf CreateItemViewModel(XpfItemModel itemModel) {
			string name = itemModel.Name;
			DashboardItem item = itemModel.DashboardItem;
			DashboardItemViewModel itemViewModel = itemModel.ViewModel;
			if(item is TabContainerDashboardItem)
				return ViewModelSource.Create(() => new TabContainerViewModelXpf(this, name));
			if(itemViewModel is ScatterChartDashboardItemViewModel)
				return ViewModelSource.Create(() => new ScatterChartItemViewModelXpf(this, name, item));
			if(itemViewModel is ChartDashboardItemViewModel)
				return ViewModelSource.Create(() => new ChartItemViewModelXpf(this, name, item));
			if(itemViewModel is PieDashboardItemViewModel)
				return ViewModelSource.Create(() => new PieItemViewModelXpf(this, name, item));
			if(itemViewModel is CardDashboardItemViewModel)
				return ViewModelSource.Create(() => new CardItemViewModelXpf(this, name));
			if(itemViewModel is GaugeDashboardItemViewModel)
				return ViewModelSource.Create(() => new GaugeItemViewModelXpf(this, name));
			if(itemViewModel is GridDashboardItemViewModel)
				return ViewModelSource.Create(() => new GridItemViewModelXpf(this, name));
			if(itemViewModel is MapDashboardItemViewModel)
				return ViewModelSource.Create(() => new MapItemViewModelXpf(this, name));
			if(itemViewModel is RangeFilterDashboardItemViewModel)
				return ViewModelSource.Create(() => new RangeItemViewModelXpf(this, name));
			if(itemViewModel is BoundImageDashboardItemViewModel)
				return ViewModelSource.Create(() => new BoundImageItemViewModelXpf(this, name));
			if(itemViewModel is ImageDashboardItemViewModel)
				return ViewModelSource.Create(() => new ImageItemViewModelXpf(this, name));
			if(itemViewModel is ComboBoxDashboardItemViewModel)
				return ViewModelSource.Create(() => new ComboBoxDashboardItemViewModelXpf(this, name));
			if(itemViewModel is ListBoxDashboardItemViewModel)
				return ViewModelSource.Create(() => new ListBoxDashboardItemViewModelXpf(this, name));
			if(itemViewModel is TreeViewDashboardItemViewModel)
				return ViewModelSource.Create(() => new TreeViewDashboardItemViewModelXpf(this, name));
			if(itemViewModel is TextBoxDashboardItemViewModel)
				return ViewModelSource.Create(() => new TextBoxItemViewModelXpf(this, name));
			if(itemViewModel is TreemapDashboardItemViewModel)
				return ViewModelSource.Create(() => new TreemapItemViewModelXpf(this, name));
			if(itemViewModel is PivotDashboardItemViewModel)
				return ViewModelSource.Create(() => new PivotItemViewModelXpf(this, name));
			return ViewModelSource.Create(() => new CustomItemViewModelXpf(this, name));
		}
		/// <summary>
		/// Recursively mirrors the layout tree. A node whose name is null or has no view model in
		/// the map gets a new logical group view model, so every wrapper has a ViewModel.
		/// </summary>
		DashboardItemWrapper CreateLayoutWrapper(IDashboardLayoutNode node) {
			DashboardItemWrapper wrapper = new DashboardItemWrapper() { DashboardLayoutNode = node };
			BaseDashboardItemViewModelXpf itemViewModel = GetItemModel(node.DashboardItemName);
			wrapper.ViewModel = itemViewModel != null ? (ILayoutItemViewModel)itemViewModel : CreateLogicalGroupViewModel();
			foreach(IDashboardLayoutNode child in GetChildNodes(node))
				wrapper.AddChild(CreateLayoutWrapper(child));
			return wrapper;
		}
		public override IList<string> GetPdfProperties() {
			return PdfPropertiesContainer.ExportToPdfDashboardOptions;
		}
		public LayoutGroupViewModel CreateLogicalGroupViewModel() {
			return ViewModelSource.Create(() => new LayoutGroupViewModel(this));
		}
		public ParametersViewModel CreateParametersViewModel() {
			return ViewModelSource.Create(() => new ParametersViewModel(this));
		}
		public ExportViewModel CreateExportViewModel() {
			return ViewModelSource.Create(() => new ExportViewModel(this));
		}
		/// <summary>
		/// With no Layout the action is dropped. Without a DashboardControl it runs at once.
		/// Otherwise it is handed to the control, which is then asked to invalidate.
		/// </summary>
		public virtual void Invalidate(Action action) {
			if(Layout == null)
				return;
			if(DashboardControl == null) {
				action();
				return;
			}
			DashboardControl.Add(action);
			DashboardControl.Invalidate();
		}

		/// <summary>
		/// Returns null for a null name, an unknown name, or an entry that is not a
		/// BaseDashboardItemViewModelXpf.
		/// </summary>
		public BaseDashboardItemViewModelXpf GetItemModel(string dashboardItemName) {
			IDashboardInteractivityItem item;
			if(dashboardItemName == null || !interactivityItems.TryGetValue(dashboardItemName, out item))
				return null;
			return item as BaseDashboardItemViewModelXpf;
		}
		/// <summary>
		/// When the tab page holds a single item that has a view model, commands go to that item.
		/// Otherwise they go to the page view model, which may itself be null.
		/// </summary>
		public BaseDashboardItemViewModelXpf GetActualPageCommandViewModel(string tabPageName) {
			BaseDashboardItemViewModelXpf page = GetItemModel(tabPageName);
			DashboardItem singleItem = DashboardExportModelConfigurator.GetSingleItemInTabPage(dataService.Dashboard, tabPageName);
			BaseDashboardItemViewModelXpf singleItemViewModel = singleItem != null ? GetItemModel(singleItem.ComponentName) : null;
			return singleItemViewModel ?? page;
		}
		/// <summary>
		/// The caption is suppressed only when the item sits in a page that shows its child as
		/// itself and that child is this item. In every other case the incoming showCaption is
		/// returned.
		/// </summary>
		internal virtual bool GetItemShowCaption(bool showCaption, string itemName) {
			BaseDashboardItemViewModelXpf item = GetItemModel(itemName);
			BaseDashboardItemViewModelXpf page = item != null ? GetItemModel(item.GetParentPageName()) : null;
			if(page != null && page != item && page.ShowChildItemAsParent && page.ActualItemViewModelXpf == item)
				return false;
			return showCaption;
		}
		public void SetAllowPrintDashboardItems(bool allow) {
			foreach(BaseDashboardItemViewModelXpf item in ItemViewModels)
				item.AllowPrintDashboardItems = allow;
		}
		public void SetAllowMaximizeDashboardItems(bool allow) {
			foreach(BaseDashboardItemViewModelXpf item in ItemViewModels)
				item.AllowMaximizeDashboardItems = allow;
		}
		/// <summary>
		/// The flag is stored before the items are notified, so any item that reads it back through
		/// this view model sees the new value.
		/// </summary>
		public void SetUseNeutralFilterMode(bool useNeutralFilterMode) {
			UseNeutralFilterMode = useNeutralFilterMode;
			foreach(BaseDashboardItemViewModelXpf item in ItemViewModels)
				item.UpdateNeutralFilterMode();
		}
		/// <summary>
		/// The previous page name is read before the change so that it can go into the event. For
		/// example, switching container "tc" from "p1" to "p2" raises SelectedTabPageChanged("tc",
		/// "p1", "p2"). Selecting "p1" again, deselecting, or having no control raises nothing.
		/// </summary>
		public void SetSelectedTabPage(string tabContainerName, string tabPageName, bool isSelected) {
			BaseDashboardItemViewModelXpf tabContainer = GetItemModel(tabContainerName);
			if(tabContainer == null)
				return;
			string previousPageName = tabContainer.ItemState.TabPageName;
			tabContainer.SetSelectedTabPage(tabPageName, isSelected);
			if(isSelected && previousPageName != tabPageName && DashboardControl != null) {
				DashboardControl.RaiseSelectedTabPageChanged(new SelectedTabPageChangedEventArgs(tabContainerName, previousPageName, tabPageName));
			}
		}

		/// <summary>
		/// Reading DependencyController here builds the controller if needed, which is one of the
		/// ways AllowLoading can become true.
		/// </summary>
		public void InvalidateAllItems() {
			DependencyController.InvalidateAllItems();
		}
		public virtual void InvalidateItem(string dashboardItemName) {
			DependencyController.UpdateItem(dashboardItemName);
		}
		/// <summary>
		/// Does nothing until DashboardControl is set and the controller exists. The controller
		/// first appears when InvalidateAllItems, InvalidateItem or GetMasterItemsState reads
		/// DependencyController.
		/// </summary>
		public void LoadData() {
			if(!AllowLoading)
				return;
			// The error view model is passed in so that the controller's load can report into it.
			dependencyController.LoadData(DashboardError);
			isLoaded = true;
			// The title's filter list is rebuilt after loading so that it reflects the item values
			// that were just loaded, and the control is told about the data last.
			UpdateMasterFilterValues();
			DashboardControl.DataLoaded();
		}
		public List<DashboardItemState> GetMasterItemsState(string dashboardItemName) {
			return DependencyController.GetMasterItemsState(dashboardItemName);
		}
		/// <summary>
		/// Only items that support visual interactivity take part. The args are built from each
		/// item's current flags, shown to the ItemVisualInteractivity handlers, and then stored on
		/// the item, so the item keeps the same instance the handlers received.
		/// </summary>
		public void ActualizeInteractivity() {
			foreach(BaseDashboardItemViewModelXpf item in ItemViewModels.Where(i => i.SupportsVisualInteractivity)) {
				DashboardItemVisualInteractivityWpfEventArgs args = new DashboardItemVisualInteractivityWpfEventArgs(item.DashboardItemName, item.IsHighlightEnabled, item.IsInteractivityEnabled);
				if(ItemVisualInteractivity != null)
					ItemVisualInteractivity(this, args);
				item.VisualInteractivity = args;
			}
		}
		/// <summary>
		/// Matches items by name with another view model and copies its visual interactivity args.
		/// Items with no counterpart, or whose counterpart has none, are left alone, and the
		/// selection is refreshed only for items that were copied.
		/// </summary>
		public void AssignVisualInteractivity(DashboardViewModelXpf viewModel) {
			foreach(BaseDashboardItemViewModelXpf item in ItemViewModels) {
				BaseDashboardItemViewModelXpf source = viewModel.GetItemModel(item.DashboardItemName);
				if(source != null && source.VisualInteractivity != null) {
					item.VisualInteractivity = source.VisualInteractivity;
					item.RefreshSelection();
				}
			}
		}
		/// <summary>
		/// Only names present in both maps are considered, and names found only in the source are
		/// ignored. Returns true when any item reported a change, and asks the controller, if it
		/// exists, to update each changed item.
		/// </summary>
		public bool Assign(DashboardViewModelXpf viewModel) {
			bool changed = false;
			foreach(KeyValuePair<string, IDashboardInteractivityItem> pair in interactivityItems) {
				IDashboardInteractivityItem source;
				if(viewModel.interactivityItems.TryGetValue(pair.Key, out source) && AssignItemState(pair.Value, source)) {
					changed = true;
					if(dependencyController != null)
						dependencyController.UpdateItem(pair.Key);
				}
			}
			return changed;
		}
		protected virtual bool AssignItemState(IDashboardInteractivityItem affectedItem, IDashboardInteractivityItem item) {
			return affectedItem.Assign(item);
		}
		/// <summary>
		/// Null and empty item states are left out. Each kept state is copied into a new object,
		/// with the tab page name set on the copy as well, so later changes to live items do not
		/// alter the returned snapshot. Every dashboard parameter is recorded with its name,
		/// current value and type.
		/// </summary>
		public DashboardState GetDashboardState() {
			List<DashboardItemState> items = new List<DashboardItemState>();
			foreach(DashboardItemState state in GetCurrentItemStates().Where(s => s != null && !s.IsEmpty())) {
				DashboardItemState copy = new DashboardItemState(state.ItemName);
				copy.Assign(state);
				copy.TabPageName = state.TabPageName;
				items.Add(copy);
			}
			List<DashboardParameterState> parameters = dataService.Dashboard.Parameters.Select(p => new DashboardParameterState(p.Name, p.Value, p.Type)).ToList();
			return new DashboardState { Items = items, Parameters = parameters };
		}
		/// <summary>
		/// A null state, or one with no Items, resets every item view model to an empty state.
		/// Parameter values are applied before item states, and a parameter name that the indexer
		/// resolves to null is skipped.
		/// </summary>
		public void SetDashboardState(DashboardState state) {
			List<DashboardItemState> states = state != null && state.Items != null ? state.Items : new List<DashboardItemState>();
			if(state != null && state.Parameters != null)
				foreach(DashboardParameterState parameterState in state.Parameters) {
					DashboardParameter parameter = dataService.Dashboard.Parameters[parameterState.Name];
					if(parameter != null)
						parameter.Value = parameterState.Value;
				}
			foreach(BaseDashboardItemViewModelXpf item in ItemViewModels) {
				// Items absent from the supplied state get a new empty state. For example,
				// restoring a state that lists only "grid1" also clears any selection on "chart1".
				// Items whose state already equals the target are skipped, so the controller is
				// not asked to update them.
				DashboardItemState itemState = states.FirstOrDefault(s => s.ItemName == item.DashboardItemName) ?? new DashboardItemState(item.DashboardItemName);
				if(itemState.IsEquals(item.ItemState))
					continue;
				item.SetItemState(itemState);
				if(dependencyController != null)
					dependencyController.UpdateItem(item.DashboardItemName);
			}
			UpdateMasterFilterValues();
		}
		/// <summary>
		/// Reads states from every map entry, including entries that are not
		/// BaseDashboardItemViewModelXpf, and drops the null ones.
		/// </summary>
		protected virtual List<DashboardItemState> GetCurrentItemStates() {
			return interactivityItems.Values.Select(item => item.ItemState).Where(s => s != null).ToList();
		}
		/// <summary>
		/// Collects the master-filter values of each item whose actual master filter mode is not
		/// None. The title receives null rather than an empty list when there are none.
		/// </summary>
		void UpdateMasterFilterValues() {
			List<TitleMasterFilterValue> values = ItemViewModels
				.Where(item => item.ActualMasterFilterMode != DashboardItemMasterFilterMode.None)
				.SelectMany(item => item.MasterFilterValues)
				.Select(filterValues => new TitleMasterFilterValue(filterValues))
				.ToList();
			Title.MasterFilterValues = values.Count > 0 ? values : null;
		}

		public IDashboardInteractivityItem GetItem(string name) {
			IDashboardInteractivityItem item;
			return name != null && interactivityItems.TryGetValue(name, out item) ? item : null;
		}
		public IEnumerable<string> GetItems() {
			return interactivityItems.Keys;
		}
		protected virtual IDashboardInteractivityItem GetMasterItem(string name) {
			return GetItem(name);
		}
		/// <summary>
		/// The name must belong to a BaseDashboardItemViewModelXpf entry, since the result of
		/// GetItemModel is used without a null check.
		/// </summary>
		protected virtual DashboardItemDataInfo GetItemData(string name, List<DashboardItemState> masterItemStates) {
			return GetItemModel(name).GetData(masterItemStates);
		}
		protected virtual void RaiseInitialState(SetInitialDashboardStateWpfEventArgs args) {
			if(DashboardControl != null)
				DashboardControl.RaiseInitialState(args);
		}
		/// <summary>
		/// The explicit interface members forward to protected virtual ones, so subclasses change
		/// the provider's behaviour by overriding those.
		/// </summary>
		IDashboardInteractivityItem IDashboardInteractivityItemProvider.GetMasterItem(string name) {
			return GetMasterItem(name);
		}
		DashboardItemDataInfo IDashboardInteractivityItemProvider.GetItemData(string name, List<DashboardItemState> masterItemStates) {
			return GetItemData(name, masterItemStates);
		}
		List<DashboardItemState> IDashboardInteractivityItemProvider.GetCurrentItemStates() {
			return GetCurrentItemStates();
		}
		void IDashboardInteractivityItemProvider.RaiseInitialState(SetInitialDashboardStateWpfEventArgs args) {
			RaiseInitialState(args);
		}
		/// <summary>
		/// A state for an unknown name, or for a non-view-model entry, is ignored.
		/// </summary>
		void IDashboardInteractivityItemProvider.SetItemState(DashboardItemState itemState) {
			BaseDashboardItemViewModelXpf item = GetItemModel(itemState.ItemName);
			if(item != null)
				item.SetItemState(itemState);
		}

		/// <summary>
		/// The drill direction picks which event fires. The values are copied into a new list for
		/// the event args, so drillDownValues must not be null.
		/// </summary>
		internal void RaiseDrillAction(string itemName, bool isDrillUp, IEnumerable<object> drillDownValues) {
			DevExpress.DashboardCommon.DrillActionEventHandler handler = isDrillUp ? DrillUpPerformed : DrillDownPerformed;
			if(handler != null)
				handler(this, new DevExpress.DashboardCommon.DrillActionEventArgs(itemName, drillDownValues.ToList()));
		}
		/// <summary>
		/// The range selection is passed only for range filters. Otherwise the args get null in its
		/// place.
		/// </summary>
		internal void RaiseMasterFilterSet(string itemName, DashboardItemState itemState, bool isRangeFilter) {
			if(MasterFilterSet != null)
				MasterFilterSet(this, new DevExpress.DashboardCommon.MasterFilterSetEventArgs(itemName, itemState.MasterFilterValues, isRangeFilter ? itemState.RangeFilterState.Selection : null));
		}
		internal void RaiseMasterFilterCleared(string itemName) {
			if(MasterFilterCleared != null)
				MasterFilterCleared(this, new DevExpress.DashboardCommon.MasterFilterClearedEventArgs(itemName));
		}
		internal void RaiseItemSelectionChanged(string itemName, IList<AxisPointTuple> selection) {
			if(ItemSelectionChanged != null)
				ItemSelectionChanged(this, new DashboardItemSelectionChangedWpfEventArgs(itemName, selection));
		}
		internal void RaiseItemMouseUp(BaseDashboardItemViewModelXpf item, Func<DataPointInfo> getDataPointInfo) {
			RaiseItemMouseAction(ItemMouseUp, item, getDataPointInfo);
		}
		internal void RaiseItemMouseDown(BaseDashboardItemViewModelXpf item, Func<DataPointInfo> getDataPointInfo) {
			RaiseItemMouseAction(ItemMouseDown, item, getDataPointInfo);
		}
		internal void RaiseItemMouseMove(BaseDashboardItemViewModelXpf item, Func<DataPointInfo> getDataPointInfo) {
			RaiseItemMouseAction(ItemMouseMove, item, getDataPointInfo);
		}
		internal void RaiseItemMouseDoubleClick(BaseDashboardItemViewModelXpf item, Func<DataPointInfo> getDataPointInfo) {
			RaiseItemMouseAction(ItemMouseDoubleClick, item, getDataPointInfo);
		}
		internal void RaiseItemMouseEnter(BaseDashboardItemViewModelXpf item) {
			RaiseItemMouse(ItemMouseEnter, item);
		}
		internal void RaiseItemMouseLeave(BaseDashboardItemViewModelXpf item) {
			RaiseItemMouse(ItemMouseLeave, item);
		}
		internal void RaiseItemMouseWheel(BaseDashboardItemViewModelXpf item) {
			RaiseItemMouse(ItemMouseWheel, item);
		}
		void RaiseItemMouse(DashboardItemMouseWpfEventHandler handler, BaseDashboardItemViewModelXpf item) {
			if(handler != null)
				handler(this, new DashboardItemMouseWpfEventArgs(item.DashboardItemName));
		}
		/// <summary>
		/// The data point callback runs only when a handler is attached, so the point lookup is
		/// skipped when nobody listens. A null callback gives the args null data point info.
		/// </summary>
		void RaiseItemMouseAction(DashboardItemMouseActionWpfEventHandler handler, BaseDashboardItemViewModelXpf item, Func<DataPointInfo> getDataPointInfo) {
			if(handler != null)
				handler(this, new DashboardItemMouseActionWpfEventArgs(item.DashboardItemName, item.MultiDimensionalData, getDataPointInfo != null ? getDataPointInfo() : null));
		}

		/// <summary>
		/// The printable component is built from the current dashboard state, so it reflects the
		/// live filters and selections.
		/// </summary>
		public IPrintable GetPrintableComponent(string dashboardItemName) {
			return dataService.GetPrintableComponent(dashboardItemName, GetDashboardState());
		}
		/// <summary>
		/// Items whose GetClientState returns null are left out of the viewer state.
		/// </summary>
		ViewerState GetViewerState() {
			ViewerState viewerState = new ViewerState();
			foreach(BaseDashboardItemViewModelXpf item in ItemViewModels) {
				ItemViewerClientState clientState = item.GetClientState();
				if(clientState != null)
					viewerState.ItemsState[item.DashboardItemName] = clientState;
			}
			return viewerState;
		}
		/// <summary>
		/// A null item name with EntireDashboard mode exports the whole dashboard under the title's
		/// text.
		/// </summary>
		public void PerformExport(Stream stream, DashboardExportFormat format, IDashboardExportOptions options) {
			dataService.PerformExport(stream, null, ExportTitle, format, DashboardExportMode.EntireDashboard, GetDashboardState(), GetViewerState(), options);
		}
		/// <summary>
		/// FileMode.Create replaces any existing file. A null title falls back to ExportTitle, and
		/// the stream is closed when the export returns or throws.
		/// </summary>
		internal override void PerformExport(string filePath, string title, DashboardExportFormat dashboardExportFormat, IDashboardExportOptions options) {
			using(Stream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
				dataService.PerformExport(stream, null, title ?? ExportTitle, dashboardExportFormat, DashboardExportMode.EntireDashboard, GetDashboardState(), GetViewerState(), options);
		}
		internal void PerformItemExport(Stream stream, string itemName, string title, DashboardExportFormat format, IDashboardExportOptions options) {
			dataService.PerformExport(stream, itemName, title, format, DashboardExportMode.SingleItem, GetDashboardState(), GetViewerState(), options);
		}
		public void ShowExport(DashboardExportFormat format) {
			ExportViewModel.ShowExport(this, format);
		}
		public virtual void ShowPreview() {
			ShowPreview(null, ExportTitle, new DashboardPrintPreviewPropertiesViewModel(), null);
		}
		/// <summary>
		/// DashboardControl must be set, because the preview options, the template lookup and the
		/// behaviour collection all come from it. A null itemName previews the entire dashboard,
		/// and any other name previews that single item.
		/// </summary>
		internal void ShowPreview(string itemName, string title, TitlePrintPreviewPropertiesViewModel properties, DashboardItemType? itemType) {
			DashboardPrintPreviewOptions options = DashboardControl.PrintPreviewOptions;
			properties.Initialize(options, title, itemType);
			DashboardExportMode mode = itemName == null ? DashboardExportMode.EntireDashboard : DashboardExportMode.SingleItem;
			Tuple<IReportHolder, ExportInfo> reportInfo = dataService.GetReportInfo(options, GetDashboardState(), GetViewerState(), mode, itemName, title);
			PrintPreviewViewModelXpf preview = ViewModelSource.Create(() => new PrintPreviewViewModelXpf(this, reportInfo, properties, itemType.HasValue ? itemType.Value.ToString() : null));
			DialogService dialog = new DialogService();
			dialog.ViewTemplate = (DataTemplate)FindResource(DashboardControlThemeKeys.PrintPreviewTemplate);
			// The dialog service is attached to the control only for the duration of ShowDialog
			// and is removed once it returns.
			BehaviorCollection behaviors = Interaction.GetBehaviors(DashboardControl);
			behaviors.Add(dialog);
			((IDialogService)dialog).ShowDialog((IEnumerable<UICommand>)null, preview.Caption, preview);
			behaviors.Remove(dialog);
		}
		/// <summary>
		/// Looks the key up under the control's current editor theme name, so the template matches
		/// the active theme.
		/// </summary>
		object FindResource(DashboardControlThemeKeys key) {
			return DashboardControl.FindResource(new DashboardControlThemeKeyExtension() { ResourceKey = key, ThemeName = ThemeHelper.GetEditorThemeName(DashboardControl) });
		}
		/// <summary>
		/// Does nothing when there is no control or the control has no layout manager.
		/// </summary>
		public void SaveDashboardLayout(Stream stream) {
			DashboardLayoutManager layoutManager = DashboardControl != null ? DashboardControl.GetLayoutManager() : null;
			if(layoutManager != null)
				layoutManager.SaveLayoutToStream(stream);
		}
		/// <summary>
		/// Does nothing when there is no control or the control has no layout manager.
		/// </summary>
		public void LoadDashboardLayout(Stream stream) {
			DashboardLayoutManager layoutManager = DashboardControl != null ? DashboardControl.GetLayoutManager() : null;
			if(layoutManager != null)
				layoutManager.RestoreLayoutFromStream(stream);
		}
	}
	/// <summary>
	/// A placeholder view model that never loads data, because AllowLoading is fixed at false. It
	/// is not in fullscreen mode, and it creates its parameters view model up front.
	/// </summary>
	public class NullDashboardViewModel : DashboardViewModelXpf {
		public NullDashboardViewModel(IXPFService dataService) : base(dataService, false) {
			ParametersViewModel = CreateParametersViewModel();
		}
		public override bool AllowLoading { get { return false; } }
	}
}
