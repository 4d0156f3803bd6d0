/*
 * Hosts a dashboard model in a WPF control and offers interactivity, export, layout persistence
 * and data-loading hooks around it. Setting Dashboard or DashboardSource, or changing the title or
 * maximize properties, only marks state invalid. Invalidate merges these marks into one
 * UpdateDashboard call, dispatched at Input priority once the control is loaded, which rebuilds
 * the main and fullscreen view models, refreshes the title, drains queued actions and then loads
 * data. Data-source names gathered by the InvalidateData overloads are consumed by UpdateData,
 * which invalidates the affected items in both view models before loading. Item-level calls
 * resolve a view model through GetItemModel, and the explicit interface members answer the data
 * layer's callbacks, using Dispatcher.Invoke for most of them and raising the Async-prefixed and
 * export events on the calling thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.DataAccess;
using DevExpress.DataAccess.ConnectionParameters;
using DevExpress.DataAccess.EntityFramework;
using DevExpress.DataAccess.Excel;
using DevExpress.DataAccess.Native.ObjectBinding;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.DataAccess.Sql;
using DevExpress.DataAccess.Localization;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.DashboardWpf.Automation;
using DevExpress.DashboardWpf.Internal;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.POCO;
using DevExpress.Mvvm.UI;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Docking;
using DevExpress.XtraPrinting;

namespace DevExpress.DashboardWpf {
	/// <summary>
	/// The control implements the data layer's provider interfaces itself, so the services region
	/// hands back this same instance for each of those roles. Two weak references let those
	/// callbacks reach the current dashboard and view model without keeping either alive.
	/// </summary>
	[DXToolboxBrowsable]
	[LicenseProvider(typeof(DXDashboardLicenseProvider))]
	public class DashboardControl : DashboardControlBase,
		IDataEventsProvider, IFillDataSourceEventsProvider, IDataSourceKeyEventsProvider, IDataServiceConfigurator, IServiceDataConnectionParametersProvider,
		IServiceCustomParametersProvider, IDataSessionConsumer, IDataSourceLifeCycleConfigurator, ICustomPaletteProvider, ICustomizeItemDataCalculationService,
		IExportDocumentCustomizationService, IDashboardCustomizationService, IDashboardCustomizationProvider {
		/// <summary>
		/// Shared option objects used by every export overload that takes no options argument; a
		/// caller who changes them changes the defaults for later exports from this control.
		/// </summary>
		readonly DashboardPdfExportOptions pdfExportOptions = new DashboardPdfExportOptions();
		readonly DashboardImageExportOptions imageExportOptions = new DashboardImageExportOptions();
		readonly DashboardExcelExportOptions excelExportOptions = new DashboardExcelExportOptions();
		readonly DashboardPrintPreviewOptions printPreviewOptions = new DashboardPrintPreviewOptions();
		readonly IDBSchemaProviderEx dbSchemaProvider = new DBSchemaProviderEx();
		/// <summary>
		/// Actions queued through Add and run once each, first in first out, near the end of the
		/// next UpdateDashboard.
		/// </summary>
		readonly List<Action> postponedActions = new List<Action>();
		readonly DevExpress.Mvvm.ServiceContainer serviceContainer;
		readonly DashboardAnimator defaultAnimator = new DashboardAnimator();
		/// <summary>
		/// Assigned through IDashboardCustomizationProvider; while it is null, the three
		/// customization callbacks do nothing.
		/// </summary>
		IDashboardCustomizationService dashboardCustomizationService; 
		/// <summary>
		/// Backing fields for DashboardModelWeakRef and DashboardWeakRef; their Target becomes null
		/// once the referenced object is collected or when null was stored.
		/// </summary>
		WeakReference dashboardModelWeakRef;
		WeakReference dashboardWeakRef;
		/// <summary>
		/// True while the current Dashboard was created by this control (LoadDashboard or a Type
		/// given as DashboardSource); OnDashboardChanged disposes such a dashboard when it is
		/// replaced.
		/// </summary>
		bool isInternalDashboard;
		bool isDashboardViewModelValid;
		/// <summary>
		/// Set when a fullscreen view model is created and consumed by DataLoaded, so visual
		/// interactivity is copied from the main model exactly once after data arrives.
		/// </summary>
		bool shouldAssignFullscreenVisualInteractivity;
		/// <summary>
		/// Names of data sources awaiting reload; entries may repeat, and UpdateData clears the
		/// whole list after using it.
		/// </summary>
		readonly List<string> invalidateDataSourcesNames = new List<string>();
		/// <summary>
		/// Returned unchanged by IDataSessionConsumer.GetDataSessionId, so each call reports the
		/// same session id.
		/// </summary>
		const string XpfSessionId = "XpfSessionId";

		static string MessageInteractivityOperationNotAvailable = DashboardMessageHelper.MessageInteractivityOperationNotAvailable;
		static string MessageInteractivityRangeFilterRequired = DashboardMessageHelper.MessageInteractivityRangeFilterRequired;
		/// <summary>
		/// Thrown by the state-changing interactivity methods when GetItemData returns null,
		/// meaning the item's view model is not yet loaded.
		/// </summary>
		static string MessageInteractivityNotLoaded = "This functionality is not available until the dashboard item is fully loaded. Handle the SetInitialDashboardState event to specify interactivity settings.";
		public DashboardExcelExportOptions ExcelExportOptions { get { return excelExportOptions; } }
		public DashboardImageExportOptions ImageExportOptions { get { return imageExportOptions; } }
		public DashboardPdfExportOptions PdfExportOptions { get { return pdfExportOptions; } }
		public DashboardPrintPreviewOptions PrintPreviewOptions { get { return printPreviewOptions; } }
		internal IList<string> InvalidateDataSourcesNames { get { return invalidateDataSourcesNames; } }

		/// <summary>
		/// Writable key for the read-only fullscreen property; only the protected setter below uses
		/// it.
		/// </summary>
		protected static readonly DependencyPropertyKey FullscreenDashboardViewModelPropertyKey;
		public static readonly DependencyProperty DashboardProperty;
		public static readonly DependencyProperty DashboardSourceProperty;
		public static readonly DependencyProperty FullscreenDashboardViewModelProperty;
		public static readonly DependencyProperty MaximizedDashboardItemNameProperty;
		public static readonly DependencyProperty AllowMaximizeAnimationProperty;
		public static readonly DependencyProperty ObjectDataSourceLoadingBehaviorProperty;
		public static readonly DependencyProperty TitleContentProperty;
		public static readonly DependencyProperty TitleContentTemplateProperty;
		public static readonly DependencyProperty TitleContentTemplateSelectorProperty;
		public static readonly DependencyProperty TitleVisibilityProperty;
		public static readonly DependencyProperty TitleAlignmentProperty;

		/// <summary>
		/// Casts the base class's view model; the setter stays internal so that only this assembly
		/// can replace it.
		/// </summary>
		public DevExpress.DashboardWpf.Internal.DashboardViewModelXpf DashboardViewModel { 
			get { return (DevExpress.DashboardWpf.Internal.DashboardViewModelXpf)base.DashboardViewModel; }
			internal set { base.DashboardViewModel = value; } 
		}
		public Dashboard Dashboard { get { return (Dashboard)GetValue(DashboardProperty); } set { SetValue(DashboardProperty, value); } }
		public object DashboardSource { get { return GetValue(DashboardSourceProperty); } set { SetValue(DashboardSourceProperty, value); } }
		public FullscreenDashboardViewModelXpf FullscreenDashboardViewModel { get { return (FullscreenDashboardViewModelXpf)GetValue(FullscreenDashboardViewModelProperty); } protected set { SetValue(FullscreenDashboardViewModelPropertyKey, value); } }
		public bool AllowMaximizeAnimation { get { return (bool)GetValue(AllowMaximizeAnimationProperty); } set { SetValue(AllowMaximizeAnimationProperty, value); } }
		public string MaximizedDashboardItemName { get { return (string)GetValue(MaximizedDashboardItemNameProperty); } set { SetValue(MaximizedDashboardItemNameProperty, value); } }
		public DocumentLoadingBehavior ObjectDataSourceLoadingBehavior { get { return (DocumentLoadingBehavior)GetValue(ObjectDataSourceLoadingBehaviorProperty); } set { SetValue(ObjectDataSourceLoadingBehaviorProperty, value); } }
		public object TitleContent { get { return GetValue(TitleContentProperty); } set { SetValue(TitleContentProperty, value); } }
		public DataTemplate TitleContentTemplate { get { return (DataTemplate)GetValue(TitleContentTemplateProperty); } set { SetValue(TitleContentTemplateProperty, value); } }
		public DataTemplateSelector TitleContentTemplateSelector { get { return (DataTemplateSelector)GetValue(TitleContentTemplateSelectorProperty); } set { SetValue(TitleContentTemplateSelectorProperty, value); } }
		public Visibility? TitleVisibility { get { return (Visibility?)GetValue(TitleVisibilityProperty); } set { SetValue(TitleVisibilityProperty, value); } }
		public HorizontalAlignment? TitleAlignment { get { return (HorizontalAlignment?)GetValue(TitleAlignmentProperty); } set { SetValue(TitleAlignmentProperty, value); } }

		protected DashboardAnimator ActualAnimator { get { return defaultAnimator; } }

		/// <summary>
		/// The setter reacts only to real changes. Going from false to true while no view model
		/// exists installs a null-dashboard view model through IsDashboardViewModelValidChanged.
		/// </summary>
		internal bool IsDashboardViewModelValid { 
			get { return isDashboardViewModelValid; } 
			set {
				if (isDashboardViewModelValid == value) {
					return;
				}
				isDashboardViewModelValid = value;
				IsDashboardViewModelValidChanged();
			} 
		}
		/// <summary>
		/// Set to 150 ms in the constructor and passed to every maximize or restore animation.
		/// </summary>
		internal Duration MaximizeItemAnimationDuration { get; set; }
		/// <summary>
		/// True from Begin until the storyboard's Completed handler runs in RunAnimation.
		/// </summary>
		public bool AnimationInProgress { get; private set; }
		/// <summary>
		/// Guards Invalidate: while true, further invalidations are merged into the already
		/// scheduled UpdateDashboard.
		/// </summary>
		internal bool IsUpdateRequired { get; set; }
		/// <summary>
		/// Built with the predicate !IsLoaded and released by Perform in the Loaded handler, so
		/// scheduling requested before the control is loaded waits for the Loaded event.
		/// </summary>
		DevExpress.Xpf.Core.Native.PostponedAction UpdateAction { get; set; }
		internal bool IsFullscreenDashboardViewModelValid { get; set; }
		internal DevExpress.Mvvm.IServiceContainer ServiceContainer { get { return serviceContainer; } }

		/// <summary>
		/// Runs the license check, installs the localizer and registers the dependency properties.
		/// Dashboard, DashboardSource and MaximizedDashboardItemName get change callbacks, all five
		/// title properties route to OnTitleChanged, and AllowMaximizeAnimation defaults to true
		/// while ObjectDataSourceLoadingBehavior defaults to Prompt.
		/// </summary>
		static DashboardControl() {
			DevExpress.Xpf.About.CheckLicenseShowNagScreen(typeof(DashboardControl));
			DashboardLocalizationStringExtension.Instance = DashboardLocalizerProxy.Instance;
			DependencyPropertyRegistrator<DashboardControl>.New()
				.Register(x => x.Dashboard, out DashboardProperty, default(Dashboard), (d, oldValue, newValue) => d.OnDashboardChanged(oldValue, newValue))
				.RegisterReadOnly(x => x.FullscreenDashboardViewModel, out FullscreenDashboardViewModelPropertyKey, out FullscreenDashboardViewModelProperty, default(FullscreenDashboardViewModelXpf))
				.Register(x => x.AllowMaximizeAnimation, out AllowMaximizeAnimationProperty, true)
				.Register(x => x.MaximizedDashboardItemName, out MaximizedDashboardItemNameProperty, null, (d, oldValue, newValue) => d.OnMaximizedDashboardItemNameChanged())
				.Register(x => x.DashboardSource, out DashboardSourceProperty, null, (d, oldValue, newValue) => d.OnDashboardSourceChanged(oldValue, newValue))
				.Register(x => x.ObjectDataSourceLoadingBehavior, out ObjectDataSourceLoadingBehaviorProperty, DocumentLoadingBehavior.Prompt)
				.Register(x => x.TitleContent, out TitleContentProperty, null, (d, oldValue, newValue) => d.OnTitleChanged())
				.Register(x => x.TitleContentTemplate, out TitleContentTemplateProperty, null, (d, oldValue, newValue) => d.OnTitleChanged())
				.Register(x => x.TitleContentTemplateSelector, out TitleContentTemplateSelectorProperty, null, (d, oldValue, newValue) => d.OnTitleChanged())
				.Register(x => x.TitleVisibility, out TitleVisibilityProperty, null, (d, oldValue, newValue) => d.OnTitleChanged())
				.Register(x => x.TitleAlignment, out TitleAlignmentProperty, null, (d, oldValue, newValue) => d.OnTitleChanged());
		}
		/// <summary>
		/// The Async-prefixed events below are raised directly on whatever thread the data layer
		/// calls from, not through Dispatcher.Invoke, so their handlers must not touch UI objects.
		/// </summary>
		public event DevExpress.DashboardCommon.ValidateDashboardCustomSqlQueryEventHandler AsyncValidateCustomSqlQuery;
		public event ExcelDataSourceBeforeFillEventHandler AsyncExcelDataSourceBeforeFill;
		public event DataLoadingEventHandler AsyncDataLoading;
		public event DashboardConfigureDataConnectionEventHandler ConfigureDataConnection;
		public event ConfigureItemDataCalculationEventHandler ConfigureItemDataCalculation;
		public event ConnectionErrorWpfEventHandler ConnectionError;
		public event DashboardCustomAssemblyLoadingEventHandler CustomAssemblyLoading;
		public event DashboardCustomFilterExpressionEventHandler CustomFilterExpression;
		public event CustomPaletteEventHandler CustomPalette;
		public event CustomParametersEventHandler CustomParameters;
		public event DataLoadingErrorEventHandler DataLoadingError;
		public event BeforeExportDocumentEventHandler BeforeExportDocument;
		public event CustomExportEventHandler CustomExport;
		public event CustomizeExportDocumentEventHandler CustomizeExportDocument;
		public event DrillActionEventHandler DrillDownPerformed;
		public event DrillActionEventHandler DrillUpPerformed;
		public event MasterFilterClearedEventHandler MasterFilterCleared;
		public event MasterFilterSetEventHandler MasterFilterSet;
		public event DashboardLoadedEventHandler DashboardLoaded;
		public event DashboardItemMouseWpfEventHandler DashboardItemMouseWheel;
		public event DashboardItemMouseWpfEventHandler DashboardItemMouseEnter;
		public event DashboardItemMouseWpfEventHandler DashboardItemMouseLeave;
		public event DashboardItemMouseActionWpfEventHandler DashboardItemMouseDoubleClick;
		public event DashboardItemMouseActionWpfEventHandler DashboardItemMouseUp;
		public event DashboardItemMouseActionWpfEventHandler DashboardItemMouseDown;
		public event DashboardItemMouseActionWpfEventHandler DashboardItemMouseMove;
		public event DashboardItemVisualInteractivityWpfEventHandler DashboardItemVisualInteractivity;
		public event DashboardItemSelectionChangedWpfEventHandler DashboardItemSelectionChanged;
		public event SetInitialDashboardStateWpfEventHandler SetInitialDashboardState;
		public event SelectedTabPageChangedEventHandler SelectedTabPageChanged;
		/// <summary>
		/// Setting IsDashboardViewModelValid to true flips it from its default false, which fires
		/// IsDashboardViewModelValidChanged and installs a null-dashboard view model, so
		/// DashboardViewModel is non-null right after construction.
		/// </summary>
		public DashboardControl() {
			this.serviceContainer = new DevExpress.Mvvm.ServiceContainer(this);
			this.serviceContainer.RegisterService(new DashboardDataLoader(), true);
			this.Loaded += OnDashboardControlLoaded;
			this.IsDashboardViewModelValid = true;
			this.IsFullscreenDashboardViewModelValid = true;
			this.UpdateAction = new DevExpress.Xpf.Core.Native.PostponedAction(() => !IsLoaded);
			this.MaximizeItemAnimationDuration = new Duration(TimeSpan.FromMilliseconds(150));
		}
		/// <summary>
		/// Clearing IsUpdateRequired first lets anything called below schedule a new update instead
		/// of being swallowed. The order matters: the main view model must exist before the
		/// fullscreen one, which copies from it, and queued actions run before data loading so they
		/// see the rebuilt models.
		/// </summary>
		void UpdateDashboard() {
			IsUpdateRequired = false;
			UpdateDashboardViewModel();
			UpdateFullscreenDashboardViewModel();
			UpdateTitleViewModel();
			// Re-reading Count each pass means actions queued by a running action are also run in
			// this same pass.
			while(0 < postponedActions.Count) {
				Action action = postponedActions[0];
				postponedActions.RemoveAt(0);
				action();
			}
			UpdateData();
		}
		/// <summary>
		/// Starts false, so the first UpdateDashboard always refreshes the title.
		/// </summary>
		bool IsTitleValid { get; set; }
		void UpdateTitleViewModel() {
			if(IsTitleValid) {
				return;
			}
			DashboardViewModel.Title.Update();
			FullscreenDashboardViewModel.Do(x => x.Title.Update());
			IsTitleValid = true;
		}
		/// <summary>
		/// Queues an action for the next UpdateDashboard; nothing is scheduled here, so it waits
		/// for some other invalidation.
		/// </summary>
		internal void Add(Action action) {
			postponedActions.Add(action);
		}
		/// <summary>
		/// SetCurrentValue changes the value without replacing a binding or local value set on
		/// MaximizedDashboardItemName; the change callback then invalidates the fullscreen model
		/// and title.
		/// </summary>
		internal void SetFullscreenItem(string itemName) {
			SetCurrentValue(MaximizedDashboardItemNameProperty, itemName);
		}
		/// <summary>
		/// Runs on each change of the valid flag but acts only when it became true with no view
		/// model, for example after a null Dashboard cleared the model.
		/// </summary>
		protected void IsDashboardViewModelValidChanged() {
			if(IsDashboardViewModelValid && DashboardViewModel == null) {
				DashboardViewModel = DashboardModelWeakRef = CreateNullDashboardViewModel();
			}
		}
		/// <summary>
		/// The fullscreen manager is looked up as a named template part, while the main one below
		/// is found by a name search through the element tree.
		/// </summary>
		internal DashboardLayoutManager GetFullscreenLayoutManager() {
			return GetTemplateChild("FullscreenDashboardLayoutManager") as DashboardLayoutManager;
		}
		internal DashboardLayoutManager GetLayoutManager() {
			return LayoutHelper.FindElementByName(this, "DashboardLayoutManager") as DashboardLayoutManager;
		}
		protected override AutomationPeer OnCreateAutomationPeer() {
			return new DashboardControlAutomationPeer(this);
		}
		/// <summary>
		/// Does nothing while the flag is valid. With a dashboard, it replaces the view model,
		/// moving event subscriptions from the old model to the new one; with no dashboard it only
		/// sets the flag, which installs the null view model.
		/// </summary>
		void UpdateDashboardViewModel() {
			if(!IsDashboardViewModelValid) {
				Dashboard dashboard = Dashboard;
				if(dashboard != null) {
					DashboardLayoutManager layoutManager = GetLayoutManager();
					if(layoutManager != null) {
						// Rebuilds the dashboard layout from the manager's current size only when
						// the dashboard has no layout nodes; the casts truncate, so 812.6 by 400.9
						// becomes 812 by 400.
						if (dashboard.LayoutRoot == null || dashboard.LayoutRoot.ChildNodes.Count == 0)
							dashboard.RebuildLayout((int)layoutManager.ActualWidth, (int)layoutManager.ActualHeight);
					}
					// Unsubscribing the old model before replacing it stops it from raising
					// control events after it is discarded; UnsubscribeEvents ignores null.
					UnsubscribeEvents(DashboardViewModel);
					DashboardViewModel = DashboardModelWeakRef = CreateDashboardViewModel(new XPFService(this, this, dashboard));
					DashboardViewModel.ParametersViewModel = DashboardViewModel.CreateParametersViewModel();
					SubscribeEvents(DashboardViewModel);
					DashboardViewModel.ActualizeInteractivity();
				}
				// Set even when Dashboard is null; in that case the setter installs the null view
				// model if DashboardViewModel was cleared.
				IsDashboardViewModelValid = true;
			}
		}
		/// <summary>
		/// Builds or removes the fullscreen view model from MaximizedDashboardItemName. A non-empty
		/// name creates a model that wraps the main model's data service and shares its export and
		/// parameter view models; an empty name restores the normal view, with or without
		/// animation.
		/// </summary>
		void UpdateFullscreenDashboardViewModel() {
			if(!IsFullscreenDashboardViewModelValid) {
				Dashboard dashboard = Dashboard;
				// If the main view model is missing or not yet loaded, the flag stays invalid and
				// the work is retried on a later UpdateDashboard.
				if(dashboard != null && DashboardViewModel != null && DashboardViewModel.IsLoaded) {
					string maxItemName = MaximizedDashboardItemName;
					if(!string.IsNullOrEmpty(maxItemName)) {
						// An unknown name throws ArgumentException here, from inside the
						// dispatched update, before any fullscreen state is changed.
						CheckDashboardItem(dashboard, maxItemName);
						UnsubscribeEvents(FullscreenDashboardViewModel);
						FullscreenDashboardViewModelXpf fullscreenModel =
							ViewModelSource.Create(() => new FullscreenDashboardViewModelXpf(new FullscreenModeDataService(DashboardViewModel.XpfDataService, maxItemName), DashboardViewModel, maxItemName));
						fullscreenModel.InvalidateAllItems();
						InitializeDashboardViewModel(fullscreenModel);
						fullscreenModel.ExportViewModel = DashboardViewModel.ExportViewModel;
						fullscreenModel.ParametersViewModel = DashboardViewModel.ParametersViewModel;
						// Assign copies the main model's current state into the new fullscreen
						// model after both share export and parameter view models.
						fullscreenModel.Assign(DashboardViewModel);
						SubscribeEvents(fullscreenModel);
						fullscreenModel.ActualizeInteractivity();
						FullscreenDashboardViewModel = fullscreenModel;
						ActualMaximizedDashboardItemVisibility = Visibility.Visible;
						// Visual interactivity is copied later, in DataLoaded, rather than here.
						shouldAssignFullscreenVisualInteractivity = true;
						if(AllowMaximizeAnimation) {
							RunAnimation(ActualAnimator.GetMaximizeItemAnimation(this, maxItemName, MaximizeItemAnimationDuration, true));
						}
					} else {
						// This branch reads FullscreenDashboardViewModel.MaximizedItemName, so
						// with animation enabled it expects a fullscreen model to exist;
						// ClearFullscreenItem runs only when the restore animation completes.
						if(AllowMaximizeAnimation) {
							RunAnimation(ActualAnimator.GetMaximizeItemAnimation(this, FullscreenDashboardViewModel.MaximizedItemName, MaximizeItemAnimationDuration, false), ClearFullscreenItem);
						} else {
							ClearFullscreenItem();
						}
					}
					// Reached only when a dashboard and a loaded main view model exist.
					IsFullscreenDashboardViewModelValid = true;
				}
			}
		}
		/// <summary>
		/// Hook called by the view models after data loads; the flag makes the fullscreen
		/// visual-interactivity copy happen once per fullscreen model.
		/// </summary>
		internal void DataLoaded() {
			if (shouldAssignFullscreenVisualInteractivity) {
				shouldAssignFullscreenVisualInteractivity = false;
				FullscreenDashboardViewModel.Do(x => x.AssignVisualInteractivity(DashboardViewModel));
			}
		}
		/// <summary>
		/// Accepts an item, group or tab page name and throws ArgumentException only when none of
		/// the three collections contains it.
		/// </summary>
		void CheckDashboardItem(Dashboard dashboard, string itemName) {
			if(dashboard.Items.ContainsName(itemName)) {
				return;
			}
			if(dashboard.Groups.ContainsName(itemName)) {
				return;
			}
			if(dashboard.TabPages.ContainsName(itemName)) {
				return;
			}
			throw new ArgumentException(DashboardMessageHelper.MessageInteractivityDashboardItemNotFound);
		}
		/// <summary>
		/// A null storyboard is ignored without changing AnimationInProgress or running
		/// completedAction, so a completion step such as ClearFullscreenItem is skipped in that
		/// case.
		/// </summary>
		void RunAnimation(Storyboard animation, Action completedAction = null) {
			if(animation == null) {
				return;
			}
			AnimationInProgress = true;
			EventHandler completed = null;
			// The handler removes itself before doing anything else, so beginning the same
			// storyboard again does not pile up old handlers or call completedAction twice.
			completed = (o, e) => {
				animation.Completed -= completed;
				AnimationInProgress = false;
				if (completedAction != null)
					completedAction();
			};
			animation.Completed += completed;
			// Passing true for isControllable allows the storyboard to be controlled on this
			// element after it starts.
			animation.Begin(this, true);
		}
		/// <summary>
		/// Each view model event is re-raised as the matching public control event;
		/// UnsubscribeEvents must list the same handlers, or replaced view models keep raising
		/// control events.
		/// </summary>
		void SubscribeEvents(DashboardViewModelXpf viewModel) {
			viewModel.DrillDownPerformed += OnDrillDownPerformed;
			viewModel.DrillUpPerformed += OnDrillUpPerformed;
			viewModel.MasterFilterCleared += OnMasterFilterCleared;
			viewModel.MasterFilterSet += OnMasterFilterSet;
			viewModel.ItemMouseUp += OnDashboardItemMouseUp;
			viewModel.ItemMouseDown += OnDashboardItemMouseDown;
			viewModel.ItemMouseDoubleClick += OnDashboardItemMouseDoubleClick;
			viewModel.ItemMouseMove += OnDashboardItemMouseMove;
			viewModel.ItemMouseWheel += OnDashboardItemMouseWheel;
			viewModel.ItemMouseEnter += OnDashboardItemMouseEnter;
			viewModel.ItemMouseLeave += OnDashboardItemMouseLeave;
			viewModel.ItemVisualInteractivity += OnDashboardItemVisualInteractivity;
			viewModel.ItemSelectionChanged += OnDashboardItemSelectionChanged;
		}
		void UnsubscribeEvents(DashboardViewModelXpf viewModel) {
			if(viewModel == null) {
				return;
			}
			viewModel.DrillDownPerformed -= OnDrillDownPerformed;
			viewModel.DrillUpPerformed -= OnDrillUpPerformed;
			viewModel.MasterFilterCleared -= OnMasterFilterCleared;
			viewModel.MasterFilterSet -= OnMasterFilterSet;
			viewModel.ItemMouseUp -= OnDashboardItemMouseUp;
			viewModel.ItemMouseDown -= OnDashboardItemMouseDown;
			viewModel.ItemMouseDoubleClick -= OnDashboardItemMouseDoubleClick;
			viewModel.ItemMouseMove -= OnDashboardItemMouseMove;
			viewModel.ItemMouseWheel -= OnDashboardItemMouseWheel;
			viewModel.ItemMouseEnter -= OnDashboardItemMouseEnter;
			viewModel.ItemMouseLeave -= OnDashboardItemMouseLeave;
			viewModel.ItemVisualInteractivity -= OnDashboardItemVisualInteractivity;
			viewModel.ItemSelectionChanged -= OnDashboardItemSelectionChanged;
		}
		/// <summary>
		/// These forwarding handlers re-raise the view model's event with the control as sender and
		/// pass the same event args through, so handler changes to the args reach the view model.
		/// </summary>
		void OnDrillDownPerformed(object sender, DevExpress.DashboardCommon.DrillActionEventArgs e) {
			if(DrillDownPerformed != null) {
				DrillDownPerformed(this, e);
			}
		}
		void OnDrillUpPerformed(object sender, DevExpress.DashboardCommon.DrillActionEventArgs e) {
			if(DrillUpPerformed != null) {
				DrillUpPerformed(this, e);
			}
		}
		void OnMasterFilterCleared(object sender, DevExpress.DashboardCommon.MasterFilterClearedEventArgs e) {
			if(MasterFilterCleared != null) {
				MasterFilterCleared(this, e);
			}
		}
		void OnMasterFilterSet(object sender, DevExpress.DashboardCommon.MasterFilterSetEventArgs e) {
			if(MasterFilterSet != null) {
				MasterFilterSet(this, e);
			}
		}
		void OnDashboardItemMouseWheel(object sender, DashboardItemMouseWpfEventArgs e) {
			if(DashboardItemMouseWheel != null) {
				DashboardItemMouseWheel(this, e);
			}
		}
		void OnDashboardItemMouseEnter(object sender, DashboardItemMouseWpfEventArgs e) {
			if(DashboardItemMouseEnter != null) {
				DashboardItemMouseEnter(this, e);
			}
		}
		void OnDashboardItemMouseLeave(object sender, DashboardItemMouseWpfEventArgs e) {
			if(DashboardItemMouseLeave != null) {
				DashboardItemMouseLeave(this, e);
			}
		}
		void OnDashboardItemMouseDoubleClick(object sender, DashboardItemMouseActionWpfEventArgs e) {
			if(DashboardItemMouseDoubleClick != null) {
				DashboardItemMouseDoubleClick(this, e);
			}
		}
		void OnDashboardItemMouseUp(object sender, DashboardItemMouseActionWpfEventArgs e) {
			if(DashboardItemMouseUp != null) {
				DashboardItemMouseUp(this, e);
			}
		}
		void OnDashboardItemMouseDown(object sender, DashboardItemMouseActionWpfEventArgs e) {
			if(DashboardItemMouseDown != null) {
				DashboardItemMouseDown(this, e);
			}
		}
		void OnDashboardItemMouseMove(object sender, DashboardItemMouseActionWpfEventArgs e) {
			if(DashboardItemMouseMove != null) {
				DashboardItemMouseMove(this, e);
			}
		}
		void OnDashboardItemVisualInteractivity(object sender, DashboardItemVisualInteractivityWpfEventArgs e) {
			if(DashboardItemVisualInteractivity != null) {
				DashboardItemVisualInteractivity(this, e);
			}
		}
		void OnDashboardItemSelectionChanged(object sender, DashboardItemSelectionChangedWpfEventArgs e) { 
			if(DashboardItemSelectionChanged != null) {
				DashboardItemSelectionChanged(this, e);
			}
		}
		/// <summary>
		/// Restores the normal view: state is copied back from the fullscreen model, and a true
		/// result from Assign schedules a full update. Events are detached before the property is
		/// set to null, so the discarded model cannot raise control events.
		/// </summary>
		void ClearFullscreenItem() {
			if(DashboardViewModel.Assign(FullscreenDashboardViewModel)) {
				Invalidate();
			}
			ActualMaximizedDashboardItemVisibility = Visibility.Collapsed;
			UnsubscribeEvents(FullscreenDashboardViewModel);
			// Copies visual interactivity back before the fullscreen model is dropped on the next
			// line.
			DashboardViewModel.AssignVisualInteractivity(FullscreenDashboardViewModel);
			FullscreenDashboardViewModel = null;
		}
		void InvalidateDashboardModel() {
			IsDashboardViewModelValid = false;
			Invalidate();
		}
		void InvalidateFullscreenDashboardModel() {
			IsFullscreenDashboardViewModelValid = false;
			Invalidate();
		}
		/// <summary>
		/// Merges repeated invalidations: only the first call after an update schedules work, and
		/// later calls return until UpdateDashboard clears IsUpdateRequired.
		/// </summary>
		internal void Invalidate() {
			if(IsUpdateRequired) {
				return;
			}
			IsUpdateRequired = true;
			// Input priority is below Loaded and Render in the dispatcher queue, so pending layout
			// and rendering run before UpdateDashboard reads layout sizes.
			UpdateAction.PerformPostpone(() => Dispatcher.BeginInvoke(new Action(() => UpdateDashboard()), DispatcherPriority.Input));
		}
		/// <summary>
		/// Placeholder model built over an empty Dashboard, used whenever no real dashboard is set
		/// so callers can use DashboardViewModel without null checks.
		/// </summary>
		protected virtual DevExpress.DashboardWpf.Internal.DashboardViewModelXpf CreateNullDashboardViewModel() {
			return ViewModelSource.Create(() => new NullDashboardViewModel(new XPFService(this, this, new Dashboard())));
		}
		/// <summary>
		/// Virtual factory for the main view model; overrides should keep the item invalidation and
		/// initialization steps, because UpdateDashboardViewModel only adds parameters and events
		/// afterwards.
		/// </summary>
		protected virtual DevExpress.DashboardWpf.Internal.DashboardViewModelXpf CreateDashboardViewModel(IXPFService service) {
			var viewModel = ViewModelSource.Create(() => new DashboardViewModelXpf(service, false));
			viewModel.InvalidateAllItems();
			InitializeDashboardViewModel(viewModel);
			viewModel.ExportViewModel = viewModel.CreateExportViewModel();
			return viewModel;
		}
		/// <summary>
		/// Pushes the control's current print, maximize and neutral-filter settings into a new
		/// model; the OnXxxChanged overrides below keep them in step afterwards.
		/// </summary>
		void InitializeDashboardViewModel(DashboardViewModelXpf viewModel) {
			viewModel.DashboardControl = this;
			viewModel.AllowPrintDashboard = AllowPrintDashboard;
			viewModel.SetAllowPrintDashboardItems(AllowPrintDashboardItems);
			viewModel.SetAllowMaximizeDashboardItems(AllowMaximizeDashboardItems);
			viewModel.SetUseNeutralFilterMode(UseNeutralFilterMode);
		}
		/// <summary>
		/// A maximize change affects both the fullscreen model and the title.
		/// </summary>
		void OnMaximizedDashboardItemNameChanged() {
			InvalidateFullscreenDashboardModel();
			InvalidateTitle();
		}
		protected override void OnAllowPrintDashboardChanged(bool oldValue, bool newValue) {
			DashboardViewModel.Do(x => x.AllowPrintDashboard = newValue);
		}
		protected override void OnAllowPrintDashboardItemsChanged(bool oldValue, bool newValue) {
			DashboardViewModel.Do(x => x.SetAllowPrintDashboardItems(newValue));
		}
		protected override void OnAllowMaximizeDashboardItemsChanged(bool oldValue, bool newValue) {
			DashboardViewModel.Do(x => x.SetAllowMaximizeDashboardItems(newValue));
		}
		/// <summary>
		/// Unlike the other setting changes, the neutral filter mode changes data results, so data
		/// is reloaded right away as well as scheduled.
		/// </summary>
		protected override void OnUseNeutralFilterModeChanged(bool oldValue, bool newValue) {
			DashboardViewModel.Do(x => x.SetUseNeutralFilterMode(newValue));
			ReloadData();
		}
		/// <summary>
		/// A new Dashboard disposes the previous one only if this control created it, clears or
		/// re-targets the weak references, marks every data source of the new dashboard for reload,
		/// drops any fullscreen view and schedules a rebuild.
		/// </summary>
		protected virtual void OnDashboardChanged(Dashboard oldValue, Dashboard newValue) {
			if(this.isInternalDashboard) {
				if(oldValue != null)
					oldValue.Dispose();
				if (DashboardWeakRef != null)
					DashboardWeakRef.Dispose();
			}
			// A null dashboard clears the view model immediately; the later rebuild then installs
			// the null view model.
			if (newValue == null)
				DashboardViewModel = DashboardModelWeakRef = null;
			else {
				this.DashboardWeakRef = newValue;
				InvalidateAllDataSources(newValue);
			}
			if (this.FullscreenDashboardViewModel != null)
				ClearFullscreenItem();
			InvalidateDashboardModel();
			InvalidateTitle();
			// Reset after every change. LoadDashboard and the Type branch of
			// OnDashboardSourceChanged set the flag true only after assigning Dashboard, so their
			// value survives this line.
			this.isInternalDashboard = false;
		}
		/// <summary>
		/// The as-casts choose the branch by runtime type: a Type is instantiated, a string is
		/// treated as a file path or resource URI, and a Stream is read directly. Any other value
		/// type does nothing.
		/// </summary>
		protected virtual void OnDashboardSourceChanged(object oldValue, object newValue) {
			(newValue as Type).Do(x => {
				// A Type that does not derive from Dashboard assigns null, which clears the
				// current dashboard.
				Dashboard = x != null && typeof(Dashboard).IsAssignableFrom(x) ? Activator.CreateInstance(x) as Dashboard : null;
				this.isInternalDashboard = true;
			});
			(newValue as string).Do(x => {
				// An existing file path wins; otherwise the string is tried as a relative or
				// absolute URI to an application resource, for example a pack URI or a relative
				// resource name.
				if(File.Exists(x)) {
					LoadDashboard(x);
					return;
				}
				Uri uri;
				if(Uri.TryCreate(x, UriKind.RelativeOrAbsolute, out uri)) {
					using(Stream stream = Application.GetResourceStream(uri).Stream) {
						LoadDashboard(stream);
					}
				}
			});
			(newValue as Stream).Do(x => LoadDashboard(x));
		}
		protected virtual void OnTitleChanged() {
			InvalidateTitle();
		}
		/// <summary>
		/// Titles are refreshed during the next UpdateDashboard, not at once.
		/// </summary>
		protected virtual void InvalidateTitle() {
			IsTitleValid = false;
			Invalidate();
		}
		protected override void OnShowParametersButtonChanged() {
			DashboardViewModel.Do(x => x.ParametersViewModel.Update());
		}
		/// <summary>
		/// Marks every data source of the given dashboard by its component name; an empty
		/// DataSources collection marks nothing.
		/// </summary>
		void InvalidateAllDataSources(Dashboard dashboard) {
			dashboard.DataSources.ForEach((IDashboardDataSource d) => InvalidateDataSource(((IDashboardComponent)d).ComponentName));
		}
		/// <summary>
		/// Records the name for UpdateData and also asks each existing view model's data service to
		/// reload that source.
		/// </summary>
		void InvalidateDataSource(string dataSourceName) {
			invalidateDataSourcesNames.Add(dataSourceName);
			if (DashboardViewModel != null) {
				DashboardViewModel.XpfDataService.ReloadDataSource(dataSourceName);
			}
			if (this.FullscreenDashboardViewModel != null) {
				this.FullscreenDashboardViewModel.XpfDataService.ReloadDataSource(dataSourceName);
			}
		}
		/// <summary>
		/// Object data sources are processed only outside the designer. The prompt callback returns
		/// true when the user answers No, and the loading behavior decides whether that callback is
		/// consulted. Both view models then load data, skipping a null fullscreen model.
		/// </summary>
		void LoadDashboardData() {
			if (!this.IsInDesignMode()) {
				Dashboard dashboard = this.Dashboard;
				if (dashboard != null) {
					IEnumerable<ObjectDataSource> dataSources = dashboard.DataSources.OfType<ObjectDataSource>();
					new ObjectDataSourceProcessor().ProcessDataSources(dataSources, this.ObjectDataSourceLoadingBehavior, () => MessageBoxResult.No == DXMessageBox.Show(this, DataAccessLocalizer.GetString(DataAccessStringId.MessageBoxLoadDataPrompt),  "Warning", MessageBoxButton.YesNo));
				}
			}
			
			DashboardViewModel.Do(x => x.LoadData());
			FullscreenDashboardViewModel.Do(x => x.LoadData());
		}
		public void LoadDashboard(string path) {
			LoadDashboard(d => d.LoadFromXml(path));
		}
		public void LoadDashboard(Stream stream) {
			LoadDashboard(d => d.LoadFromXml(stream));
		}
		/// <summary>
		/// Loads into a fresh Dashboard first, so a loading exception leaves the current Dashboard
		/// untouched. A DashboardLoaded handler may return a different instance through its args,
		/// and that instance is the one assigned and owned.
		/// </summary>
		protected void LoadDashboard(Action<Dashboard> loadInternal) {
			Dashboard dashboard = new Dashboard();
			loadInternal(dashboard);
			DashboardLoaded.Do(x => {
				var eventArgs = new DashboardLoadedEventArgs() { Dashboard = dashboard };
				x(this, eventArgs);
				dashboard = eventArgs.Dashboard;
			});
			Dashboard = dashboard;
			this.isInternalDashboard = true;
		}
		/// <summary>
		/// Returns null while no view model exists; otherwise the main view model supplies the
		/// state.
		/// </summary>
		public DashboardState GetDashboardState() {
			if(DashboardViewModel != null)
				return DashboardViewModel.GetDashboardState();
			return null;
		}
		/// <summary>
		/// The state is applied to the main view model only, then data is reloaded so filters in
		/// the state take effect.
		/// </summary>
		public void SetDashboardState(DashboardState state) {
			if(DashboardViewModel != null) {
				DashboardViewModel.SetDashboardState(state);
				ReloadData();
			}
		}
		/// <summary>
		/// Marks all data sources of the current dashboard and schedules an update; with no
		/// dashboard it only schedules. Data is loaded later, when UpdateData runs.
		/// </summary>
		public void InvalidateData() {
			Dashboard dashboard = this.Dashboard;
			if(dashboard != null) {
				InvalidateAllDataSources(dashboard);
			}
			Invalidate();
		}
		public void InvalidateData(string dashboardItemName) {
			Dashboard dashboard = this.Dashboard;
			if(dashboard != null) {
				// Items that exist but are not data items also throw ArgumentException, for
				// example a text box or group name; a data item with no data source only schedules
				// an update.
				DataDashboardItem dataDashboardItem = dashboard.Items[dashboardItemName] as DataDashboardItem;
				if(dataDashboardItem == null) {
					throw new ArgumentException(DashboardMessageHelper.MessageInteractivityDashboardItemNotFound);
				}
				IDashboardDataSource dataSource = dataDashboardItem.DataSource;
				if(dataSource != null) {
					InvalidateDataSource(((IDashboardComponent)dataSource).ComponentName);
				}
			}
			Invalidate();
		}
		/// <summary>
		/// When names are pending, every data item bound to one of them is invalidated in both view
		/// models before data loads. For example, with pending ["sqlSource1"], only items whose
		/// DataSource has that component name are invalidated. In both cases LoadDashboardData runs
		/// at the end.
		/// </summary>
		public void UpdateData() {
			if(invalidateDataSourcesNames.Count > 0) {
				Dashboard dashboard = this.Dashboard;
				DashboardViewModelXpf dashboardViewModel = this.DashboardViewModel;
				FullscreenDashboardViewModelXpf fullscreenDashboardViewModel = this.FullscreenDashboardViewModel;
				// If loading is not allowed, items are not invalidated but the pending names are
				// still cleared below.
				if(dashboard != null && dashboardViewModel != null && dashboardViewModel.AllowLoading) {
					foreach(DashboardItem item in dashboard.Items) {
						DataDashboardItem dataDashboardItem = item as DataDashboardItem;
						if(dataDashboardItem != null && dataDashboardItem.DataSource != null && invalidateDataSourcesNames.Contains(((IDashboardComponent)dataDashboardItem.DataSource).ComponentName)) {
							string itemName = ((DashboardItem)dataDashboardItem).ComponentName;
							dashboardViewModel.InvalidateItem(itemName);
							if(fullscreenDashboardViewModel != null) {
								fullscreenDashboardViewModel.InvalidateItem(itemName);
							}
						}
					}
				}
				invalidateDataSourcesNames.Clear();
				LoadDashboardData();
			} else {
				LoadDashboardData();
			}
		}
		/// <summary>
		/// Marks data at once and loads it synchronously through UpdateData; the update scheduled
		/// by InvalidateData runs later as well.
		/// </summary>
		public void ReloadData() {
			InvalidateData();
			UpdateData();
		}
		public void ReloadData(string dashboardItemName) {
			InvalidateData(dashboardItemName);
			UpdateData();
		}
		/// <summary>
		/// Without a dashboard nothing is written and no file is created; otherwise FileMode.Create
		/// truncates an existing file.
		/// </summary>
		public void SaveDashboardLayout(string filePath) {
			if(Dashboard == null) {
				return;
			}
			using(Stream writer = new FileStream(filePath, FileMode.Create, FileAccess.Write)) {
				SaveDashboardLayout(writer);
			}
		}
		/// <summary>
		/// Writes the view model's layout, not the dashboard definition; nothing is written while
		/// DashboardViewModel is null.
		/// </summary>
		public void SaveDashboardLayout(Stream stream) {
			DashboardViewModelXpf viewModel = DashboardViewModel;
			if(viewModel != null) {
				viewModel.SaveDashboardLayout(stream);
			}
		}
		public void LoadDashboardLayout(string filePath) {
			if(Dashboard == null) {
				return;
			}
			using(Stream reader = new FileStream(filePath, FileMode.Open, FileAccess.Read)) {
				LoadDashboardLayout(reader);
			}
		}
		public void LoadDashboardLayout(Stream stream) {
			DashboardViewModelXpf viewModel = DashboardViewModel;
			if(viewModel != null) {
				viewModel.LoadDashboardLayout(stream);
			}
		}
		/// <summary>
		/// Round-trips the layout through memory and reads it back with the reader's default
		/// encoding detection, so the result is the whole layout as one string.
		/// </summary>
		public string GetDashboardLayout() {
			string result;
			using(MemoryStream mem = new MemoryStream()) {
				SaveDashboardLayout(mem);
				mem.Position = 0;
				using(StreamReader reader = new StreamReader(mem)) {
					result = reader.ReadToEnd();
				}
			}
			return result;
		}
		/// <summary>
		/// A null or empty string is ignored. Otherwise the text is written with StreamWriter's
		/// default UTF-8 encoding and rewound, then read back as a layout stream.
		/// </summary>
		public void SetDashboardLayout(string layout) {
			if(string.IsNullOrEmpty(layout)) {
				return;
			}
			using(MemoryStream mem = new MemoryStream()) {
				using(StreamWriter writer = new StreamWriter(mem)) {
					writer.Write(layout);
					writer.Flush();
					mem.Position = 0;
					LoadDashboardLayout(mem);
				}
			}
		}
		/// <summary>
		/// Returns null while the item's view model is not loaded; the interactivity methods use
		/// that null to detect an unloaded item, and an unknown name throws from GetItemModel.
		/// </summary>
		public MultiDimensionalData GetItemData(string dashboardItemName) {
			BaseDashboardItemViewModelXpf model = GetItemModel(dashboardItemName);
			if(!model.IsLoaded) {
				return null;
			}
			return model.MultiDimensionalData;
		}
		public DashboardUnderlyingDataSet GetUnderlyingData(string dashboardItemName) {
			// The explicit null casts choose the UnderlyingDataTargetValue overload, which has no
			// axis check, instead of the AxisPoint overload, whose check enumerates targetValues.
			return GetUnderlyingData(dashboardItemName, (IList<UnderlyingDataTargetValue>)null, (IList<string>)null);
		}
		public DashboardUnderlyingDataSet GetUnderlyingData(string dashboardItemName, IList<string> dataMembers) {
			return GetUnderlyingData(dashboardItemName, (IList<UnderlyingDataTargetValue>)null, dataMembers);
		}
		public DashboardUnderlyingDataSet GetUnderlyingData(string dashboardItemName, IList<AxisPoint> targetValues, IList<string> dataMembers) {
			// At most one point per axis is allowed: points on axes ["Argument", "Argument",
			// "Series"] give 2 distinct names against a count of 3, so this throws.
			if(targetValues.Select(p => p.AxisName).Distinct().Count() != targetValues.Count()) {
				throw new ArgumentException(DashboardMessageHelper.MessageSameAxisPointsWarning);
			}
			BaseDashboardItemViewModelXpf model = GetItemModel(dashboardItemName);
			return model.GetUnderlyingData(targetValues, dataMembers);
		}
		public DashboardUnderlyingDataSet GetUnderlyingData(string dashboardItemName, IList<UnderlyingDataTargetValue> targetValues, IList<string> dataMembers) {
			BaseDashboardItemViewModelXpf model = GetItemModel(dashboardItemName);
			return model.GetUnderlyingData(targetValues, dataMembers);
		}
		public DashboardUnderlyingDataSet GetUnderlyingData(string dashboardItemName, IList<AxisPoint> targetValues) {
			return GetUnderlyingData(dashboardItemName, targetValues, null);
		}
		public DashboardUnderlyingDataSet GetUnderlyingData(string dashboardItemName, IList<UnderlyingDataTargetValue> targetValues) {
			return GetUnderlyingData(dashboardItemName, targetValues, null);
		}
		public void ShowPrintPreview() {
			DashboardViewModel.ShowPreview();
		}
		public void ShowDashboardItemPrintPreview(string dashboardItemName) {
			BaseDashboardItemViewModelXpf model = GetItemModel(dashboardItemName);
			model.ShowPreview();
		}
		/// <summary>
		/// Each export overload without options uses the matching shared option object; stream and
		/// path variants both go through PerformExport on the main view model.
		/// </summary>
		public void ExportToPdf(Stream stream) {
			ExportToPdf(stream, PdfExportOptions);
		}
		public void ExportToPdf(Stream stream, DashboardPdfExportOptions options) {
			PerformExport(stream, DashboardExportFormat.Pdf, options);
		}
		public void ExportToPdf(string filePath) {
			ExportToPdf(filePath, PdfExportOptions);
		}
		public void ExportToPdf(string filePath, DashboardPdfExportOptions options) {
			PerformExport(filePath, DashboardExportFormat.Pdf, options);
		}
		public void ExportToImage(Stream stream) {
			ExportToImage(stream, ImageExportOptions);
		}
		public void ExportToImage(Stream stream, DashboardImageExportOptions options) {
			PerformExport(stream, DashboardExportFormat.Image, options);
		}
		public void ExportToImage(string filePath) {
			ExportToImage(filePath, ImageExportOptions);
		}
		public void ExportToImage(string filePath, DashboardImageExportOptions options) {
			PerformExport(filePath, DashboardExportFormat.Image, options);
		}
		public void ExportToExcel(Stream stream) {
			ExportToExcel(stream, ExcelExportOptions);
		}
		public void ExportToExcel(Stream stream, DashboardExcelExportOptions options) {
			PerformExport(stream, DashboardExportFormat.Excel, options);
		}
		public void ExportToExcel(string filePath) {
			ExportToExcel(filePath, ExcelExportOptions);
		}
		public void ExportToExcel(string filePath, DashboardExcelExportOptions options) {
			PerformExport(filePath, DashboardExportFormat.Excel, options);
		}
		/// <summary>
		/// Item exports resolve the item through GetItemModel, so a maximized item exports from its
		/// fullscreen model, and an unknown name throws ArgumentException.
		/// </summary>
		public void ExportDashboardItemToPdf(string dashboardItemName, Stream stream) {
			ExportDashboardItemToPdf(dashboardItemName, stream, PdfExportOptions);
		}
		public void ExportDashboardItemToPdf(string dashboardItemName, Stream stream, DashboardPdfExportOptions options) {
			BaseDashboardItemViewModelXpf model = GetItemModel(dashboardItemName);
			model.PerformExport(stream, DashboardExportFormat.Pdf, options);
		}
		public void ExportDashboardItemToPdf(string dashboardItemName, string filePath) {
			ExportDashboardItemToPdf(dashboardItemName, filePath, PdfExportOptions);
		}
		public void ExportDashboardItemToPdf(string dashboardItemName, string filePath, DashboardPdfExportOptions options) {
			BaseDashboardItemViewModelXpf model = GetItemModel(dashboardItemName);
			model.PerformExport(filePath, DashboardExportFormat.Pdf, options);
		}
		public void ExportDashboardItemToImage(string dashboardItemName, Stream stream) {
			ExportDashboardItemToImage(dashboardItemName, stream, ImageExportOptions);
		}
		public void ExportDashboardItemToImage(string dashboardItemName, Stream stream, DashboardImageExportOptions options) {
			BaseDashboardItemViewModelXpf model = GetItemModel(dashboardItemName);
			model.PerformExport(stream, DashboardExportFormat.Image, options);
		}
		public void ExportDashboardItemToImage(string dashboardItemName, string filePath) {
			ExportDashboardItemToImage(dashboardItemName, filePath, ImageExportOptions);
		}
		public void ExportDashboardItemToImage(string dashboardItemName, string filePath, DashboardImageExportOptions options) {
			BaseDashboardItemViewModelXpf model = GetItemModel(dashboardItemName);
			model.PerformExport(filePath, DashboardExportFormat.Image, options);
		}
		public void ExportDashboardItemToExcel(string dashboardItemName, Stream stream) {
			ExportDashboardItemToExcel(dashboardItemName, stream, ExcelExportOptions);
		}
		public void ExportDashboardItemToExcel(string dashboardItemName, Stream stream, DashboardExcelExportOptions options) {
			BaseDashboardItemViewModelXpf model = GetItemModel(dashboardItemName);
			model.PerformExport(stream, DashboardExportFormat.Excel, options);
		}
		public void ExportDashboardItemToExcel(string dashboardItemName, string filePath) {
			ExportDashboardItemToExcel(dashboardItemName, filePath, ExcelExportOptions);
		}
		public void ExportDashboardItemToExcel(string dashboardItemName, string filePath, DashboardExcelExportOptions options) {
			BaseDashboardItemViewModelXpf model = GetItemModel(dashboardItemName);
			model.PerformExport(filePath, DashboardExportFormat.Excel, options);
		}
		void PerformExport(Stream stream, DashboardExportFormat format, IDashboardExportOptions options) {
			DashboardViewModel.PerformExport(stream, format, options);
		}
		/// <summary>
		/// The path variant passes null as the view model's second argument.
		/// </summary>
		void PerformExport(string filePath, DashboardExportFormat format, IDashboardExportOptions options) {
			DashboardViewModel.PerformExport(filePath, null, format, options);
		}
		public IPrintable GetPrintableComponent(string dashboardItemName) {
			return DashboardViewModel.GetPrintableComponent(dashboardItemName);
		}
		/// <summary>
		/// GetItemModel throws for an unknown name rather than returning null, so unknown names do
		/// not reach the false result.
		/// </summary>
		public bool CanClearMasterFilter(string dashboardItemName) {
			BaseDashboardItemViewModelXpf model = GetItemModel(dashboardItemName);
			return model != null && model.CanClearMasterFilter();
		}
		public bool CanPerformDrillDown(string dashboardItemName) {
			var model = GetItemModel(dashboardItemName);
			return model.AllowDrillDown();
		}
		public bool CanPerformDrillUp(string dashboardItemName) {
			var model = GetItemModel(dashboardItemName);
			return model.CanDrillUp();
		}
		public bool CanSetMasterFilter(string dashboardItemName) {
			var model = GetItemModel(dashboardItemName);
			return model.AllowSetMasterFilter();
		}
		public bool CanSetMultiValueMasterFilter(string dashboardItemName) {
			var model = GetItemModel(dashboardItemName);
			return model.AllowSetMultiValueMasterFilter();
		}
		/// <summary>
		/// An unloaded item throws first with the not-loaded message; a loaded item that cannot
		/// clear its filter throws the operation-not-available message.
		/// </summary>
		public void ClearMasterFilter(string dashboardItemName) {
			if (GetItemData(dashboardItemName) == null) {
				throw new InvalidOperationException(MessageInteractivityNotLoaded);
			}
			var model = GetItemModel(dashboardItemName);
			if(model.CanClearMasterFilter()) {
				model.ClearMasterFilter();
			} else {
				throw new InvalidOperationException(MessageInteractivityOperationNotAvailable);
			}
		}
		/// <summary>
		/// Returns null, not an empty list, when drill-down is not allowed; otherwise the result
		/// has one tuple per point of the item's last dimension.
		/// </summary>
		public IList<AxisPointTuple> GetAvailableDrillDownValues(string dashboardItemName) {
			if (!CanPerformDrillDown(dashboardItemName))
				return null;
			return GetAvailableTuples(dashboardItemName);
		}
		public IList<AxisPointTuple> GetAvailableFilterValues(string dashboardItemName) {
			if (!CanSetMasterFilter(dashboardItemName))
				return null;
			return GetAvailableTuples(dashboardItemName);
		}
		public IList<string> GetAvailablePredefinedRanges(string dashboardItemName) {
			BaseDashboardItemViewModelXpf model = GetItemModel(dashboardItemName);
			if(model is RangeItemViewModelXpf) {
				return model.DateTimePeriodNames;
			}
			throw new InvalidOperationException(MessageInteractivityRangeFilterRequired);
		}
		/// <summary>
		/// Reads only the first axis and first dimension and returns the parent of that dimension's
		/// first point as a one-point tuple. Null comes back for non-data items, items without
		/// dimensions, no points, or a parent whose UniqueValue is null.
		/// </summary>
		public AxisPointTuple GetCurrentDrillDownValues(string dashboardItemName) {
			DataDashboardItem item = Dashboard.GetDashboardItem(dashboardItemName) as DataDashboardItem;
			if(item == null) {
				return null;
			}
			string[] dimensionIds = item.GetDimensionIds();
			int dimensionCount = dimensionIds.Length;
			if(dimensionCount > 0) {
				BaseDashboardItemViewModelXpf model = GetItemModel(dashboardItemName);
				string[] axisNames = item.GetAxisNames();
				string axisName = axisNames[0];
				DataAxis dataAxis = model.MultiDimensionalData.GetAxis(axisName);
				// First throws InvalidOperationException if the axis has no dimension with the
				// item's first dimension id.
				DimensionDescriptor dimensionDescriptor = dataAxis.Dimensions.Where(d => d.ID == dimensionIds[0]).First();
				var points = dataAxis.GetPointsByDimension(dimensionDescriptor).ToList();
				if(points.Count > 0) {
					AxisPoint parent = points.First().Parent;
					if(parent.UniqueValue == null)
						return null;
					var tuples = new List<AxisPoint> { parent };
					return new AxisPointTuple(tuples);
				}
				return null;
			}
			return null;
		}
		public IList<AxisPointTuple> GetCurrentFilterValues(string dashboardItemName) {
			BaseDashboardItemViewModelXpf model = GetItemModel(dashboardItemName);
			return model.GetCurrentMasterFilterValues();
		}
		public string GetCurrentPredefinedRange(string dashboardItemName) {
			BaseDashboardItemViewModelXpf model = GetItemModel(dashboardItemName);
			if(model is RangeItemViewModelXpf) {
				return model.DateTimePeriodSelectedItem as string;
			}
			throw new InvalidOperationException(MessageInteractivityRangeFilterRequired);
		}
		public RangeFilterSelection GetCurrentRange(string dashboardItemName) {
			RangeItemViewModelXpf rangeModel = GetItemModel(dashboardItemName) as RangeItemViewModelXpf;
			if(rangeModel != null) {
				return rangeModel.GetCurrentRange();
			}
			throw new InvalidOperationException(MessageInteractivityRangeFilterRequired);
		}
		public DashboardDataSet GetCurrentSelection(string dashboardItemName) {
			BaseDashboardItemViewModelXpf model = GetItemModel(dashboardItemName);
			return model.GetCurrentSelection();
		}
		public RangeFilterSelection GetEntireRange(string dashboardItemName) {
			RangeItemViewModelXpf rangeModel = GetItemModel(dashboardItemName) as RangeItemViewModelXpf;
			if(rangeModel != null) {
				return rangeModel.GetEntireRange();
			}
			throw new InvalidOperationException(MessageInteractivityRangeFilterRequired);
		}
		/// <summary>
		/// Only the first axis of the tuple is used, and its point's UniqueValue becomes the
		/// drill-down value; the other axes in the tuple are ignored.
		/// </summary>
		public void PerformDrillDown(string dashboardItemName, AxisPointTuple tuple) {
			DataDashboardItem dataDashboardItem = Dashboard.GetDashboardItem(dashboardItemName) as DataDashboardItem;
			if(dataDashboardItem == null) {
				throw new InvalidOperationException("Action is called for an unsupported dashboard item.Interactivity actions can be performed for data - aware dashboard items only.");
			}
			string[] axisNames = dataDashboardItem.GetAxisNames();
			PerformDrillDown(dashboardItemName, tuple.GetAxisPoint(axisNames[0]).UniqueValue);
		}
		/// <summary>
		/// Only the row's first value is used; a null or empty row throws ArgumentException.
		/// </summary>
		public void PerformDrillDown(string dashboardItemName, DashboardDataRow row) {
			if((row != null) && (row.Length > 0)) {
				PerformDrillDown(dashboardItemName, row[0]);
			} else {
				throw new ArgumentException(DashboardMessageHelper.MessageEmptyDrillDownValue);
			}
		}
		/// <summary>
		/// The value is wrapped in a one-element array before reaching the view model; the loaded
		/// check runs before the capability check, so unloaded items always get the not-loaded
		/// message.
		/// </summary>
		public void PerformDrillDown(string dashboardItemName, object value) {
			if (GetItemData(dashboardItemName) == null) {
				throw new InvalidOperationException(MessageInteractivityNotLoaded);
			}
			var model = GetItemModel(dashboardItemName);
			if(CanPerformDrillDown(dashboardItemName)) {
				model.DrillDown(new object[] { value });
			} else {
				throw new InvalidOperationException(MessageInteractivityOperationNotAvailable);
			}
		}
		public void PerformDrillUp(string dashboardItemName) {
			if (GetItemData(dashboardItemName) == null) {
				throw new InvalidOperationException(MessageInteractivityNotLoaded);
			}
			if(CanPerformDrillUp(dashboardItemName)) {
				BaseDashboardItemViewModelXpf model = GetItemModel(dashboardItemName);
				model.DrillUp();
			} else {
				throw new InvalidOperationException(MessageInteractivityOperationNotAvailable);
			}
		}
		public void SetMasterFilter(string dashboardItemName, AxisPointTuple tuple) {
			SetMasterFilter(dashboardItemName, new List<AxisPointTuple>() { tuple });
		}
		/// <summary>
		/// Turns each tuple into a value path from the top level down and passes the list of paths
		/// to the object overload. Non-data items are ignored silently, unlike the other overloads,
		/// which throw.
		/// </summary>
		public void SetMasterFilter(string dashboardItemName, IEnumerable<AxisPointTuple> tuples) {
			DataDashboardItem dataDashboardItem = Dashboard.GetDashboardItem(dashboardItemName) as DataDashboardItem;
			if(dataDashboardItem == null) {
				return;
			}
			string[] dimensionIds = dataDashboardItem.GetDimensionIds();
			int dimensionCount = dimensionIds.Length;
			string[] axisNames = dataDashboardItem.GetAxisNames();
			List<IList> values = new List<IList>();
			foreach(AxisPointTuple tuple in tuples) {
				List<object> tupleValues = new List<object>();
				AxisPoint current = tuple.GetAxisPoint(axisNames[0]);
				// Walks up parents until a point with a null Value. For City=Paris under
				// Country=France this collects [Paris, France]; a single-dimension item stops
				// after the first value.
				while(current.Value != null) {
					tupleValues.Add(current.UniqueValue);
					if (dimensionCount == 1) {
						break;
					}
					current = current.Parent;
				}
				// Reversal puts the top level first, so [Paris, France] becomes [France, Paris].
				tupleValues.Reverse();
				values.Add(tupleValues);
			}
			SetMasterFilter(dashboardItemName, (object)values);
		}
		/// <summary>
		/// Each row becomes a list of its values, so the object overload sees a sequence of
		/// sequences.
		/// </summary>
		public void SetMasterFilter(string dashboardItemName, IEnumerable<DashboardDataRow> values) {
			SetMasterFilter(dashboardItemName, (object)values.Select(row => row.ToList()));
		}
		/// <summary>
		/// Accepts a scalar, a flat sequence or a sequence of sequences. Strings are treated as
		/// scalars even though string is enumerable, so "USA" becomes [["USA"]] instead of being
		/// split into characters.
		/// </summary>
		public void SetMasterFilter(string dashboardItemName, object values) {
			if (GetItemData(dashboardItemName) == null) {
				throw new InvalidOperationException(MessageInteractivityNotLoaded);
			}
			var model = GetItemModel(dashboardItemName);
			var valuesEnumerable = values as IEnumerable;
			// Only the first element is checked to decide whether the input is a sequence of
			// sequences; an empty sequence skips to the single-tuple handling below.
			if(valuesEnumerable != null && values.GetType() != typeof(string)) {
				var valuesArray = valuesEnumerable.Cast<object>();
				if (valuesArray.Count() > 0) {
					object firstElement = valuesArray.ElementAt(0);
					var firstElementEnumerable = firstElement as IEnumerable;
					if (firstElementEnumerable != null && firstElement.GetType() != typeof(string)) {
						// One inner sequence needs single-value permission and several need
						// multi-value permission; for example
						// [["France","Paris"],["Italy","Rome"]] needs multi-value permission.
						if((valuesArray.Count() == 1 && model.AllowSetMasterFilter()) || (valuesArray.Count() > 1 && model.AllowSetMultiValueMasterFilter())) {
							model.SetUserMasterFilter(valuesArray.Cast<IEnumerable<object>>());
						} else {
							throw new InvalidOperationException(MessageInteractivityOperationNotAvailable);
						}
						return;
					}
				}
			}
			// Flat input: on an item whose selection length is 1, several values become separate
			// one-value tuples, so ["A","B"] becomes [["A"],["B"]] and needs multi-value
			// permission. On longer selections they form one tuple, such as ["France","Paris"] as
			// one path.
			if(model.AllowSetMasterFilter()) {
				if(valuesEnumerable != null && values.GetType() != typeof(string)) {
					var valuesArray = valuesEnumerable.Cast<object>();
					if (valuesArray.Count() > 1) {
						DataDashboardItem dataDashboardItem = Dashboard.GetDashboardItem(dashboardItemName) as DataDashboardItem;
						if (dataDashboardItem.GetSelectionLength() == 1) {
							if(CanSetMultiValueMasterFilter(dashboardItemName)) {
								List<IEnumerable<object>> parameter = new List<IEnumerable<object>>();
								foreach (var item in valuesEnumerable) {
									parameter.Add(new object[] { item });
								}
								model.SetUserMasterFilter(parameter);
							}
							else {
								throw new InvalidOperationException(MessageInteractivityOperationNotAvailable);
							}
						}
						else {
							model.SetUserMasterFilter(new IEnumerable<object>[] { valuesArray });
						}
					} else {
						// Zero or one flat value forms a single tuple; an empty sequence therefore
						// passes one empty tuple.
						model.SetUserMasterFilter(new IEnumerable<object>[] { valuesArray });
					}
				}
				else {
					// A scalar or string is wrapped as one tuple holding one value.
					model.SetUserMasterFilter(new object[][] { new object[] { values } });
				}
			} else {
				throw new InvalidOperationException(MessageInteractivityOperationNotAvailable);
			}
		}
		/// <summary>
		/// The range is passed to the view model as a two-element list, minimum first; non-range
		/// items throw after the loaded check.
		/// </summary>
		public void SetRange(string dashboardItemName, RangeFilterSelection range) {
			if (GetItemData(dashboardItemName) == null) {
				throw new InvalidOperationException(MessageInteractivityNotLoaded);
			}
			RangeItemViewModelXpf rangeModel = GetItemModel(dashboardItemName) as RangeItemViewModelXpf;
			if(rangeModel != null) {
				rangeModel.SetRange(new List<object> { range.Minimum, range.Maximum });
			} else {
				throw new InvalidOperationException(MessageInteractivityRangeFilterRequired);
			}
		}
		/// <summary>
		/// The period name must be one of the item's predefined ranges; a range item with an
		/// unknown name throws ArgumentException rather than InvalidOperationException.
		/// </summary>
		public void SetRange(string dashboardItemName, string dateTimePeriodName) {
			if (GetItemData(dashboardItemName) == null) {
				throw new InvalidOperationException(MessageInteractivityNotLoaded);
			}
			BaseDashboardItemViewModelXpf model = GetItemModel(dashboardItemName);
			if(model is RangeItemViewModelXpf) {
				if(GetAvailablePredefinedRanges(dashboardItemName).Contains(dateTimePeriodName)) {
					model.SelectDateTimePeriod(dateTimePeriodName);
				} else {
					throw new ArgumentException(DashboardMessageHelper.ErrorDateTimePeriodDoesNotExists);
				}
			} else {
				throw new InvalidOperationException(MessageInteractivityRangeFilterRequired);
			}
		}
		/// <summary>
		/// Builds one single-point tuple per point of the item's last dimension on its first axis;
		/// non-data items and items without dimensions give null.
		/// </summary>
		IList<AxisPointTuple> GetAvailableTuples(string dashboardItemName) {
			DataDashboardItem dataDashboardItem = Dashboard.GetDashboardItem(dashboardItemName) as DataDashboardItem;
			if(dataDashboardItem == null) {
				return null;
			}
			string[] dimensionIds = dataDashboardItem.GetDimensionIds();
			int dimensionCount = dimensionIds.Length;
			if(dimensionCount > 0) {
				BaseDashboardItemViewModelXpf model = GetItemModel(dashboardItemName);
				string[] axisNames = dataDashboardItem.GetAxisNames();
				string axisName = axisNames[0];
				var dataAxis = model.MultiDimensionalData.GetAxis(axisName);
				// First throws InvalidOperationException if no dimension on the axis matches the
				// last dimension id.
				DimensionDescriptor dimensionDescriptor = dataAxis.Dimensions.Where((DimensionDescriptor d) => d.ID == dimensionIds[dimensionCount - 1]).First();
				AxisPointCollection points = dataAxis.GetPointsByDimension(dimensionDescriptor);
				List<AxisPointTuple> result = new List<AxisPointTuple>();
				foreach(AxisPoint point in points) {
					result.Add(new AxisPointTuple(new List<AxisPoint> { point }));
				}
				return result;
			}
			return null;
		}
		/// <summary>
		/// Finds the tab page's layout group, takes its tab container from Dashboard.TabPages, and
		/// forwards the page's position in that container to the index overload.
		/// </summary>
		public void SetSelectedTabPage(string tabPageName) {
			DashboardLayoutManager layoutManager = GetLayoutManager();
			DashboardLayoutGroup dashboardLayoutGroup = layoutManager.GetItem(tabPageName) as DashboardLayoutGroup;
			if (dashboardLayoutGroup == null) {
				throw new ArgumentException(DashboardMessageHelper.MessageInteractivityDashboardItemNotFound);
			}
			TabContainerDashboardItem tabContainer = Dashboard.TabPages[dashboardLayoutGroup.Name].TabContainer;
			SetSelectedTabPage(tabContainer.ComponentName, tabContainer.TabPages.IndexOf(item => item.ComponentName == tabPageName));
		}
		/// <summary>
		/// Updates the layout group's selected index first, then informs the view model with the
		/// page name at that index; a name that is not a layout group throws ArgumentException.
		/// </summary>
		public void SetSelectedTabPage(string tabContainerName, int index) {
			DashboardLayoutManager layoutManager = GetLayoutManager();
			DashboardLayoutGroup layoutGroup = layoutManager.GetItem(tabContainerName) as DashboardLayoutGroup;
			if (layoutGroup == null) {
				throw new ArgumentException(DashboardMessageHelper.MessageInteractivityDashboardItemNotFound);
			}
			TabContainerDashboardItem tabContainer = (TabContainerDashboardItem)Dashboard.Items[tabContainerName];
			layoutGroup.SelectedTabIndex = index;
			DashboardViewModel.SetSelectedTabPage(tabContainerName, tabContainer.TabPages[index].ComponentName, true);
		}
		public int GetSelectedTabPageIndex(string tabContainerName) {
			DashboardLayoutManager layoutManager = GetLayoutManager();
			DashboardLayoutGroup layoutGroup = layoutManager.GetItem(tabContainerName) as DashboardLayoutGroup;
			if (layoutGroup == null) {
				throw new ArgumentException(DashboardMessageHelper.MessageInteractivityDashboardItemNotFound);
			}
			return layoutGroup.SelectedTabIndex;
		}
		/// <summary>
		/// Returns null when the container has no selected item, otherwise the layout name of the
		/// selected item.
		/// </summary>
		public string GetSelectedTabPage(string tabContainerName) {
			DashboardLayoutManager layoutManager = GetLayoutManager();
			DashboardLayoutGroup layoutGroup = layoutManager.GetItem(tabContainerName) as DashboardLayoutGroup;
			if (layoutGroup == null) {
				throw new ArgumentException(DashboardMessageHelper.MessageInteractivityDashboardItemNotFound);
			}
			if (layoutGroup.SelectedItem == null)
				return null;
			return layoutGroup.SelectedItem.Name;
		}
		/// <summary>
		/// The fullscreen model is consulted first, so calls on the maximized item act on the
		/// fullscreen copy; other items fall back to the main model. ArgumentException is thrown
		/// only when neither model knows the name.
		/// </summary>
		BaseDashboardItemViewModelXpf GetItemModel(string dashboardItemName) {
			if (FullscreenDashboardViewModel != null) {
				var result = FullscreenDashboardViewModel.GetItemModel(dashboardItemName);
				if(result != null) {
					return result;
				}
			}
			var model = DashboardViewModel.GetItemModel(dashboardItemName);
			if(model == null) {
				throw new ArgumentException(DashboardMessageHelper.MessageInteractivityDashboardItemNotFound);
			}
			return model;
		}
		/// <summary>
		/// Called by the view model code to raise the control's public events; nothing happens
		/// without subscribers.
		/// </summary>
		internal void RaiseInitialState(SetInitialDashboardStateWpfEventArgs args) {
			if (SetInitialDashboardState != null) {
				SetInitialDashboardState(this, args);
			}
		}
		internal void RaiseSelectedTabPageChanged(SelectedTabPageChangedEventArgs args) {
			if (SelectedTabPageChanged != null) {
				SelectedTabPageChanged(this, args);
			}
		}
		/// <summary>
		/// Releases update work that Invalidate held back while the control was not loaded.
		/// </summary>
		void OnDashboardControlLoaded(object sender, RoutedEventArgs e) {
			UpdateAction.Perform();
		}
		/// <summary>
		/// The dashboard's own handler runs first, then the control's, both on the UI thread and
		/// with the same args, so the control's handler sees and can override the dashboard's
		/// changes to the parameter list.
		/// </summary>
		List<IParameter> IServiceCustomParametersProvider.CustomizeParameters(string dashboardId, List<IParameter> parameters) {
			CustomParametersEventArgs args = new CustomParametersEventArgs(parameters);
			if(DashboardWeakRef.NeedToRaiseCustomParameters()) {
				Dispatcher.Invoke(new Action(() => Dashboard.RaiseCustomParameters(args)));
			}
			if (CustomParameters != null) {
				Dispatcher.Invoke(new Action(() => CustomParameters(this, args)));
			}
			return args.Parameters;
		}
		/// <summary>
		/// Without a handler, the default CalculateAllTotals of the new args is returned.
		/// </summary>
		bool ICustomizeItemDataCalculationService.GetCalculateAllTotals(string dashboardId, string itemId) {
			var eventArgs = new ConfigureItemDataCalculationEventArgs(itemId);
			if (ConfigureItemDataCalculation != null) {
				Dispatcher.Invoke(new Action(() => ConfigureItemDataCalculation(this, eventArgs)));
			}
			return eventArgs.CalculateAllTotals;
		}
		/// <summary>
		/// Ignores defaultRefreshTimeout and returns Int32.MaxValue milliseconds, 2,147,483,647 ms
		/// or about 24.8 days.
		/// </summary>
		TimeSpan IDataSourceLifeCycleConfigurator.GetRefreshTimeout(string dashboardId, string dataSourceId, string queryName, TimeSpan defaultRefreshTimeout) {
			return TimeSpan.FromMilliseconds(Int32.MaxValue);
		}
		/// <summary>
		/// The handler runs synchronously on the UI thread and fills the caller's args in place;
		/// nothing is returned.
		/// </summary>
		void ICustomPaletteProvider.RequestCustomPalette(string dashboardId, CustomPaletteEventArgs eventArgs) {
			if (CustomPalette != null) {
				Dispatcher.Invoke(new Action(() => CustomPalette(this, eventArgs)));
			}

		}
		#region services
		/// <summary>
		/// These members answer the data layer's requests for collaborators: most return this
		/// control, the object data source fill service is null, and the schema provider is the
		/// instance created in the field initializer.
		/// </summary>
		IServiceDataConnectionParametersProvider IFillDataSourceEventsProvider.DataConnectionParametersProvider { get { return this; } }
		IObjectDataSourceCustomFillService IFillDataSourceEventsProvider.CustomObjectDataSourceFillService { get { return null; } }
		IDBSchemaProviderEx IFillDataSourceEventsProvider.DbSchemaProviderEx { get { return dbSchemaProvider; } }

		IServiceCustomParametersProvider IDataSourceKeyEventsProvider.CustomParametersProvider { get { return this; } }
		IDataSessionConsumer IDataSourceKeyEventsProvider.DataSessionConsumer { get { return this; } }

		IDataSourceLifeCycleConfigurator IDataEventsProvider.LifeCycleConfigurator { get { return this; } }
		ICustomPaletteProvider IDataServiceConfigurator.CustomPaletteProvider { get { return this; } }
		ICustomizeItemDataCalculationService IDataServiceConfigurator.CustomizeItemDataCalculationService { get { return this; } }
		IExportDocumentCustomizationService IDataServiceConfigurator.ExportDocumentCustomizationService { get { return this; } }
		IDashboardCustomizationService IDataServiceConfigurator.DashboardCustomizationService { get { return this; } }

		/// <summary>
		/// The dashboard's validation handler is marshalled to the UI thread, while the Async
		/// control event runs on the calling thread with the same args.
		/// </summary>
		void IServiceDataConnectionParametersProvider.RaiseValidateCustomSql(string dashboardId, ValidateDashboardCustomSqlQueryEventArgs args) {
			if(DashboardWeakRef.NeedToRaiseValidateCustomSqlQuery()) {
				Dispatcher.Invoke(new Action(() => Dashboard.RaiseValidateCustomSqlQuery(args)));
			}

			if(AsyncValidateCustomSqlQuery != null) {
				AsyncValidateCustomSqlQuery(this, args);
			}
		}
		/// <summary>
		/// A new args object carries the request's context, path and initial AllowLoading; both
		/// handlers may change AllowLoading, and the control's handler runs last, so its value is
		/// returned.
		/// </summary>
		bool IServiceDataConnectionParametersProvider.RaiseCustomAssemblyLoading(string dashboardId, string dataSourceName, string dataSourceComponentName, BeforeLoadCustomAssemblyEventArgs eventArgs) {
			var args = new DashboardCustomAssemblyLoadingEventArgs(dataSourceName, dataSourceComponentName, eventArgs.ContextName, eventArgs.AssemblyPath, eventArgs.AllowLoading);
			if(DashboardWeakRef.NeedToRaiseCustomAssemblyLoading()) {
				Dispatcher.Invoke(new Action(() => Dashboard.RaiseCustomAssemblyLoading(args)));
			}
			if(CustomAssemblyLoading != null) {
				Dispatcher.Invoke(new Action(() => CustomAssemblyLoading(this, args)));
			}
			return args.AllowLoading;
		}
		/// <summary>
		/// The data source is found by component name before the dashboard handler runs on the UI
		/// thread. Its result seeds the Async event's Data, which that handler may replace; with no
		/// handlers null is returned.
		/// </summary>
		object IServiceDataConnectionParametersProvider.RaiseDataLoading(string dashboardId, string dataSourceComponentName, string dataSourceName, IEnumerable<IParameter> parameters) {
			object data = null;
			if(DashboardWeakRef.NeedToRaiseDataLoading()) {
				var dataSource = DashboardWeakRef.DataSources.FindFirst(ds => ((IDashboardComponent)ds).ComponentName == dataSourceComponentName);
				Dispatcher.Invoke(new Action(() => {
					data = Dashboard.RaiseDataLoading(dataSource, parameters);
				}));
			}
			if(AsyncDataLoading != null) {
				var eventArgs = new DataLoadingEventArgs(dataSourceComponentName, dataSourceName, parameters) { Data = data };
				AsyncDataLoading(this, eventArgs);
				data = eventArgs.Data;
			}
			return data;
		}
		/// <summary>
		/// Both handlers share one args object, dashboard first and control second, and the
		/// connection parameters left in it after both are returned.
		/// </summary>
		DataConnectionParametersBase IServiceDataConnectionParametersProvider.RaiseConfigureDataConnection(string dashboardId, string connectionName, string dataSourceName, DataConnectionParametersBase parameters) {
			DashboardConfigureDataConnectionEventArgs args = new DashboardConfigureDataConnectionEventArgs(connectionName, dataSourceName, parameters);
			if(DashboardWeakRef.NeedToRaiseConfigureDataConnection()) {
				Dispatcher.Invoke(new Action(() => Dashboard.RaiseConfigureDataConnection(args)));
			}
			if(ConfigureDataConnection != null) {
				Dispatcher.Invoke(new Action(() => ConfigureDataConnection(this, args)));
			}
			return args.ConnectionParameters;
		}
		/// <summary>
		/// Results flow in stages: the dashboard handler's Handled, Cancel and parameters are
		/// copied into args, then seed the control's event, whose results are copied back and
		/// returned.
		/// </summary>
		DataConnectionParametersBase IServiceDataConnectionParametersProvider.RaiseHandleConnectionError(string dashboardId, string dataSourceName, ConnectionErrorEventArgs args) {
			if(DashboardWeakRef.NeedToRaiseConnectionError()) {
				DashboardConnectionErrorEventArgs dashboardArgs = new DashboardConnectionErrorEventArgs(args.ConnectionName, dataSourceName, args.ConnectionParameters, args.Exception, null);
				Dispatcher.Invoke(new Action(() => Dashboard.RaiseConnectionError(dashboardArgs)));
				args.Handled = dashboardArgs.Handled;
				args.Cancel = dashboardArgs.Cancel;
				args.ConnectionParameters = dashboardArgs.ConnectionParameters;
			}
			if (ConnectionError != null) {
				ConnectionErrorWpfEventArgs serverArgs = new ConnectionErrorWpfEventArgs(dataSourceName, args.ConnectionName, args.ConnectionParameters, args.Exception) { Handled = args.Handled, Cancel = args.Cancel};
				Dispatcher.Invoke(new Action(() => ConnectionError(this, serverArgs)));
				args.Handled = serverArgs.Handled;
				args.Cancel = serverArgs.Cancel;
				args.ConnectionParameters = serverArgs.ConnectionParameters;
			}
			return args.ConnectionParameters;
		}
		/// <summary>
		/// Returns null when the view model reference is null or collected. Otherwise the filter
		/// expression passes through the dashboard handler and then the control handler, each
		/// starting from the previous result.
		/// </summary>
		CriteriaOperator IServiceDataConnectionParametersProvider.RaiseCustomFilterExpression(string dashboardId, CustomFilterExpressionEventArgs eventArgs) {
			if (DashboardModelWeakRef == null)
				return null;
			CriteriaOperator filterExpression = eventArgs.FilterExpression;
			if (DashboardWeakRef.NeedToRaiseCustomFilterExpression()) {
				CustomFilterExpressionEventArgs dashboardEventArgs = new CustomFilterExpressionEventArgs(eventArgs.DataSourceComponentName, eventArgs.DataSourceName, eventArgs.QueryName) { FilterExpression = filterExpression };
				Dispatcher.Invoke(new Action(() => Dashboard.RaiseCustomFilterExpression(dashboardEventArgs)));
				filterExpression = dashboardEventArgs.FilterExpression;
			}
			if (CustomFilterExpression != null) {
				// The control's args carry the data source looked up by component name and the
				// table name from the request.
				DashboardCustomFilterExpressionEventArgs args = new DashboardCustomFilterExpressionEventArgs(DashboardWeakRef.DataSources[eventArgs.DataSourceComponentName], eventArgs.TableName) { FilterExpression = filterExpression };
				Dispatcher.Invoke(new Action(() => CustomFilterExpression(this, args)));
				filterExpression = args.FilterExpression;
			}
			return filterExpression;
		}
		/// <summary>
		/// Both handlers receive the same args on the UI thread, dashboard first.
		/// </summary>
		void IServiceDataConnectionParametersProvider.RaiseDataLoadingError(string dashboardId, DataLoadingErrorEventArgs eventArgs) {
			if(DashboardWeakRef.NeedToRaiseDataLoadingError()) {
				Dispatcher.Invoke(new Action(() => Dashboard.RaiseDataLoadingError(eventArgs)));
			}
			if (DataLoadingError != null) {
				Dispatcher.Invoke(new Action(() => DataLoadingError(this, eventArgs)));
			}
		}
		/// <summary>
		/// Raised on the calling thread with args wrapping the data layer's BeforeFillEventArgs, so
		/// changes a handler makes to the wrapped args reach the fill.
		/// </summary>
		void IServiceDataConnectionParametersProvider.RaiseExcelDataSourceBeforeFill(string dashboardId, string dataSourceComponentName, string dataSourceName, BeforeFillEventArgs e) {
			if(AsyncExcelDataSourceBeforeFill != null) {
				AsyncExcelDataSourceBeforeFill(this, new ExcelDataSourceBeforeFillEventArgs(dataSourceComponentName, dataSourceName, e));
			}
		}
		string IDataSessionConsumer.GetDataSessionId() {
			return XpfSessionId;
		}
		/// <summary>
		/// The export events are raised directly, with the caller's args passed through unchanged.
		/// </summary>
		void IExportDocumentCustomizationService.OnCustomExport(string dashboardId, CustomExportEventArgs args) {
			if(CustomExport != null) {
				CustomExport(this, args);
			}
		}
		void IExportDocumentCustomizationService.OnCustomizeExportDocument(string dashboardId, CustomizeExportDocumentEventArgs args) {
			if(CustomizeExportDocument != null) {
				CustomizeExportDocument(this, args);
			}
		}
		void IExportDocumentCustomizationService.OnBeforeExportDocument(string dashboardId, BeforeExportDocumentEventArgs args) {
			if(BeforeExportDocument != null) {
				BeforeExportDocument(this, args);
			}
		}
		/// <summary>
		/// Forwards to the service set through IDashboardCustomizationProvider; until one is set
		/// these calls do nothing.
		/// </summary>
		void IDashboardCustomizationService.CustomizeDataSourceOnDataRequest(CustomizeDataSourceEventArgs args) {
			if(dashboardCustomizationService != null) { 
				dashboardCustomizationService.CustomizeDataSourceOnDataRequest(args);
			}
		}
		void IDashboardCustomizationService.CustomizeFieldList(CustomizeFieldListEventArgs fieldListEventArgs) {
			if(dashboardCustomizationService != null) {
				dashboardCustomizationService.CustomizeFieldList(fieldListEventArgs);
			}
		}
		void IDashboardCustomizationService.CustomizeDashboardItemOnDataRequest(CustomizeDashboardItemEventArgs args) {
			if(dashboardCustomizationService != null) {
				dashboardCustomizationService.CustomizeDashboardItemOnDataRequest(args);
			}
		}
		void IDashboardCustomizationProvider.SetDashboardCustomizationService(IDashboardCustomizationService customizationService) {
			dashboardCustomizationService = customizationService;
		}
		#endregion
		#region ViewModel Properties
		/// <summary>
		/// Storing null or a new model wraps it in a fresh WeakReference. The getter returns null
		/// once the model is collected, which RaiseCustomFilterExpression treats as no dashboard.
		/// </summary>
		DashboardViewModelXpf DashboardModelWeakRef {
			get { return (DashboardViewModelXpf)dashboardModelWeakRef.Target; }
			set { dashboardModelWeakRef = new WeakReference(value); }
		}
		/// <summary>
		/// Tracks the current dashboard for the data-layer callbacks without keeping it alive.
		/// OnDashboardChanged updates it for non-null values and disposes what it returns for
		/// dashboards this control owns.
		/// </summary>
		Dashboard DashboardWeakRef {
			get { return (Dashboard)dashboardWeakRef.Target; }
			set { dashboardWeakRef = new WeakReference(value); }
		}
		#endregion ViewModel Properties
	}
}
