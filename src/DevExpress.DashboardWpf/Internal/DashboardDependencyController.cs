/*
 * Tracks which dashboard items filter which others and decides which items must reload their data
 * after a selection changes. The constructor builds two maps from the dashboard, item to its
 * master filter items and master to the items it affects, and subscribes to every item's events.
 * Item changes and the public invalidation methods mark items unloaded and record in ItemToMaster
 * which masters should filter each one. OnLoadData is then raised, either at once or after a
 * restartable timer, and LoadData(dashboardError) applies any initial state on its first call,
 * hands the pending map to the data loader and starts ItemToMaster afresh.
 * ViewModelChangeEventArgs carries the flags that OnItemChanged reads, and
 * DrillDownInteractivityBehavior turns clicks into drill-down steps.
 */
using System;
using System.Threading;
using System.Windows.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native;
using DevExpress.Mvvm;
using DevExpress.DashboardCommon.ViewerData;

namespace DevExpress.DashboardWpf.Internal {
    public class DashboardDependencyController {
        /// <summary>
        /// Delay in milliseconds that OnItemChanged waits, restarting on each new change, before
        /// raising OnLoadData.
        /// </summary>
        internal static int InteractivityTimerInterval = 350;//ms

        /// <summary>
        /// Keys are every item name from the provider; values keep only masters the provider
        /// resolves as master items.
        /// </summary>
        readonly Dictionary<string, IList<string>> itemToMasterGraph = new Dictionary<string, IList<string>>();
        /// <summary>
        /// Keys are every item name from the provider, taken as a possible master; values keep only
        /// affected items the provider resolves.
        /// </summary>
        readonly Dictionary<string, IList<string>> masterToItemGraph = new Dictionary<string, IList<string>>();
        readonly DevExpress.DashboardCommon.Dashboard dashboard;
        readonly IDashboardInteractivityItemProvider itemProvider;
        readonly DispatcherTimer timer;
        /// <summary>
        /// Belongs to the load currently in flight and is cancelled when a newer load starts.
        /// </summary>
        CancellationTokenSource cancellationTokenSource;

        protected Dictionary<string, IList<string>> ItemToMasterGraph { get { return itemToMasterGraph; } }
        protected Dictionary<string, IList<string>> MasterToItemGraph { get { return masterToItemGraph; } }
        protected IDashboardInteractivityItemProvider ItemProvider { get { return itemProvider; } }
        /// <summary>
        /// Items waiting for reload, each mapped to the masters whose state should filter it;
        /// LoadData swaps it for an empty map.
        /// </summary>
        protected Dictionary<string, IList<string>> ItemToMaster { get; private set; }

        public event EventHandler OnChanged;
        public event EventHandler OnLoadData;
        bool isFirstLoad = true;

        public DashboardDependencyController(DevExpress.DashboardCommon.Dashboard dashboard, IDashboardInteractivityItemProvider itemProvider) {
            this.dashboard = dashboard;
            this.itemProvider = itemProvider;
            // Each item is registered both as a filtered item and as a possible master, so both
            // graphs get a key for every name.
            foreach(string name in itemProvider.GetItems()) {
                FillMasterFilterItems(name);
                FillAffectedItems(name);                
                IDashboardInteractivityItem item = itemProvider.GetItem(name);
                item.Changed += OnItemChanged;
                // Finished loads raise OnChanged only; OnLoadData is not raised here.
                item.OnLoaded += (sender, e) => RaiseItemChanged(sender);
            }
            timer = new DispatcherTimer();
            // Interval is built in ticks, so 350 ms gives 3,500,000 ticks.
            timer.Interval = new TimeSpan(InteractivityTimerInterval * TimeSpan.TicksPerMillisecond);
            timer.Tick += OnTimerTick;
        }
        public void InvalidateAllItems() {
            ItemToMaster = new Dictionary<string, IList<string>>();
            foreach(KeyValuePair<string, IList<string>> keyValuePair in itemToMasterGraph) {
                string itemName = keyValuePair.Key;
                IList<string> masterItemNames = new List<string>(keyValuePair.Value);
                foreach(string masterItemName in keyValuePair.Value) {
                    // Only masters that in turn filter this item are candidates for removal; they
                    // are dropped unless MasterItemHasSelection says this master should win.
                    if(itemToMasterGraph.ContainsKey(masterItemName) && itemToMasterGraph[masterItemName].Contains(itemName) && !MasterItemHasSelection(itemName, masterItemName))
                        masterItemNames.Remove(masterItemName);
                }
                InvalidateItem(itemName, masterItemNames);
            }
            RaiseLoadData();
        }
        protected virtual void LoadData(Dictionary<string, IList<string>> itemToMasterGraph, Dictionary<string, List<DashboardItemState>> initialStates, DashboardErrorViewModel dashboardError) {
            DevExpress.DashboardWpf.DashboardControl dashboardControl = itemProvider.DashboardControl;
            // A newer request cancels the previous load's token before the new token is created.
            if(cancellationTokenSource != null && !cancellationTokenSource.IsCancellationRequested)
                cancellationTokenSource.Cancel();
            cancellationTokenSource = new CancellationTokenSource();
            // PreferLocal asks the dashboard control's own service container for the loader first.
            IDashboardDataLoader dataLoader = dashboardControl.ServiceContainer.GetService<IDashboardDataLoader>(ServiceSearchMode.PreferLocal);
            dataLoader.Load(itemToMasterGraph, initialStates, itemProvider, cancellationTokenSource.Token, dashboardError);
        }
        void FillMasterFilterItems(string itemName) {
            List<string> masterItemNames = new List<string>();
            // Masters named by the dashboard but not resolved by the provider are skipped, so the
            // graph holds only interactive masters.
            foreach(string masterItemName in DashboardExportModelConfigurator.GetMasterFilterItems(dashboard, itemName))
                if(itemProvider.GetMasterItem(masterItemName) != null)
                    masterItemNames.Add(masterItemName);
            itemToMasterGraph.Add(itemName, masterItemNames);
        }
        void FillAffectedItems(string masterItemName) {
            List<string> itemNames = new List<string>();
            foreach(string itemName in DashboardExportModelConfigurator.GetAffectedItems(dashboard, masterItemName))
                if(itemProvider.GetItem(itemName) != null)
                    itemNames.Add(itemName);
            masterToItemGraph.Add(masterItemName, itemNames);
        }
        bool MasterItemHasSelection(string itemName, string masterItemName) {
            // Item order in the dashboard breaks ties when both or neither of the two items has a
            // selection.
            List<string> itemNames = dashboard.Items.Select(i => i.ComponentName).ToList();
            Func<List<string>, bool> isItemAfterMasterItem = (names) => names.IndexOf(itemName) > names.IndexOf(masterItemName);
            // With items [A, B]: if both have a selection, B filtered by A returns true and A
            // filtered by B returns false; if only the master has one, true; if only the item has
            // one, false.
            if(itemProvider.GetMasterItem(masterItemName).HasSelection) {
                if(itemProvider.GetItem(itemName).HasSelection) {
                    return isItemAfterMasterItem(itemNames);
                }
                return true;
            } else {
                if(itemProvider.GetItem(itemName).HasSelection) {
                    return false;
                }
                return isItemAfterMasterItem(itemNames);
            }
        }
        void OnItemChanged(object sender, ViewModelChangeEventArgs e) {
            // Stopping and later restarting makes the timer a debounce: a burst of changes
            // produces one load once they stop for the interval.
            timer.Stop();
            if(ItemToMaster == null)
                ItemToMaster = new Dictionary<string, IList<string>>();

            if(e.SelectMasterFilterItem) {
                InvalidateItem(e.ItemName);
            }
            if(e.SelectAffectedItems) {
                InvalidateAffectedItems(e.ItemName);
            }
            RaiseItemChanged(sender);
            // ForceUpdate skips the delay and leaves the timer stopped.
            if(e.ForceUpdate) {
                RaiseLoadData();
                return;
            }
            timer.Start();
        }
        /// <summary>
        /// Expects ItemToMaster to have been created by InvalidateAllItems or OnItemChanged.
        /// </summary>
        void InvalidateItem(string itemName, IList<string> masterItemNames = null) {
            itemProvider.GetItem(itemName).IsLoaded = false;
            // The first master list recorded for an item is kept until LoadData replaces the map;
            // a null list becomes empty, meaning no master filters apply.
            if(!ItemToMaster.ContainsKey(itemName))
                ItemToMaster[itemName] = masterItemNames ?? new List<string>();
        }
        void InvalidateAffectedItems(string masterItemName) {
            foreach(string itemName in masterToItemGraph[masterItemName]) {
                // Keeps this master plus any of the item's masters that this master itself
                // affects.
                List<string> masterItemNames = itemToMasterGraph[itemName].Where(itemMasterItem => masterItemName == itemMasterItem || masterToItemGraph[masterItemName].Contains(itemMasterItem)).ToList();
                // Goes backwards so removing an entry does not shift the indexes still to be
                // visited.
                for(int i = masterItemNames.Count - 1; i >= 0; i--) {
                    bool itemMasterItemHasSelection = MasterItemHasSelection(itemName, masterItemNames[i]); 
                    if(!itemMasterItemHasSelection)
                        masterItemNames.Remove(masterItemNames[i]);
                }
                InvalidateItem(itemName, masterItemNames);
            }
        }

        public void UpdateItem(string itemName) {
            // Full, unfiltered master list; an item missing from the graph gets an empty list.
            IList<string> masterItemNames = itemToMasterGraph.ContainsKey(itemName) ? itemToMasterGraph[itemName] : null;
            InvalidateItem(itemName, masterItemNames);
            InvalidateAffectedItems(itemName);
        }
        public void ForceInvalidateItem(string itemName) {
            // No list is passed, so an item not yet pending is recorded with no masters.
            InvalidateItem(itemName);
            InvalidateAffectedItems(itemName);
        }
        public virtual void LoadData(DashboardErrorViewModel dashboardError) {
            if(isFirstLoad) {
                // Only non-null, non-empty item states seed the initial dashboard state.
                List<DashboardItemState> initialItemStates = itemProvider.GetItems().Select(i => itemProvider.GetItem(i).ItemState).Where(s => s != null && !s.IsEmpty()).ToList();
                SetInitialDashboardStateWpfEventArgs args = new SetInitialDashboardStateWpfEventArgs(dashboard);
                DashboardState initialDashboardState = null;
                if(initialItemStates.Count > 0) {
                    initialDashboardState = new DashboardState { Items = initialItemStates };
                    args.InitialState = initialDashboardState;
                }
                itemProvider.RaiseInitialState(args);
                // Item states are pushed back only when the handler set a state that differs from
                // the one offered, including when none was offered.
                if(args.InitialState != null && !args.InitialState.IsEquals(initialDashboardState))
                    foreach(DashboardItemState state in args.InitialState.Items)
                        itemProvider.SetItemState(state);
                isFirstLoad = false;
            }
            // Returns with nothing pending, so no load starts and the running one is not
            // cancelled.
            if(ItemToMaster.Count == 0) return;

            var itemToMaster = ItemToMaster;
            // A fresh map takes invalidations arriving during this load, so they are queued for
            // the next one.
            ItemToMaster = new Dictionary<string, IList<string>>();

            Dictionary<string, List<DashboardItemState>> masterItemsState = new Dictionary<string, List<DashboardItemState>>();
            foreach(string itemName in itemToMaster.Keys) {
                // Uses the full master graph, not the filtered list stored in the map, and drops
                // empty states; items with no state left get no entry.
                List<DashboardItemState> state = itemToMasterGraph[itemName].Select(m => itemProvider.GetMasterItem(m).ItemState).Where(s => !s.IsEmpty()).ToList();
                if(state.Count > 0)
                    masterItemsState.Add(itemName, state);
            }
            LoadData(itemToMaster, masterItemsState, dashboardError);
        }
        internal List<DashboardItemState> GetMasterItemsState(string itemName) {
            // Unlike LoadData, empty master states are kept, one per master in graph order.
            return itemToMasterGraph[itemName].Select(m => itemProvider.GetMasterItem(m).ItemState).ToList();
        }
        void RaiseItemChanged(object sender) {
            if(OnChanged != null)
                OnChanged(sender, EventArgs.Empty);
        }
        void RaiseLoadData() {
            if(OnLoadData != null)
                OnLoadData(this, EventArgs.Empty);
        }
        void OnTimerTick(object sender, EventArgs e) {
            // Stopped first so each burst of changes fires the timer only once.
            timer.Stop();
            RaiseLoadData();
        }
    }
    public class ViewModelChangeEventArgs : EventArgs {
        public string ItemName { get; private set; }
        public bool SelectMasterFilterItem { get; private set; }
        public bool SelectAffectedItems { get; private set; }
        public bool ForceUpdate { get; private set; }
        public ViewModelChangeEventArgs(string itemName, bool selectMasterFilterItem, bool selectAffectedItems, bool forceUpdate) {
            this.ItemName = itemName;
            this.SelectMasterFilterItem = selectMasterFilterItem;
            this.SelectAffectedItems = selectAffectedItems;
            this.ForceUpdate = forceUpdate;
        }
    }
    /// <summary>
    /// Drill-down is always enabled and the drill-up button always shown; interactivity is on only
    /// while CanDrillDown allows a further level.
    /// </summary>
    public class DrillDownInteractivityBehavior : InteractivityBehavior {
        public override bool IsDrillUpButtonVisible { get { return true; } }
        protected override bool IsDrillDownEnabled { get { return true; } }
        public override bool IsInteractivityEnabled { get { return CanDrillDown(); } }
        public DrillDownInteractivityBehavior(IInteractivityClient interactivityClient, string itemName, IList<Dimension> interactivityDimensions, string[] targetAxis, IElementContainer elementContainer)
            : base(interactivityClient, itemName, interactivityDimensions, targetAxis, elementContainer) {
        }
        public override void ProcessMouseClick(IList<AxisPointTuple> axisPointTuples) {
            // Only the first tuple is used, so the list must hold at least one.
            DrillDown(axisPointTuples[0], true);
        }
        public override void ProcessMouseDoubleClick(AxisPointTuple axisPointTuple) {
            DrillDown(axisPointTuple, true);
        }
        public override string GetActualDimensionId() {
            // Reports the dimension at the current drill-down level.
            return CurrentDrillDownDimension.UniqueId;
        }
        public override IList GetActualDimensionValues(AxisPoint axisPoint) {
            // Returns a one-element array holding the point's unique value, or null when there is
            // no point.
            return axisPoint == null ? null : new object[] { axisPoint.UniqueValue };
        }
    }
}
