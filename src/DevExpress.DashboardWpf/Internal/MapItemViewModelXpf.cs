/*
 * Builds the WPF view model of a dashboard map item, turning shape geometry and multidimensional
 * data into five map layers (shapes, geo points, clustered points, bubbles, pies) and eight legend
 * view models. Mouse and keyboard events from the map control are hit-tested back to axis points,
 * which drive selection, master filtering, tooltips and data point info. Resize and pan/zoom
 * events are debounced by two 500 ms dispatcher timers. When the item clusters points, each data
 * request carries the client size and current viewport, and the partial results rebuild only the
 * point layers. The map control itself is captured from the first SizeChanged event, and complete
 * data is requested only until then.
 */
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Localization;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using DevExpress.DashboardCommon.Printing;
using DevExpress.DashboardCommon.Service;
using DevExpress.DashboardCommon.Viewer;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.DashboardWpf;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.POCO;
using DevExpress.Utils;
using DevExpress.Xpf.Dashboard.Themes;
using DevExpress.Xpf.Map;
using DevExpress.Xpf.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace DevExpress.DashboardWpf.Internal {
    public class MapItemViewModelXpf : BaseDashboardItemViewModelXpf, IMapResourceSearcher {
        /// <summary>
        /// Number of evenly spaced range stops GetRangeStops produces for bubble weights when a
        /// weight measure is bound.
        /// </summary>
        const int BubbleWeightRangeStopCount = 4;
        /// <summary>
        /// Maximum bubble size used when no weight measure is bound, so all bubbles are drawn at
        /// one size.
        /// </summary>
        const int ClusteredBubbleSize = 40;
        const int MaxBubbleSizeDefault = 60;
        /// <summary>
        /// Starting maximum size of the clustered-point layer; PrepareClusteredGeoPointData adds 10
        /// for every weight stop beyond the four color stops.
        /// </summary>
        const int MaxClusteredBubbleSize = 60;
        const int PieValueRangeStopCount = 4;
        /// <summary>
        /// Names of attributes this class adds to shape items: the delta color index, the combined
        /// title-and-value label, and the unique value used to match a shape with an axis point.
        /// </summary>
        const string DeltaColorAttributeName = "DeltaColor";
        const string IncludeSummaryValueShapeTitleAttributeName = "LabelAttribute";
        /// <summary>
        /// Places the shape's own title on the first line and its summary value on the second.
        /// </summary>
        const string LabelFormatPattern = "{0}\r\n{1}";
        const string SelectionAttributeName = "Selection";
        const string ToolTipPattern = "{0}: {1}";
        /// <summary>
        /// Tolerance, in screen pixels on either axis, by which the map center must move from the
        /// configured center before a new client viewport is recorded.
        /// </summary>
        const int CenterPointAvailableOffset = 5;
        /// <summary>
        /// Zoom levels subtracted from the fitted zoom when the configured viewport asks for viewer
        /// paddings, leaving a margin around the region.
        /// </summary>
        const double ZoomPadding = 0.1;
        /// <summary>
        /// Also serves as the marker OnSizeChanged checks to decide whether the zoom is still
        /// untouched and the initial viewport may be applied.
        /// </summary>
        const double DefaultZoom = 1.0;

        readonly MapColorizerViewModelXpf colorizer;
        /// <summary>
        /// Last size reported by SizeChanged; both zoom fitting and the clustering request use it,
        /// and it stays 0 until the first resize.
        /// </summary>
        double clientHeight;
        /// <summary>
        /// Viewport the user navigated to; null means the item's configured viewport is in effect,
        /// which is what CanInitialExtent and GetViewportState test.
        /// </summary>
        XpfMapViewport clientViewport;
        double clientWidth;
        /// <summary>
        /// Captured from the sender of the first SizeChanged event; until then IsCompleteDataNeeded
        /// stays true.
        /// </summary>
        MapControl mapControl;
        /// <summary>
        /// Debounces resizes: each resize restarts it, and its single tick sends one data request.
        /// </summary>
        System.Windows.Threading.DispatcherTimer sizeChangedTimer;
        /// <summary>
        /// Corners reported by the last ViewportChanged event, kept until the debounced tick turns
        /// them into clientViewport.
        /// </summary>
        GeoPoint TempBottomRight;
        GeoPoint TempTopLeft;
        /// <summary>
        /// Debounces pan and zoom: only after 500 ms without a further viewport change does its
        /// tick run.
        /// </summary>
        System.Windows.Threading.DispatcherTimer viewportChangedTimer;
        /// <summary>
        /// Shape items taken from the view model in Update, converted into map items on the next
        /// full data update.
        /// </summary>
        MapShapeItem[] geometry;
        /// <summary>
        /// Last clustering request sent with data loads; null until the first one is built and
        /// always null when clustering is off.
        /// </summary>
        MapClusterizationRequestInfo clusterizationInfo;
        /// <summary>
        /// Last non-partial data result, exposed through CompleteItemData.
        /// </summary>
        DashboardItemDataInfo completeItemData;

        protected override bool IsVisualInteractivitySupported { get { return true; } }
        /// <summary>
        /// Complete data is asked for only until the first SizeChanged has supplied the map
        /// control.
        /// </summary>
        protected override bool IsCompleteDataNeeded { get { return this.mapControl == null; } }
        protected override DashboardItemDataInfo CompleteItemData { get { return completeItemData; } }

        /// <summary>
        /// Both timers are created stopped and without handlers; their Tick handlers are attached
        /// only by the Start helpers, so they never fire before a resize or viewport change starts
        /// them.
        /// </summary>
        public MapItemViewModelXpf(object parent, string itemName) : base(parent, itemName) {
            sizeChangedTimer = new System.Windows.Threading.DispatcherTimer() { Interval = TimeSpan.FromMilliseconds(500) };
            viewportChangedTimer = new System.Windows.Threading.DispatcherTimer() { Interval = TimeSpan.FromMilliseconds(500) };
            // Every layer and legend is created through ViewModelSource so its virtual properties
            // raise change notifications for bindings.
            colorizer = ViewModelSource.Create(() => new MapColorizerViewModelXpf(this));
            this.DashboardsLayerViewModel = ViewModelSource.Create(() => new DashboardsLayerViewModelXpf(this));
            this.BubbleLayerViewModel = ViewModelSource.Create(() => new BubbleLayerViewModelXpf(this));
            GeoPointLayerViewModel = ViewModelSource.Create(() => new GeoPointLayerViewModelXpf(this));
            ClusteredGeoPointLayerViewModel = ViewModelSource.Create(() => new ClusteredGeoPointLayerViewModelXpf(this));
            PieLayerViewModel = ViewModelSource.Create(() => new PieLayerViewModelXpf(this));
            // The layer collection exposes the five layers in a fixed order, with the shape layer
            // first.
            Layers = new System.Collections.ObjectModel.ObservableCollection<MapLayerViewModelXpf>() { DashboardsLayerViewModel, BubbleLayerViewModel, GeoPointLayerViewModel, ClusteredGeoPointLayerViewModel, PieLayerViewModel };
            this.DashboardColorListLegend = ViewModelSource.Create(() => new DashboardColorListLegend());
            this.DashboardColorScaleLegend = ViewModelSource.Create(() => new DashboardColorScaleLegend());
            this.BubbleColorListLegend = ViewModelSource.Create(() => new BubbleColorListLegend());
            this.BubbleColorScaleLegend = ViewModelSource.Create(() => new BubbleColorScaleLegend());
            this.BubbleSizeLegend = ViewModelSource.Create(() => new BubbleSizeLegend());
            this.PieColorListLegend = ViewModelSource.Create(() => new PieColorListLegend());
            this.PieColorScale = ViewModelSource.Create(() => new PieColorScale());
            this.PieSizeLegend = ViewModelSource.Create(() => new PieSizeLegend());
            // All eight legend instances are driven together: CompleteDataUpdate writes every
            // visibility and alignment flag to each of them.
            Legends = new System.Collections.ObjectModel.ObservableCollection<MapLegendViewModelXpf>() { DashboardColorListLegend, DashboardColorScaleLegend,
                BubbleColorListLegend, BubbleColorScaleLegend, BubbleSizeLegend, PieColorListLegend, PieColorScale, PieSizeLegend };
            CustomizeMapItemCommand = CreateCustomizeMapItemCommand();
            // Starting at DefaultZoom lets the first SizeChanged detect that no zoom has been
            // restored and fit the configured viewport.
            ZoomLevel = DefaultZoom;
        }

        public virtual double ZoomLevel { get; set; }
        public virtual GeoPoint CenterPoint { get; set; }

        /// <summary>
        /// The initial-extent button and map navigation are both tied to the same LockNavigation
        /// setting.
        /// </summary>
        public override bool IsInitialExtentButtonVisible { get { return !ViewModel.LockNavigation; } }
        public MapColorizerViewModelXpf Colorizer { get { return colorizer; } }
        public override DashboardItemType ItemType { get { return DashboardItemType.Map; } }
        public bool EnableNavigation { get { return !ViewModel.LockNavigation; } }
        public System.Collections.ObjectModel.ObservableCollection<MapLayerViewModelXpf> Layers { get; private set; }
        public System.Collections.ObjectModel.ObservableCollection<MapLegendViewModelXpf> Legends { get; private set; }
        public ICommand CustomizeMapItemCommand { get; protected set; }
        public virtual IList<TooltipItem> ToolTipItems { get; set; }
        /// <summary>
        /// Direct cast, so the underlying item view model must be a map view model.
        /// </summary>
        public MapDashboardItemViewModel ViewModel { get { return (MapDashboardItemViewModel)ItemViewModel; } }

        protected virtual IMapControlToolTipService ToolTipService { get { return null; } }

        ChoroplethMapViewerDataController DataController { get; set; }
        public BubbleLayerViewModelXpf BubbleLayerViewModel { get; set; }
        ClusteredGeoPointLayerViewModelXpf ClusteredGeoPointLayerViewModel { get; set; }
        public DashboardsLayerViewModelXpf DashboardsLayerViewModel { get; set; }
        public GeoPointLayerViewModelXpf GeoPointLayerViewModel { get; set; }
        PieLayerViewModelXpf PieLayerViewModel { get; set; }

        DashboardColorListLegend DashboardColorListLegend { get; set; }
        DashboardColorScaleLegend DashboardColorScaleLegend { get; set; }
        BubbleColorListLegend BubbleColorListLegend { get; set; }
        BubbleColorScaleLegend BubbleColorScaleLegend { get; set; }
        BubbleSizeLegend BubbleSizeLegend { get; set; }
        PieColorListLegend PieColorListLegend { get; set; }
        PieColorScale PieColorScale { get; set; }
        PieSizeLegend PieSizeLegend { get; set; }

        public override DashboardLayoutItem CreateLayoutItem()
        {
            return new MapDashboardLayoutItem();
        }

        /// <summary>
        /// Reached through CustomizeMapItemCommand for items the map control generates itself, so
        /// those items also get hover tooltips and the hover flag.
        /// </summary>
        public void OnCustomizeMapItem(CustomizeMapItemEventArgs args)
        {
            args.MapItem.MouseEnter += new MouseEventHandler(OnItemMouseEnter);
            args.MapItem.MouseLeave += new MouseEventHandler(OnItemMouseLeave);
        }

        /// <summary>
        /// Trims the selection the map is about to apply. In Single master filter mode with more
        /// than one selected entry, every entry but the first is dropped; otherwise only map items
        /// that CancelSelection rejects are dropped. Example: Single mode and selection [A, B, C]
        /// gives itemsToRemove [A, B, C], the first entry is taken off, and B and C are removed,
        /// leaving A.
        /// </summary>
        public void OnSelectionChanging(EventToCommandEventArgs args)
        {
            MapItemSelectionChangingEventArgs e = args.Cast<MapItemSelectionChangingEventArgs>();
            List<object> itemsToRemove = new List<object>();
            bool resetPreviousSelection = MasterFilterMode == DashboardItemMasterFilterMode.Single && e.Selection.Count > 1;
            foreach (object item in e.Selection)
            {
                MapItem mapItem = item as MapItem;
                if (resetPreviousSelection || ((mapItem != null) && CancelSelection(mapItem)))
                {
                    itemsToRemove.Add(item);
                }
            }
            // Keeps the first entry, which is always in itemsToRemove because every entry was
            // added in this mode.
            if (resetPreviousSelection)
            {
                itemsToRemove.RemoveAt(0);
            }
            foreach (object item in itemsToRemove)
            {
                e.Selection.Remove(item);
            }
        }

        /// <summary>
        /// Sizes the map and keeps its region fitted. The first resize, with no restored client
        /// viewport, applies the configured viewport only if center and zoom are still untouched,
        /// and re-requests clustered data if the earlier request was built without a size. Later
        /// resizes, or a first one with a restored viewport, refit the current region to the new
        /// size and restart the resize debounce.
        /// </summary>
        public void OnSizeChanged(EventToCommandEventArgs args)
        {
            SizeChangedEventArgs e = args.Cast<SizeChangedEventArgs>();
            this.clientWidth = e.NewSize.Width;
            this.clientHeight = e.NewSize.Height;
            // Must be read before mapControl is assigned on the next line, since it marks the very
            // first resize.
            bool isInitializationSizeChanged = mapControl == null;
            this.mapControl = (MapControl)args.Sender;
            if (isInitializationSizeChanged && clientViewport == null)
            {
                if (CenterPoint == null && ZoomLevel == DefaultZoom)
                {
                    SetInitialViewport();
                }
                if (clusterizationInfo != null)
                {
                    // A request built before any resize has an empty size (0×0), so it is rebuilt
                    // now that width and height are known.
                    if (clusterizationInfo.ClientSize.IsEmpty) {
                        ProcessDataRequest();
                    }
                }
            } else {
                if (clientViewport != null)
                {
                    // Keeps the user's geographic box in view: the zoom is recomputed so that the
                    // same corners fit the new pixel size.
                    CenterPoint = clientViewport.Center;
                    ZoomLevel = DevExpress.Map.Native.ZoomToRegionHelper.CalculateZoomLevel(clientViewport.TopLeft, clientViewport.BottomRight,
                        ZoomLevel, clientViewport.Center, new DevExpress.Map.Native.MapSizeCore(clientWidth, clientHeight), 0);
                } else {
                    SetInitialViewport();
                }
                // Restarting the resize timer postpones the data request until resizing stops for
                // 500 ms; stopping the viewport timer drops the viewport change the resize itself
                // caused.
                StopSizeChanged();
                StartSizeChanged();
                StopViewportChanged();
            }
        }

        /// <summary>
        /// Holding left Shift lets the map collect several items; nothing is sent to master
        /// filtering until the key is released.
        /// </summary>
        public void OnKeyDown(EventToCommandEventArgs args)
        {
            KeyEventArgs e = args.Cast<KeyEventArgs>();
            if (e.Key == Key.LeftShift)
            {
                mapControl.SelectionMode = ElementSelectionMode.Extended;
            }
        }

        /// <summary>
        /// On releasing left Shift, the items the map collected are applied in one click, then
        /// selection goes back to one item at a time.
        /// </summary>
        public void OnKeyUp(EventToCommandEventArgs args)
        {
            KeyEventArgs e = args.Cast<KeyEventArgs>();
            if (e.Key == Key.LeftShift)
            {
                ProcessMouseClick(GetSelection());
                mapControl.SelectionMode = ElementSelectionMode.Single;
            }
        }

        /// <summary>
        /// A plain left double-click on an item with data is processed as an interaction; the
        /// double-click event is raised in every case, with data point info computed only when
        /// asked for.
        /// </summary>
        public void OnMouseDoubleClick(EventToCommandEventArgs args)
        {
            MouseButtonEventArgs e = args.Cast<MouseButtonEventArgs>();
            if (!KeyboardHelper.IsShiftPressed && (e.ChangedButton == MouseButton.Left))
            {
                Point pos = e.GetPosition(mapControl);
                AxisPointTuple tuple = GetAxisPointTuple(pos);
                if (tuple != null)
                {
                    ProcessMouseDoubleClick(e, tuple);
                }
            }
            RaiseMouseDoubleClick(() => GetDataPointInfo(args));
        }

        /// <summary>
        /// Shift clicks are skipped here because OnKeyUp applies them together on key release.
        /// </summary>
        public void OnMouseUp(EventToCommandEventArgs args)
        {
            MouseButtonEventArgs e = args.Cast<MouseButtonEventArgs>();
            if (!KeyboardHelper.IsShiftPressed && CheckMouseButtonEventArgs(e))
            {
                Point pos = e.GetPosition(mapControl);
                AxisPointTuple tuple = GetAxisPointTuple(pos);
                if (tuple != null)
                {
                    // Clicking a single item passes a one-element list, the same shape OnKeyUp
                    // passes for a multi-selection.
                    ProcessMouseClick(new List<AxisPointTuple>() { tuple });
                }
            }
            RaiseMouseUp(() => GetDataPointInfo(args));
        }

        /// <summary>
        /// User input turns animation back on after SetInitialViewport or a viewport tick turned it
        /// off.
        /// </summary>
        public void OnMouseDown(EventToCommandEventArgs args)
        {
            this.EnableAnimation();
            RaiseMouseDown(() => GetDataPointInfo(args));
        }

        public void OnMouseMove(EventToCommandEventArgs args)
        {
            this.EnableAnimation();
            RaiseMouseMove(() => GetDataPointInfo(args));
        }

        public void OnMouseWheel(EventToCommandEventArgs args)
        {
            this.EnableAnimation();
        }

        /// <summary>
        /// Describes the item under the mouse for event consumers: the hit item's values become the
        /// "Default" dimension values, in the same order GetAxisPointTuple looks them up, and the
        /// measure and delta ids come from the kind of element hit. Returns null when nothing with
        /// data is under the cursor.
        /// </summary>
        public DataPointInfo GetDataPointInfo(EventToCommandEventArgs args)
        {
            Point pos = args.Cast<MouseEventArgs>().GetPosition(mapControl);
            List<object> values = GetValues(pos);
            if (values != null)
            {
                DataPointInfo dataPointInfo = new DataPointInfo();
                dataPointInfo.DimensionValues.Add("Default", values);
                FillMeasureIds(dataPointInfo, this.mapControl.CalcHitInfo(pos));
                return dataPointInfo;
            }
            return null;
        }
        /// <summary>
        /// Chooses measure ids by what was hit and by the view model type: a shape gives its
        /// colorizer's delta or value id; a geo point or bubble on a geo point map gives ValueId; a
        /// bubble on a bubble map gives weight and color ids; a pie gives every pie value id.
        /// </summary>
        void FillMeasureIds(DataPointInfo dataPoint, MapHitInfo hitInfo) {
            ChoroplethMapDashboardItemViewModel vm = this.ViewModel as ChoroplethMapDashboardItemViewModel;
            if (hitInfo.InMapPath && (vm != null)) {
                ChoroplethColorizerViewModel colorizer = vm.ChoroplethColorizer;
                if (colorizer != null) {
                    MapDeltaColorizerViewModel deltaColorizer = colorizer as MapDeltaColorizerViewModel;
                    if (deltaColorizer != null)
                        dataPoint.Deltas.Add(deltaColorizer.DeltaValueId);
                    MapValueColorizerViewModel valueColorizer = colorizer as MapValueColorizerViewModel;
                    if (valueColorizer != null)
                        dataPoint.Measures.Add(valueColorizer.ValueId);
                }
            }
            if (hitInfo.InCustomElement || hitInfo.InMapBubble) {
                var geoPointMapDashboardItemViewModel = this.ViewModel as GeoPointMapDashboardItemViewModel;
                if (geoPointMapDashboardItemViewModel != null) {
                    dataPoint.Measures.Add(geoPointMapDashboardItemViewModel.ValueId);
                }
            }
            if (hitInfo.InMapBubble) {
                var bubbleMapDashboardItemViewModel = this.ViewModel as BubbleMapDashboardItemViewModel;
                if (bubbleMapDashboardItemViewModel != null) {
                    dataPoint.Measures.Add(bubbleMapDashboardItemViewModel.WeightId);
                    dataPoint.Measures.Add(bubbleMapDashboardItemViewModel.ColorId);
                }
            }
            if (hitInfo.InMapPie) {
                var pieMapDashboardItemViewModel = this.ViewModel as PieMapDashboardItemViewModel;
                if (pieMapDashboardItemViewModel != null) {
                    foreach (string each in pieMapDashboardItemViewModel.Values)
                        dataPoint.Measures.Add(each);
                }

            }
        }

        /// <summary>
        /// Animation is switched on for user-driven navigation and off for programmatic jumps, so
        /// those jumps apply at once.
        /// </summary>
        void EnableAnimation() {
            this.mapControl.Do(map => map.UseSprings = true);
        }

        void DisableAnimation() {
            this.mapControl.Do(map => map.UseSprings = false);
        }

        /// <summary>
        /// Changes that arrive while a resize is pending are ignored, since the resize path refits
        /// the viewport itself. Otherwise the corners are stored and the 500 ms debounce restarts,
        /// so only the last change of a pan or zoom is processed.
        /// </summary>
        public void OnViewportChanged(ViewportChangedEventArgs args) {
            if (!sizeChangedTimer.IsEnabled) {
                TempBottomRight = args.BottomRight;
                TempTopLeft = args.TopLeft;
                StopViewportChanged();
                StartViewportChanged();
            }
        }

        /// <summary>
        /// Returns to the configured viewport; clearing clientViewport also disables the button
        /// through CanInitialExtent and makes the next clustering request use the configured
        /// bounds.
        /// </summary>
        public override void InitialExtent() {
            SetInitialViewport();
            clientViewport = null;
            ProcessDataRequest();
        }

        /// <summary>
        /// Initial extent is available only after the user has navigated away from the configured
        /// viewport.
        /// </summary>
        public override bool CanInitialExtent() {
            return this.clientViewport != null;
        }

        protected override InteractivityControllerBase CreateInteractivityController(DataDashboardItem dataDashboardItem)
        {
            return new MapInteractivityController(TargetAxis, this, dataDashboardItem);
        }

        protected virtual ICommand CreateCustomizeMapItemCommand()
        {
            return new DelegateCommand<CustomizeMapItemEventArgs>((args) => OnCustomizeMapItem(args));
        }

        /// <summary>
        /// Pairs the measure captions with the item's stored measure values by index. Pie items
        /// store one array entry per segment (see PreparePies), so only the first segment's values
        /// are used for a pie.
        /// </summary>
        protected void ConfigTooltipMeasuresInformation(IList<TooltipDataItemViewModel> tooltipMeasuresViewModel, MapItem mapItem, bool isPie, List<TooltipItem> toolTipItems)
        {
            IList<object> measures = isPie ? (IList<object>)((IList)(mapItem.Attributes["TooltipMeasures"].Value))[0] : (IList<object>)(mapItem.Attributes["TooltipMeasures"].Value);
            if ((measures != null) && (measures.Count > 0))
            {
                for (int i = 0; i < measures.Count; i++)
                {
                    toolTipItems.Add(new TooltipItem(string.Format(ToolTipPattern, tooltipMeasuresViewModel[i].Caption, measures[i])));
                }
            }
        }

        /// <summary>
        /// Adds tooltip lines for the tooltip dimensions. With several dimensions each caption is
        /// followed by its value, for example "City" in bold then "Paris"; with one dimension only
        /// the value is shown, in bold. Pie items again use the first segment's entry.
        /// </summary>
        protected void ConfigureTooltipDimensionsInformation(MapItem mapItem, bool isPie, List<TooltipItem> toolTipItems)
        {
            GeoPointMapDashboardItemViewModelBase viewModel = (GeoPointMapDashboardItemViewModelBase)this.ViewModel;
            int tooltipDimensionsCount = viewModel.TooltipDimensions != null ? viewModel.TooltipDimensions.Count : 0;
            IList<string> dimensions = isPie ? (IList<string>)((IList)(mapItem.Attributes["TooltipDimensions"].Value))[0] : (IList<string>)(mapItem.Attributes["TooltipDimensions"].Value);
            if ((tooltipDimensionsCount > 0) && (dimensions.Count > 0)) {
                for (int i = 0; i < tooltipDimensionsCount; i++) {
                    if (tooltipDimensionsCount > 1) {
                        toolTipItems.Add(new TooltipItem(viewModel.TooltipDimensions[i].Caption, FontWeights.Bold));
                        toolTipItems.Add(new TooltipItem(dimensions[i]));
                    } else {
                        toolTipItems.Add(new TooltipItem(dimensions[i], FontWeights.Bold));
                    }
                }
            }
        }

        /// <summary>
        /// Fixed cluster-count color stops at powers of ten: 0, 10, 100, 1000.
        /// </summary>
        protected DoubleCollection GetColorClusterRangeStops()
        {
            var rangeStops = new DoubleCollection();
            rangeStops.Add(0);
            rangeStops.Add(10);
            rangeStops.Add(100);
            rangeStops.Add(1000);
            return rangeStops;
        }

        /// <summary>
        /// Produces count stops evenly spaced from minValue, excluding maxValue. Example: min 0,
        /// max 100, count 4 gives 0, 25, 50, 75; equal min and max give count identical stops.
        /// </summary>
        protected DoubleCollection GetRangeStops(double minValue, double maxValue, int count)
        {
            DoubleCollection rangeStops = new DoubleCollection();
            for (int i = 0; i < count; i++) {
                rangeStops.Add(minValue + ((maxValue - minValue) * i) / count);
            }
            return rangeStops;
        }

        /// <summary>
        /// When the summary value is to be shown in titles, the titles read the combined label
        /// attribute that UpdateLabelAttribute writes instead of the plain title attribute.
        /// </summary>
        protected virtual string GetShapeTitleAttributeName(MapDashboardItemViewModel viewModel)
        {
            ChoroplethMapDashboardItemViewModel choroplethViewModel = viewModel as ChoroplethMapDashboardItemViewModel;
            if (choroplethViewModel != null && choroplethViewModel.IncludeSummaryValueToShapeTitle)
            {
                return IncludeSummaryValueShapeTitleAttributeName;
            }
            return viewModel.ShapeTitleAttributeName;
        }

        /// <summary>
        /// Extends the decade stops by multiplying the last one by 10 until it reaches maxValue.
        /// Example: max 2500 gives 0, 10, 100, 1000, 10000; any max up to 1000 keeps the four base
        /// stops.
        /// </summary>
        protected DoubleCollection GetWeightClusterRangeStops(double maxValue)
        {
            DoubleCollection rangeStops = GetColorClusterRangeStops();
            while (maxValue > rangeStops.Last()) {
                rangeStops.Add(rangeStops.Last() * 10);
            }
            return rangeStops;
        }
        /// <summary>
        /// Attaches the cached clustering request, or builds one from the current size and
        /// viewport; the request is null when clustering is off.
        /// </summary>
        protected override DashboardItemDataInfo LoadDataCore(XpfItemState state) {
            state.ClusterizationInfo = clusterizationInfo ?? GetClusterizationRequestInfo();
            return XpfDataService.GetDashboardItemData(state);
        }
        /// <summary>
        /// The new geometry is only stored here; it becomes map items on the next full data update.
        /// </summary>
        public override void Update(XpfItemModel itemModel) {
            base.Update(itemModel);
            geometry = ViewModel.MapItems;
        }
        public XpfMapViewport GetClientViewport() {
            return clientViewport;
        }
        /// <summary>
        /// Carries the user's viewport over from another map item view model; the cast requires the
        /// source to be of this type.
        /// </summary>
        protected override void AssignClientState(IDashboardInteractivityItem item) {
            base.AssignClientState(item);
            MapItemViewModelXpf mapItemViewModel = (MapItemViewModelXpf)item;
            this.clientViewport = mapItemViewModel.GetClientViewport();
        }
        /// <summary>
        /// Partial results only rebuild the point layers. On the first full result of a clustered
        /// map whose size is already known, a second load is started that carries the clustering
        /// request; if the size is still empty, the first SizeChanged sends that request instead.
        /// The layers are then rebuilt from the current data.
        /// </summary>
        protected override void OnDataLoaded(DashboardItemDataInfo result) {
            if (result.UpdateType == XpfItemDataUpdateType.Partial) {
                PartialDataUpdate(result);
                return;
            }
            this.completeItemData = result;
            if (clusterizationInfo == null) {
                clusterizationInfo = GetClusterizationRequestInfo();
                if ((clusterizationInfo != null) && !clusterizationInfo.ClientSize.IsEmpty) {
                    LoadData(DashboardViewModel.GetMasterItemsState(DashboardItemName));
                }
            }
            CompleteDataUpdate();
        }

        /// <summary>
        /// For clustered geo point maps the complete data is also passed to OnLoadData.
        /// </summary>
        protected override void SetItemData(DashboardItemDataInfo itemData, DashboardItemDataInfo completeItemData) {
            base.SetItemData(itemData, completeItemData);
            var geoPointMapDashboardItemViewModel = this.ViewModel as GeoPointMapDashboardItemViewModelBase;
            if (geoPointMapDashboardItemViewModel != null && geoPointMapDashboardItemViewModel.EnableClustering) {
                OnLoadData(completeItemData);
            }
        }

        /// <summary>
        /// Rebuilds all layers and legends from the current data. The choropleth data controller
        /// must be created first, because UpdateColorizerViewer and the legend formatter below read
        /// it. Legend visibility is reset to collapsed for each legend kind and then turned on only
        /// for the kinds the view model enables.
        /// </summary>
        void CompleteDataUpdate() {
            if (this.ViewModel is ChoroplethMapDashboardItemViewModel) {
                DataController = new ChoroplethMapViewerDataController(MultiDimensionalData, ((ChoroplethMapDashboardItemViewModel)this.ViewModel).AttributeDimensionId);
            }
            // Shape items are rebuilt from the stored geometry on every full update, including the
            // attributes added later by the colorizer helpers.
            this.DashboardsLayerViewModel.Items = PrepareMapItems(geometry);
            if (this.ViewModel is ChoroplethMapDashboardItemViewModel) {
                UpdateColorizerViewer(((ChoroplethMapDashboardItemViewModel)this.ViewModel), this.DashboardsLayerViewModel.Items);
            }
            if (this.ViewModel is GeoPointMapDashboardItemViewModel) {
                PrepareGeoPoints(((GeoPointMapDashboardItemViewModel)this.ViewModel), MultiDimensionalData);
            }
            if (this.ViewModel is BubbleMapDashboardItemViewModel) {
                PrepareBubbles(((BubbleMapDashboardItemViewModel)this.ViewModel), MultiDimensionalData);
            }
            if (this.ViewModel is PieMapDashboardItemViewModel) {
                PreparePies(((PieMapDashboardItemViewModel)this.ViewModel), MultiDimensionalData);
            }
            UpdateTitleOptions();
            foreach (MapLegendViewModelXpf item in this.Legends)
            {
                item.ColorScaleLegendVisibility = Visibility.Collapsed;
                item.ColorListLegendVisibility = Visibility.Collapsed;
            }
            var choroplethViewModel = this.ViewModel as ChoroplethMapDashboardItemViewModel;
            if (choroplethViewModel != null)
            {
                var mapValueColorizer = choroplethViewModel.ChoroplethColorizer as MapValueColorizerViewModel;
                var legendViewModel = choroplethViewModel.Legend;
                if (mapValueColorizer != null && legendViewModel != null)
                {
                    // A value colorizer legend is shown only when the legend is visible and the
                    // colorizer has at least one range stop; a horizontal legend becomes a color
                    // scale, any other orientation becomes a color list.
                    bool hasVisibleLegendWithRangeStops = ((MapLegendViewModelBase)legendViewModel).Visible && mapValueColorizer.Colorizer.RangeStops.Count > 0;
                    if (hasVisibleLegendWithRangeStops) {
                        if (legendViewModel.Orientation == MapLegendOrientation.Horizontal)
                        {
                            foreach (MapLegendViewModelXpf item in this.Legends)
                            {
                                item.ColorScaleLegendVisibility = Visibility.Visible;
                            }
                        }
                        else
                        {
                            foreach (MapLegendViewModelXpf item in this.Legends)
                            {
                                item.ColorListLegendVisibility = Visibility.Visible;
                            }
                        }
                        foreach (MapLegendViewModelXpf item in this.Legends)
                        {
                            item.ColorLegendAlignment = ConvertLegendAlignment(((MapLegendViewModelBase)legendViewModel).Position);
                        }
                    }
                    // The value formatter is applied whether or not the legend is visible.
                    foreach (MapLegendViewModelXpf item in this.Legends)
                    {
                        item.ColorLegendFormatter.Formatter = FormatterBase.CreateFormatter(DataController.GetMeasureFormat(mapValueColorizer.ValueId));
                    }
                }
            }
            foreach (MapLegendViewModelXpf item in this.Legends)
            {
                item.BubbleColorScaleLegendVisibility = Visibility.Collapsed;
                item.BubbleColorListLegendVisibility = Visibility.Collapsed;
                item.BubbleSizeVisibility = Visibility.Collapsed;
            }
            var bubbleViewModel = this.ViewModel as BubbleMapDashboardItemViewModel;
            if (bubbleViewModel != null)
            {
                // The bubble color legend needs a bound color measure and a visible legend; the
                // size legend needs a bound weight measure and its own visible legend, and its
                // nested or inline mode follows the weighted legend type.
                if ((bubbleViewModel.ColorId != null) && ((MapLegendViewModelBase)bubbleViewModel.ColorLegend).Visible)
                {
                    if (bubbleViewModel.ColorLegend.Orientation == MapLegendOrientation.Horizontal)
                    {
                        foreach (MapLegendViewModelXpf item in this.Legends)
                        {
                            item.BubbleColorScaleLegendVisibility = Visibility.Visible;
                        }
                    }
                    else
                    {
                        foreach (MapLegendViewModelXpf item in this.Legends)
                        {
                            item.BubbleColorListLegendVisibility = Visibility.Visible;
                        }
                    }
                    foreach (MapLegendViewModelXpf item in this.Legends)
                    {
                        item.ColorLegendAlignment = ConvertLegendAlignment(((MapLegendViewModelBase)bubbleViewModel.ColorLegend).Position);
                    }
                }
                if ((bubbleViewModel.WeightId != null) && ((MapLegendViewModelBase)bubbleViewModel.WeightedLegend).Visible)
                {
                    foreach (MapLegendViewModelXpf item in this.Legends)
                    {
                        item.BubbleSizeVisibility = Visibility.Visible;
                        item.SizeLegendAlignment = ConvertLegendAlignment(((MapLegendViewModelBase)bubbleViewModel.WeightedLegend).Position);
                        item.SizeLegendMode = bubbleViewModel.WeightedLegend.Type == WeightedLegendType.Nested ? SizeLegendType.Nested : SizeLegendType.Inline;
                    }
                }
            }
            foreach (MapLegendViewModelXpf item in this.Legends)
            {
                item.PieColorScaleLegendVisibility = Visibility.Collapsed;
                item.PieColorListLegendVisibility = Visibility.Collapsed;
                item.PieSizeVisibility = Visibility.Collapsed;
            }
            var pieViewModel = this.ViewModel as PieMapDashboardItemViewModel;
            if (pieViewModel != null)
            {
                // Pie legends follow the same rules, except that the color legend needs no color
                // measure and the size legend depends on IsWeighted.
                if (((MapLegendViewModelBase)pieViewModel.ColorLegend).Visible)
                {
                    if (pieViewModel.ColorLegend.Orientation == MapLegendOrientation.Horizontal)
                    {
                        foreach (MapLegendViewModelXpf item in this.Legends)
                        {
                            item.PieColorScaleLegendVisibility = Visibility.Visible;
                        }
                    }
                    else
                    {
                        foreach (MapLegendViewModelXpf item in this.Legends)
                        {
                            item.PieColorListLegendVisibility = Visibility.Visible;
                        }
                    }
                    foreach (MapLegendViewModelXpf item in this.Legends)
                    {
                        item.ColorLegendAlignment = ConvertLegendAlignment(((MapLegendViewModelBase)pieViewModel.ColorLegend).Position);
                    }
                }
                if (pieViewModel.IsWeighted && ((MapLegendViewModelBase)pieViewModel.WeightedLegend).Visible)
                {
                    foreach (MapLegendViewModelXpf item in this.Legends)
                    {
                        item.PieSizeVisibility = Visibility.Visible;
                        item.SizeLegendAlignment = ConvertLegendAlignment(((MapLegendViewModelBase)pieViewModel.WeightedLegend).Position);
                        item.SizeLegendMode = pieViewModel.WeightedLegend.Type == WeightedLegendType.Nested ? SizeLegendType.Nested : SizeLegendType.Inline;
                    }
                }
            }
        }

        /// <summary>
        /// Shapes, titles and legends are left as they were; only the point, bubble and pie layers
        /// are rebuilt from the partial result.
        /// </summary>
        void PartialDataUpdate(DashboardItemDataInfo info) {
            if (info.ViewModel is GeoPointMapDashboardItemViewModel) {
                PrepareGeoPoints(((GeoPointMapDashboardItemViewModel)info.ViewModel), MultiDimensionalData);
            }
            if (info.ViewModel is BubbleMapDashboardItemViewModel) {
                PrepareBubbles(((BubbleMapDashboardItemViewModel)info.ViewModel), MultiDimensionalData);
            }
            if (this.ViewModel is PieMapDashboardItemViewModel) {
                PreparePies((PieMapDashboardItemViewModel)info.ViewModel, MultiDimensionalData);
            }
        }

        /// <summary>
        /// Builds the shape title pattern as the attribute name in braces, for example "NAME"
        /// becomes "{NAME}"; without a title attribute, titles are hidden and the pattern stays
        /// null.
        /// </summary>
        void UpdateTitleOptions()
        {
            string titleAttribute = GetShapeTitleAttributeName(this.ViewModel);
            DashboardsLayerViewModel.ShapeTitlesPattern = null;
            if (titleAttribute != null)
            {
                DashboardsLayerViewModel.ShapeTitlesVisibility = VisibilityMode.Visible;
                DashboardsLayerViewModel.ShapeTitlesPattern = "{" + titleAttribute + "}";
            }
            else
            {
                DashboardsLayerViewModel.ShapeTitlesVisibility = VisibilityMode.Hidden;
            }
        }

        /// <summary>
        /// With percent stops each stop is mapped into the value range. Example: min 0, max 200 and
        /// stop 25 give 0 + 25/100 × 200 = 50. Without percent stops the colorizer's own list is
        /// returned unchanged.
        /// </summary>
        protected List<double> PrepareChoroplethColorizerRangeStops(MapColorizerViewModel colorizerViewModel, double minValue, double maxValue) {
            List<double> range = colorizerViewModel.RangeStops;
            if (colorizerViewModel.UsePercentRangeStops) {
                range = range.Select(r=>minValue + r / 100 * (maxValue - minValue)).ToList();
            }
            return range;
        }

        /// <summary>
        /// Converts shape geometry into map items: dots become MapDot, paths become MapPath, and
        /// every shape attribute is copied. A null input gives an empty list. Highlighting starts
        /// off and is turned on only for shapes that UpdateLabelAttribute later ties to data.
        /// </summary>
        protected List<MapItem> PrepareMapItems(IEnumerable<MapShapeItem> shapeItems) {
            List<MapItem> mapItems = new List<MapItem>();
            if (shapeItems == null) {
                return mapItems;
            }
            foreach (MapShapeItem shapeItem in shapeItems) {
                MapItem item = null;
                MapShapeDot shapeDot = shapeItem as MapShapeDot;
                if (shapeDot != null) {
                    item = PrepareMapDot(shapeDot);
                }
                MapShapePath shapePath = shapeItem as MapShapePath;
                if (shapePath != null) {
                    item = PrepareMapPath(shapePath);
                }
                FillAttributes(item, shapeItem.Attributes);
                item.EnableHighlighting = false;
                mapItems.Add(item);
            }
            return mapItems;
        }

        /// <summary>
        /// Shows the given master filter selection on the map. Every layer's selection is cleared
        /// first. Shapes match when their Selection attribute equals the first axis point's unique
        /// value. Points, bubbles and pies match when the axis point's value equals their longitude
        /// and its parent's value equals their latitude, mirroring the latitude-then-longitude
        /// order of GetValues.
        /// </summary>
        protected override void SetSelection(List<AxisPointTuple> values)
        {
            this.DashboardsLayerViewModel.SelectedItems.Clear();
            this.GeoPointLayerViewModel.GeoPointSelection.Clear();
            this.ClusteredGeoPointLayerViewModel.GeoPointClusteredSelection.Clear();
            this.BubbleLayerViewModel.BubblesSelection.Clear();
            this.PieLayerViewModel.PieSelection.Clear();
            IEnumerable<object> selectionValues = new List<object>();
            if (this.ViewModel is ChoroplethMapDashboardItemViewModel) {
                IEnumerable<MapItem> mapItems = this.DashboardsLayerViewModel.Items.Where(item => item.Attributes[MapItemViewModelXpf.SelectionAttributeName] != null).
                    Where(mapItem => values.Select(tuple => tuple.AxisPoints[0].UniqueValue).Any(sel => object.Equals(sel, mapItem.Attributes[MapItemViewModelXpf.SelectionAttributeName].Value)));
                foreach (MapItem mapItem in mapItems)
                {
                    this.DashboardsLayerViewModel.SelectedItems.Add(mapItem);
                }
            }
            if (this.ViewModel is GeoPointMapDashboardItemViewModelBase) {
                IEnumerable<GeoPointDataXpf> geoPointsSelection = (this.GeoPointLayerViewModel.GeoPoints == null) ? new GeoPointDataXpf[] { } :
                    this.GeoPointLayerViewModel.GeoPoints.Where(geoPoint => values.Select(tuple => tuple.AxisPoints[0]).Any(axisPoint =>
                    object.Equals(axisPoint.UniqueValue, geoPoint.LongitudeSelection) && object.Equals(axisPoint.Parent.UniqueValue, geoPoint.LatitudeSelection)));
                foreach (GeoPointDataXpf geoPoint in geoPointsSelection) {
                    this.GeoPointLayerViewModel.GeoPointSelection.Add(geoPoint);
                }
                IEnumerable<GeoPointDataXpf> clusteredGeoPointsSelection = (this.ClusteredGeoPointLayerViewModel.ClusteredGeoPoints == null) ? new GeoPointDataXpf[] { } :
                    this.ClusteredGeoPointLayerViewModel.ClusteredGeoPoints.Where(geoPoint => values.Select(tuple => tuple.AxisPoints[0]).Any(axisPoint =>
                    object.Equals(axisPoint.UniqueValue, geoPoint.LongitudeSelection) && object.Equals(axisPoint.Parent.UniqueValue, geoPoint.LatitudeSelection)));
                foreach (GeoPointDataXpf geoPoint in clusteredGeoPointsSelection) {
                    this.ClusteredGeoPointLayerViewModel.GeoPointClusteredSelection.Add(geoPoint);
                }
                IEnumerable<DashboardMapBubble> bubblesSelection = (BubbleLayerViewModel.Bubbles == null) ? new DashboardMapBubble[] { } :
                    BubbleLayerViewModel.Bubbles.Where(geoPoint => values.Select(tuple => tuple.AxisPoints[0]).Any(axisPoint =>
                    object.Equals(axisPoint.UniqueValue, geoPoint.LongitudeSelection) && object.Equals(axisPoint.Parent.UniqueValue, geoPoint.LatitudeSelection)));
                foreach (DashboardMapBubble geoPoint in bubblesSelection) {
                    this.BubbleLayerViewModel.BubblesSelection.Add(geoPoint);
                }
                IEnumerable<DashboardMapPieSegment> pieSegmentsSelection = (this.PieLayerViewModel.PieSegmentData == null) ? new DashboardMapPieSegment[] { } :
                    this.PieLayerViewModel.PieSegmentData.Where(geoPoint => values.Select(tuple => tuple.AxisPoints[0]).Any(axisPoint =>
                    object.Equals(axisPoint.UniqueValue, geoPoint.LongitudeSelection) && object.Equals(axisPoint.Parent.UniqueValue, geoPoint.LatitudeSelection)));
                foreach (DashboardMapPieSegment geoPoint in pieSegmentsSelection)
                {
                    this.PieLayerViewModel.PieSelection.Add(geoPoint);
                }
                // Pie objects store their selection keys as one-element arrays (see PreparePies),
                // so element 0 is compared; both the matching segments and the matching pies go
                // into the same pie selection.
                IEnumerable<MapPie> mapPiesSelection = (this.PieLayerViewModel.PieData == null) ? new MapPie[] { } :
                    this.PieLayerViewModel.PieData.Where(geoPoint => values.Select(tuple => tuple.AxisPoints[0]).Any(axisPoint =>
                    object.Equals(axisPoint.UniqueValue, ((IList)geoPoint.Attributes["LongitudeSelection"].Value)[0]) && object.Equals(axisPoint.Parent.UniqueValue, ((IList)geoPoint.Attributes["LatitudeSelection"].Value)[0])));
                foreach (MapPie geoPoint in mapPiesSelection)
                {
                    this.PieLayerViewModel.PieSelection.Add(geoPoint);
                }
            }
        }

        /// <summary>
        /// Saves the viewport state, either the user's or the configured one, under the
        /// "MapViewportState" key of the client state.
        /// </summary>
        protected override void PrepareClientState(ItemViewerClientState state, ILayoutItemProviderService service) {
            base.PrepareClientState(state, service);
            state.SpecificState = new Dictionary<string, object>() {
                { "MapViewportState", GetViewportState() }
            };
        }

        /// <summary>
        /// Applies the configured viewport without animation: the center is taken as is, and the
        /// zoom is fitted so that the configured corners fill the current client size, then lowered
        /// by ZoomPadding when paddings are requested.
        /// </summary>
        void SetInitialViewport() {
            this.DisableAnimation();
            MapViewport viewport = ViewModel.Viewport;
            GeoPoint centerPoint = new GeoPoint(viewport.CenterPointLatitude, viewport.CenterPointLongitude);
            this.CenterPoint = centerPoint;
            double zoomLevel = DevExpress.Map.Native.ZoomToRegionHelper.CalculateZoomLevel(new GeoPoint(viewport.TopLatitude, viewport.LeftLongitude),
                new GeoPoint(viewport.BottomLatitude, viewport.RightLongitude), ZoomLevel, centerPoint, new DevExpress.Map.Native.MapSizeCore(clientWidth, clientHeight), 0);
            if (viewport.CreateViewerPaddings) {
                zoomLevel -= ZoomPadding;
            }
            ZoomLevel = zoomLevel;
        }

        /// <summary>
        /// Each Stop removes the Tick handler that its Start added, so calling Stop before Start
        /// leaves exactly one handler subscribed and restarts the interval.
        /// </summary>
        void StopSizeChanged()
        {
            sizeChangedTimer.Stop();
            sizeChangedTimer.Tick -= OnSizeChangedTimerTick;
        }

        void StartSizeChanged()
        {
            sizeChangedTimer.Tick += OnSizeChangedTimerTick;
            sizeChangedTimer.Start();
        }

        void StopViewportChanged()
        {
            viewportChangedTimer.Stop();
            viewportChangedTimer.Tick -= OnViewportChangedTimerTick;
        }

        void StartViewportChanged()
        {
            viewportChangedTimer.Tick += OnViewportChangedTimerTick;
            viewportChangedTimer.Start();
        }

        /// <summary>
        /// Decides which map items may not be selected. On choropleth maps these are shapes without
        /// a Selection attribute, that is shapes with no matching data row. On geo point maps these
        /// are items of the background "DashboardsLayer". On any other map type every item is
        /// rejected.
        /// </summary>
        bool CancelSelection(MapItem item)
        {
            if (this.ViewModel is ChoroplethMapDashboardItemViewModel)
            {
                return !item.Attributes.Select(attr => attr.Name).Contains(SelectionAttributeName);
            }
            return !(this.ViewModel is GeoPointMapDashboardItemViewModelBase) || ((item.Layer != null) && (item.Layer.Name == "DashboardsLayer"));
        }

        /// <summary>
        /// Compares the new center with the configured center, not the previous client center, in
        /// screen pixels; a move of more than 5 pixels on either axis counts as a real navigation.
        /// </summary>
        bool CheckCenterPointOffset(GeoPoint newCenter)
        {
            Point newCenterPoint = mapControl.CoordPointToScreenPoint(newCenter);
            GeoPoint oldCenterGeoPoint = new GeoPoint(ViewModel.Viewport.CenterPointLatitude, ViewModel.Viewport.CenterPointLongitude);
            Point oldCenterPoint = mapControl.CoordPointToScreenPoint(oldCenterGeoPoint);
            return Math.Abs(newCenterPoint.X - oldCenterPoint.X) > CenterPointAvailableOffset ||
                   Math.Abs(newCenterPoint.Y - oldCenterPoint.Y) > CenterPointAvailableOffset;
        }

        /// <summary>
        /// TopLeft and any position not listed below both map to TopLeft.
        /// </summary>
        LegendAlignment ConvertLegendAlignment(MapLegendPosition position)
        {
            switch (position) {
                case MapLegendPosition.TopCenter:
                    return LegendAlignment.TopCenter;
                case MapLegendPosition.TopRight:
                    return LegendAlignment.TopRight;
                case MapLegendPosition.BottomLeft:
                    return LegendAlignment.BottomLeft;
                case MapLegendPosition.BottomCenter:
                    return LegendAlignment.BottomCenter;
                case MapLegendPosition.BottomRight:
                    return LegendAlignment.BottomRight;
                default:
                    return LegendAlignment.TopLeft;
            }
        }

        /// <summary>
        /// Clamps a latitude into -90..90; for example 95 becomes 90 and -100 becomes -90.
        /// </summary>
        double CorrectLatitude(object value)
        {
            double dValue = Helper.ConvertToDouble(value);
            if (dValue > 90) {
                return 90;
            } else {
                if (dValue < -90) {
                    return -90;
                }
            }
            return dValue;
        }

        /// <summary>
        /// Builds pie segments from the data source. With an argument dimension each record is one
        /// segment, and each distinct argument gets a color index in order of first appearance:
        /// arguments A, B, A give indices 0, 1, 0. Without an argument, each record gives one
        /// segment per value measure. The weight format, when present, is also set on every size
        /// legend.
        /// </summary>
        List<DashboardMapPieSegment> CreatePieSegments(PieMapDashboardItemViewModel viewModel, MultiDimensionalData mdData)
        {
            PieMapMultiDimensionalDataSource pieRecords = (PieMapMultiDimensionalDataSource)new GeoPointMapViewerDataController(viewModel, mdData).GetDataSource();
            Dictionary<object, int> argumentIndices = new Dictionary<object, int>();
            List<DashboardMapPieSegment> pieFills = new List<DashboardMapPieSegment>();
            int colorIndex = 0;
            for (int k = 0; k < pieRecords.Count; k++) {
                if (viewModel.ArgumentDataId != null) {
                    DashboardMapPieSegment pieFill = new DashboardMapPieSegment(viewModel, pieRecords, k);
                    pieFill.Fill(viewModel, pieRecords, k);
                    object argument = pieFill.Argument.Value;
                    int colorArgumentIndex;
                    if (argumentIndices.TryGetValue(argument, out colorArgumentIndex)) {
                        pieFill.SetPieArgumentIndex(colorArgumentIndex);
                    } else {
                        argumentIndices.Add(argument, colorIndex);
                        pieFill.SetPieArgumentIndex(colorIndex);
                        colorIndex++;
                    }
                    pieFills.Add(pieFill);
                } else {
                    for (int i = 0; i < viewModel.Values.Count; i++) {
                        DashboardMapPieSegment pieFillSegment = new DashboardMapPieSegment(viewModel, pieRecords, k);
                        pieFillSegment.Fill(viewModel.Values[i], pieRecords, k, i);
                        pieFills.Add(pieFillSegment);
                    }
                }
            }
            ValueFormatViewModel weightFormat = pieRecords.GetValueFormat();
            if (weightFormat != null) {
                foreach (MapLegendViewModelXpf item in this.Legends) {
                    item.SizeLegendFormatter.Formatter = FormatterBase.CreateFormatter(weightFormat);
                }
            }
            return pieFills;
        }

        /// <summary>
        /// Copies each shape attribute into a new map item attribute with the same name and value.
        /// </summary>
        void FillAttributes(MapItem item, List<MapShapeItemAttribute> attributes)
        {
            foreach (IMapItemAttribute attribute in attributes)
            {
                item.Attributes.Add(new MapItemAttribute() { Name = attribute.Name, Value = attribute.Value });
            }
        }

        /// <summary>
        /// Bubble tooltip: dimension lines, then a bold "N points" line when the bubble stands for
        /// more than one point, then the main tooltip lines, then one line per tooltip measure.
        /// </summary>
        void FillBubbleTooltip(MapBubble bubble, List<TooltipItem> toolTipItems)
        {
            GeoPointMapDashboardItemViewModelBase viewModel = (GeoPointMapDashboardItemViewModelBase)this.ViewModel;
            ConfigureTooltipDimensionsInformation(bubble, false, toolTipItems);
            if (viewModel.EnableClustering && (bubble.Attributes["ClusteredCount"] != null)) {
                int clusteredCount = (int)bubble.Attributes["ClusteredCount"].Value;
                if (clusteredCount > 1) {
                    toolTipItems.Add(new TooltipItem(string.Format(DashboardLocalizer.GetString(DashboardStringId.MapXpfPointsTootipFormat), clusteredCount), FontWeights.Bold));
                }
            }
            IList<string> list = bubble.Attributes["MainTooltip"].Value as IList<string>;
            if (list != null)
            {
                foreach (string item in list)
                {
                    toolTipItems.Add(new TooltipItem(item));
                }
            }
            ConfigTooltipMeasuresInformation(viewModel.TooltipMeasures, bubble, false, toolTipItems);
        }

        /// <summary>
        /// Choropleth tooltip: a bold header from the shape's tooltip attribute, then the
        /// colorizer's value, or the actual value and the selected delta value, then the tooltip
        /// measures. Every value is looked up through the data controller by the shape's colorizer
        /// attribute value.
        /// </summary>
        void FillChoroplethTooltip(MapItem item, List<TooltipItem> toolTipItems)
        {
            ChoroplethMapDashboardItemViewModel choroplethModel = (ChoroplethMapDashboardItemViewModel)this.ViewModel;
            MapItemAttribute tooltipAttribute = item.Attributes.FirstOrDefault(attr => attr.Name == choroplethModel.ToolTipAttributeName);
            if (tooltipAttribute != null) {
                toolTipItems.Add(new TooltipItem(tooltipAttribute.Value.ToString(), FontWeights.Bold));
            }
            if (choroplethModel.ChoroplethColorizer != null) {
                MapItemAttribute attribute = item.Attributes[choroplethModel.ChoroplethColorizer.AttributeName];
                if (attribute != null) {
                    MapValueColorizerViewModel valueColorizer = choroplethModel.ChoroplethColorizer as MapValueColorizerViewModel;
                    if (valueColorizer != null) {
                        string displayText = DataController.GetDisplayText(attribute.Value, valueColorizer.ValueId);
                        if (displayText != null) {
                            toolTipItems.Add(new TooltipItem(string.Format(ToolTipPattern, valueColorizer.ValueName, displayText)));
                        }
                    }
                    MapDeltaColorizerViewModel deltaColorizer = choroplethModel.ChoroplethColorizer as MapDeltaColorizerViewModel;
                    if (deltaColorizer != null) {
                        DeltaValue deltaValue = DataController.GetDeltaValue(attribute.Value, deltaColorizer.DeltaValueId);
                        if (deltaValue != null)
                        {
                            toolTipItems.Add(new TooltipItem(string.Format(ToolTipPattern, deltaColorizer.ActualValueName, deltaValue.ActualValue.DisplayText)));
                            MeasureValue displayValue = GetDeltaValue(deltaValue, deltaColorizer.DeltaValueType);
                            if (displayValue != null) {
                                toolTipItems.Add(new TooltipItem(string.Format(ToolTipPattern, deltaColorizer.DeltaValueName, displayValue.DisplayText)));
                            }
                        }
                    }
                    FillToolTipMeasures(choroplethModel.TooltipMeasures, attribute, toolTipItems);
                }
            }
        }

        /// <summary>
        /// Geo point tooltip, laid out like ConfigureTooltipDimensionsInformation but read from the
        /// point's own data object.
        /// </summary>
        void FillGeoPointTooltip(MapCustomElement geoPoint, List<TooltipItem> toolTipItems)
        {
            GeoPointDataXpf data = (GeoPointDataXpf)geoPoint.Content;
            GeoPointMapDashboardItemViewModelBase viewModel = (GeoPointMapDashboardItemViewModelBase)this.ViewModel;
            if (data.TooltipDimensions != null) {
                for (int i = 0; i < (data.TooltipDimensions.Count); i++)
                {
                    if (data.TooltipDimensions.Count > 1)
                    {
                        toolTipItems.Add(new TooltipItem(viewModel.TooltipDimensions[i].Caption, FontWeights.Bold));
                        toolTipItems.Add(new TooltipItem(data.TooltipDimensions[i]));
                    }
                    else
                    {
                        toolTipItems.Add(new TooltipItem(data.TooltipDimensions[i], FontWeights.Bold));
                    }
                }
            }
            IList<string> dataMainTooltip= data.MainTooltip;
            foreach (string item in dataMainTooltip)
            {
                toolTipItems.Add(new TooltipItem(item));
            }
            if (data.TooltipMeasures != null)
            {
                for (int i = 0; i < data.TooltipMeasures.Count; i++)
                {
                    toolTipItems.Add(new TooltipItem(string.Format(ToolTipPattern, viewModel.TooltipMeasures[i].Caption, data.TooltipMeasures[i])));
                }
            }
        }

        /// <summary>
        /// Pie tooltip, using the first segment's entry of each per-segment attribute array for the
        /// cluster count, dimensions and measures; every non-null main tooltip list of every
        /// segment is added.
        /// </summary>
        void FillPieTooltip(MapPie pie, List<TooltipItem> toolTipItems)
        {
            PieMapDashboardItemViewModel viewModel = (PieMapDashboardItemViewModel)this.ViewModel;
            ConfigureTooltipDimensionsInformation(pie, true, toolTipItems);
            if (viewModel.EnableClustering) {
                int clusteredCount = (int)((IList)(pie.Attributes["ClusteredCount"].Value))[0];
                if (clusteredCount > 1) {
                    toolTipItems.Add(new TooltipItem(string.Format("{0} points", clusteredCount), FontWeights.Bold));
                }
            }

            IList list = (IList)pie.Attributes["MainTooltip"].Value;
            foreach (IList<string> item in list)
            {
                if (item != null)
                {
                    foreach (string value in item)
                    {
                        toolTipItems.Add(new TooltipItem(value));
                    }
                }
            }
            ConfigTooltipMeasuresInformation(viewModel.TooltipMeasures, pie, true, toolTipItems);
        }

        /// <summary>
        /// Measures whose display text is null for this shape are left out of the tooltip.
        /// </summary>
        void FillToolTipMeasures(IList<TooltipDataItemViewModel> tooltipMeasuresViewModel, MapItemAttribute bindingAttribute, List<TooltipItem> toolTipItems)
        {
            if (tooltipMeasuresViewModel != null) {
                foreach (TooltipDataItemViewModel item in tooltipMeasuresViewModel)
                {
                    string displayText = DataController.GetDisplayText(bindingAttribute.Value, item.DataId);
                    if (displayText != null) {
                        toolTipItems.Add(new TooltipItem(string.Format(ToolTipPattern, item.Caption, displayText)));
                    }
                }
            }
        }

        /// <summary>
        /// Hit-tests a screen point and returns the values that identify the hit item in the
        /// "Default" axis: the shape's Selection value on choropleth maps, or latitude followed by
        /// longitude for bubbles, pies and custom point elements on geo point maps. Returns null
        /// for anything else.
        /// </summary>
        List<object> GetValues(Point location)
        {
            var hitInfo = this.mapControl.CalcHitInfo(location);
            if ((this.ViewModel is ChoroplethMapDashboardItemViewModel) && hitInfo.InMapPath) {
                MapPath mapPath = hitInfo.MapPath;
                MapItemAttributeCollection attributes = mapPath.Attributes;
                if ((attributes != null) && (attributes.Count > 0)) {
                    MapItemAttribute attribute = attributes[SelectionAttributeName];
                    if (attribute != null) {
                        return new List<object>() { attribute.Value };
                    }
                }
            }
            if (this.ViewModel is GeoPointMapDashboardItemViewModelBase) {
                if (hitInfo.InMapBubble) {
                    return new List<object>() {
                        hitInfo.MapBubble.Attributes["LatitudeSelection"].Value,
                        hitInfo.MapBubble.Attributes["LongitudeSelection"].Value
                    };
                }
                if (hitInfo.InMapPie) {
                    return new List<object>() {
                        ((IList)hitInfo.MapPie.Attributes["LatitudeSelection"].Value)[0],
                        ((IList)hitInfo.MapPie.Attributes["LongitudeSelection"].Value)[0]
                    };
                }
                if (hitInfo.InCustomElement) {
                    return new List<object>() {
                        ((GeoPointDataXpf)((MapCustomElement)hitInfo.HitObjects.First()).Content).LatitudeSelection,
                        ((GeoPointDataXpf)((MapCustomElement)hitInfo.HitObjects.First()).Content).LongitudeSelection
                    };
                }
            }
            return null;
        }

        /// <summary>
        /// Resolves the hit values to an axis point; returns null when nothing is hit or no axis
        /// point has those values.
        /// </summary>
        AxisPointTuple GetAxisPointTuple(Point location)
        {
            IEnumerable<object> values = GetValues(location);
            if (values != null)
            {
                AxisPoint axisPoint = MultiDimensionalData.GetAxisPointByUniqueValues("Default", values.ToArray());
                if (axisPoint != null)
                {
                    return new AxisPointTuple(axisPoint);
                }
            }
            return null;
        }

        /// <summary>
        /// Creates one bubble per data source row.
        /// </summary>
        IList<DashboardMapBubble> GetBubbleData(BubbleMapDashboardItemViewModel viewModel, BubbleMapMultiDimensionalDataSource data)
        {
            IList<DashboardMapBubble> mapBubbles = new List<DashboardMapBubble>();
            for (int i = 0; i < data.Count; i++) {
                mapBubbles.Add(new DashboardMapBubble(viewModel, data, i));
            }
            return mapBubbles;
        }

        /// <summary>
        /// Builds the clustering request only for clustered geo point maps; the pixel size is
        /// rounded with Convert.ToInt32, so 100.5 becomes 100 and 101.5 becomes 102, and it is
        /// empty while both sides are still 0.
        /// </summary>
        MapClusterizationRequestInfo GetClusterizationRequestInfo() {
            MapClusterizationRequestInfo info = null;
            var geoPointViewModel = this.ViewModel as GeoPointMapDashboardItemViewModelBase;
            if (geoPointViewModel != null && geoPointViewModel.EnableClustering)
            {
                info = new MapClusterizationRequestInfo { ClientSize = new System.Drawing.Size(Convert.ToInt32(clientWidth), Convert.ToInt32(clientHeight)) };
                info.Viewport = GetViewportState();
            }
            return info;
        }

        /// <summary>
        /// Uses the user's viewport when there is one, otherwise the configured viewport's center
        /// and bounds.
        /// </summary>
        MapViewportState GetViewportState() {
            if (clientViewport != null)
                return GetViewportState(clientViewport);

            return new MapViewportState() {
                CenterPointLatitude = ViewModel.Viewport.CenterPointLatitude,
                CenterPointLongitude = ViewModel.Viewport.CenterPointLongitude,
                BottomLatitude = ViewModel.Viewport.BottomLatitude,
                TopLatitude = ViewModel.Viewport.TopLatitude,
                LeftLongitude = ViewModel.Viewport.LeftLongitude,
                RightLongitude = ViewModel.Viewport.RightLongitude
            };
        }

        /// <summary>
        /// The top-left corner supplies the top latitude and left longitude, the bottom-right
        /// corner the bottom latitude and right longitude.
        /// </summary>
        MapViewportState GetViewportState(XpfMapViewport clientViewport) {
            return new MapViewportState() {
                CenterPointLatitude = clientViewport.Center.Latitude,
                CenterPointLongitude = clientViewport.Center.Longitude,
                BottomLatitude = clientViewport.BottomRight.Latitude,
                TopLatitude = clientViewport.TopLeft.Latitude,
                LeftLongitude = clientViewport.TopLeft.Longitude,
                RightLongitude = clientViewport.BottomRight.Longitude,
            };
        }

        /// <summary>
        /// Warning indicators are gray and arrows are growth or decline by IsGood; any other
        /// indicator gives None, and no delta color attribute is added for it.
        /// </summary>
        DeltaColorType GetDeltaColorType(IndicatorType indicatorType, bool isGood)
        {
            switch (indicatorType)
            {
                case IndicatorType.Warning:
                    return DeltaColorType.Gray;
                case IndicatorType.UpArrow:
                case IndicatorType.DownArrow:
                    if (!isGood)
                        return DeltaColorType.Decline;
                    return DeltaColorType.Growth;
            }
            return DeltaColorType.None;
        }

        /// <summary>
        /// Returns null for any other delta value type; the callers then fall back to the actual
        /// value's text or drop the line.
        /// </summary>
        MeasureValue GetDeltaValue(DeltaValue deltaValue, DeltaValueType deltaValueType)
        {
            switch (deltaValueType)
            {
                case DeltaValueType.AbsoluteVariation:
                    return deltaValue.AbsoluteVariation;
                case DeltaValueType.PercentVariation:
                    return deltaValue.PercentVariation;
                case DeltaValueType.PercentOfTarget:
                    return deltaValue.PercentOfTarget;
            }
            return null;
        }

        /// <summary>
        /// Builds the tooltip for the hovered item. Custom point elements are also flagged as
        /// hovered. Bubbles and pies are tested before the general map item case so that each gets
        /// its own tooltip layout. The new list replaces ToolTipItems, and the element under the
        /// mouse gets the service's tooltip and a hand cursor.
        /// </summary>
        void OnItemMouseEnter(object sender, MouseEventArgs e)
        {
            List<TooltipItem> toolTipItems = new List<TooltipItem>();
            if (sender is MapCustomElement) {
                MapCustomElement geoPoint = (MapCustomElement)sender;
                GeoPointDataXpf data = (GeoPointDataXpf)geoPoint.Content;
                data.Hovered = true;
                FillGeoPointTooltip(geoPoint, toolTipItems);
            } else {
                if (sender is MapBubble)
                {
                    FillBubbleTooltip((MapBubble)sender, toolTipItems);
                } else if (sender is MapPie) {
                    FillPieTooltip((MapPie)sender, toolTipItems);
                } else {
                    if (sender is MapItem)
                    {
                        FillChoroplethTooltip((MapItem)sender, toolTipItems);
                    }
                }
            }
            this.ToolTipItems = toolTipItems;
            (e.OriginalSource as FrameworkElement).Do(x => {
                x.ToolTip = this.ToolTipService.ToolTip;
                x.Cursor = Cursors.Hand;
            });
        }

        /// <summary>
        /// Only custom point elements track hover, so only they are reset here.
        /// </summary>
        void OnItemMouseLeave(object sender, MouseEventArgs e)
        {
            MapCustomElement geoPoint = sender as MapCustomElement;
            if (geoPoint != null)
            {
                GeoPointDataXpf data = (GeoPointDataXpf)geoPoint.Content;
                data.Hovered = false;
            }
        }

        /// <summary>
        /// Runs once per burst of resizes: the data is requested for the new size, a viewport
        /// change that is still pending is handled now, and the timer stops itself.
        /// </summary>
        void OnSizeChangedTimerTick(object sender, EventArgs e)
        {
            ProcessDataRequest();
            if (viewportChangedTimer.IsEnabled)
            {
                RaiseFileLayerViewportChanged();
            }
            StopSizeChanged();
        }

        /// <summary>
        /// Handles the settled viewport without animation and asks WPF to requery commands, so that
        /// the initial-extent command re-evaluates CanInitialExtent.
        /// </summary>
        void OnViewportChangedTimerTick(object sender, EventArgs e)
        {
            DisableAnimation();
            RaiseFileLayerViewportChanged();
            CommandManager.InvalidateRequerySuggested();
        }
        /// <summary>
        /// Builds the bubble layer. With a weight measure the maximum size is 60 and the size stops
        /// span the weight range in four steps; without one the size is 40 and the stops are {0,
        /// 2}. Without a color measure a single color stop of 0 is used. Stops and formatters are
        /// set only when at least one bubble exists.
        /// </summary>
        void PrepareBubbles(BubbleMapDashboardItemViewModel bubbleModel, MultiDimensionalData data)
        {
            BubbleMapMultiDimensionalDataSource bubbleRecords = (BubbleMapMultiDimensionalDataSource)new GeoPointMapViewerDataController(bubbleModel, data).GetDataSource();
            BubbleLayerViewModel.Bubbles = GetBubbleData(bubbleModel, bubbleRecords);
            BubbleLayerViewModel.BubbleMaxSize = bubbleModel.WeightId != null ? MaxBubbleSizeDefault : ClusteredBubbleSize;
            if (BubbleLayerViewModel.Bubbles.Count > 0) {
                BubbleLayerViewModel.BubbleRangeStops = (bubbleModel.WeightId == null) ? new DoubleCollection() { 0, 2 } : GetRangeStops(BubbleLayerViewModel.Bubbles.Min(bubble => bubble.Weight), BubbleLayerViewModel.Bubbles.Max(bubble => bubble.Weight), BubbleWeightRangeStopCount);
                List<double> rangeStops = bubbleModel.ColorId == null ? new List<double>() { 0 } : PrepareChoroplethColorizerRangeStops(bubbleModel.Colorizer, BubbleLayerViewModel.Bubbles.Min(bubble => bubble.Color), BubbleLayerViewModel.Bubbles.Max(bubble => bubble.Color));
                Colorizer.PrepareColorizer(bubbleModel.Colorizer, rangeStops, "Color");
                ValueFormatViewModel colorFormat = bubbleRecords.GetColorFormat();
                if (colorFormat != null) {
                    foreach(MapLegendViewModelXpf item in this.Legends) {
                        item.ColorLegendFormatter.Formatter = FormatterBase.CreateFormatter(colorFormat);
                    }
                }
                ValueFormatViewModel weightFormat = bubbleRecords.GetWeightFormat();
                if (weightFormat != null) {
                    foreach(MapLegendViewModelXpf item in this.Legends) {
                        item.SizeLegendFormatter.Formatter = FormatterBase.CreateFormatter(weightFormat);
                    }
                }
            }
        }

        /// <summary>
        /// Sizes clustered points by cluster count: the maximum size grows by 10 for each weight
        /// stop beyond the four color stops. Example: a largest cluster of 2500 gives five stops,
        /// one extra, so the maximum size is 70.
        /// </summary>
        void PrepareClusteredGeoPointData(List<GeoPointDataXpf> clusteredBubbles)
        {
            this.ClusteredGeoPointLayerViewModel.ClusteredGeoPoints = clusteredBubbles;
            this.ClusteredGeoPointLayerViewModel.ClusteredGeoPointMaxSize = MaxClusteredBubbleSize;
            if (clusteredBubbles.Count > 0) {
                DoubleCollection weightRangeStops = GetWeightClusterRangeStops(clusteredBubbles.Max(bubble => bubble.ClusteredCount));
                DoubleCollection colorRangeStops = GetColorClusterRangeStops();
                for (int i = 0; i < weightRangeStops.Count - colorRangeStops.Count; i++)
                    this.ClusteredGeoPointLayerViewModel.ClusteredGeoPointMaxSize += 10;
                this.ClusteredGeoPointLayerViewModel.ClusteredGeoPointRangeStops = weightRangeStops;
                Colorizer.PrepareClusterColorizer(colorRangeStops.ToList(), "ClusteredCount");
            }
        }

        /// <summary>
        /// Rows that stand for more than one point go to the clustered list and the rest to the
        /// plain point layer; the clustered list is published only when clustering is enabled.
        /// </summary>
        void PrepareGeoPoints(GeoPointMapDashboardItemViewModel viewModel, MultiDimensionalData data)
        {
            GeoPointMapMultiDimensionalDataSource bindingDataSource = (GeoPointMapMultiDimensionalDataSource)new GeoPointMapViewerDataController(viewModel, data).GetDataSource();
            List<GeoPointDataXpf> values = new List<GeoPointDataXpf>(); 
            List<GeoPointDataXpf> clusteredValues = new List<GeoPointDataXpf>();
            for(int i = 0; i < bindingDataSource.Count; i++) {
                GeoPointDataXpf item = ViewModelSource.Create(() => new GeoPointDataXpf(viewModel, bindingDataSource, i));
                if (item.ClusteredCount > 1) {
                    clusteredValues.Add(item);
                }
                else {
                    values.Add(item);
                }
            }
            this.GeoPointLayerViewModel.GeoPoints = values;
            if (viewModel.EnableClustering) {
                PrepareClusteredGeoPointData(clusteredValues);
            }
        }

        /// <summary>
        /// A dot keeps only its location; its attributes are copied by PrepareMapItems.
        /// </summary>
        MapDot PrepareMapDot(MapShapeDot shapeDot)
        {
            MapDot dot = new MapDot();
            dot.Location = new GeoPoint(shapeDot.Latitude, shapeDot.Longitude);
            return dot;
        }

        /// <summary>
        /// Each shape segment becomes a closed or open polyline figure starting at its first point,
        /// and each inner boundary becomes an extra figure with the same closed and filled flags,
        /// all in one path geometry.
        /// </summary>
        MapPath PrepareMapPath(MapShapePath shapePath)
        {
            MapPathGeometry pathGeometry = new MapPathGeometry();
            foreach (ShapePathSegment segment in shapePath.Segments)
            {
                MapPathFigure figure = new MapPathFigure();
                MapPolyLineSegment line = new MapPolyLineSegment();
                figure.IsClosed = segment.IsClosed;
                figure.IsFilled = segment.IsFilled;
                foreach (MapShapePoint shapePoint in segment.Points)
                {
                    line.Points.Add(new GeoPoint(shapePoint.Latitude, shapePoint.Longitude));
                }
                figure.StartPoint = line.Points[0];
                figure.Segments.Add(line);
                pathGeometry.Figures.Add(figure);
                foreach (MapInnerBoundary segmentBoundary in segment.Boundaries)
                {
                    MapPathFigure boundaryFigure = new MapPathFigure();
                    MapPolyLineSegment boundaryLine = new MapPolyLineSegment();
                    boundaryFigure.IsClosed = segment.IsClosed;
                    boundaryFigure.IsFilled = segment.IsFilled;
                    foreach (MapShapePoint shapePoint in segmentBoundary.Points)
                    {
                        boundaryLine.Points.Add(new GeoPoint(shapePoint.Latitude, shapePoint.Longitude));
                    }
                    boundaryFigure.StartPoint = boundaryLine.Points[0];
                    boundaryFigure.Segments.Add(boundaryLine);
                    pathGeometry.Figures.Add(boundaryFigure);
                }
            }
            return new MapPath() { Data = pathGeometry };
        }

        /// <summary>
        /// Builds the pie layer. Weighted pies get four size stops from the smallest to the largest
        /// per-pie total, for example totals 10, 30 and 50 give 10, 20, 30, 40. Unweighted pies are
        /// grouped into one MapPie per pie item. The color keys get one entry per distinct argument
        /// index, in first-seen order, so colors line up with the indices CreatePieSegments
        /// assigned.
        /// </summary>
        void PreparePies(PieMapDashboardItemViewModel viewModel, MultiDimensionalData data) 
        {
            this.PieLayerViewModel.PieSegmentData = CreatePieSegments(viewModel, data);
            this.PieLayerViewModel.WeightedPies = viewModel.IsWeighted;
            if (viewModel.IsWeighted) {
                if (this.PieLayerViewModel.PieSegmentData.Count > 0) {
                    double min = this.PieLayerViewModel.PieSegmentData.GroupBy(segment => segment.PieItemDataMember).Min(group => group.Sum(segment => segment.Value));
                    double max = this.PieLayerViewModel.PieSegmentData.GroupBy(segment => segment.PieItemDataMember).Max(group => group.Sum(segment => segment.Value));
                    this.PieLayerViewModel.PieRangeStops = GetRangeStops(min, max, PieValueRangeStopCount);
                }
            }
            else {
                // Each pie is placed at its first segment's clamped latitude and longitude and
                // stores per-segment attribute arrays, which the tooltip and selection code read
                // at index 0.
                this.PieLayerViewModel.PieData = this.PieLayerViewModel.PieSegmentData.GroupBy(segment => segment.PieItemDataMember).Select(group => {
                    DashboardMapPieSegment firstSegment = group.First();
                    MapPie pieModel = new MapPie();
                    pieModel.Location = new GeoPoint(CorrectLatitude(firstSegment.Latitude), Helper.ConvertToDouble(firstSegment.Longitude));
                    foreach (DashboardMapPieSegment segment in group) {
                        pieModel.Segments.Add(new PieSegment { SegmentId = segment.Argument, Value = segment.Value });
                    }
                    pieModel.Attributes.Add(new MapItemAttribute { Name = "ClusteredCount", Value = group.Select(segment => segment.ClusteredCount).ToArray() });
                    pieModel.Attributes.Add(new MapItemAttribute { Name = "TooltipDimensions", Value = group.Select(segment => segment.TooltipDimensions).ToArray() });
                    pieModel.Attributes.Add(new MapItemAttribute { Name = "TooltipMeasures", Value = group.Select(segment => segment.TooltipMeasures).ToArray() });
                    pieModel.Attributes.Add(new MapItemAttribute { Name = "MainTooltip", Value = group.Select(segment => segment.MainTooltip).ToArray() });
                    pieModel.Attributes.Add(new MapItemAttribute { Name = "LatitudeSelection", Value = new object[] { firstSegment.LatitudeSelection } });
                    pieModel.Attributes.Add(new MapItemAttribute { Name = "LongitudeSelection", Value = new object[] { firstSegment.LongitudeSelection } });
                    // Base size 20, plus 10 for a cluster of several points, plus 10 when more
                    // than one segment is nonzero, so pies are 20, 30 or 40.
                    pieModel.Size = 20;
                    if (firstSegment.ClusteredCount > 1) {
                        pieModel.Size += 10;
                    }
                    if (group.Count(segment => segment.Value != 0) > 1) {
                        pieModel.Size += 10;
                    }
                    pieModel.MouseEnter += OnItemMouseEnter;
                    pieModel.MouseLeave += OnItemMouseLeave;
                    return pieModel;
                }).ToList();
            }
            this.PieLayerViewModel.PieColorizerColors = new ColorCollection();
            this.PieLayerViewModel.PieColorizerKeys = new ColorizerKeyItemCollection();
            List<int> argumentIndexesFilled = new List<int>();
            foreach (DashboardMapPieSegment segment in this.PieLayerViewModel.PieSegmentData) {
                DashboardMapPieArgument argument = segment.Argument;
                if (!argumentIndexesFilled.Contains(argument.Index)) {
                    argumentIndexesFilled.Add(argument.Index);
                    this.PieLayerViewModel.PieColorizerKeys.Add(new ColorizerKeyItem() { Key = argument, Name = argument.DisplayText });
                    this.PieLayerViewModel.PieColorizerColors.Add(ColorHelper.FromColor(argument.Color));
                }
            }
        }

        /// <summary>
        /// Rebuilds the clustering request from the current size and viewport, and requests a
        /// partial data update only when clustering is on.
        /// </summary>
        void ProcessDataRequest() {
            clusterizationInfo = GetClusterizationRequestInfo();
            if (clusterizationInfo != null)
                RaiseChanged(true, false, true, XpfItemDataUpdateType.Partial);
        }

        /// <summary>
        /// Records a new client viewport from the map's center and the stored corners only when the
        /// center has moved past the pixel tolerance from the configured center; otherwise the
        /// previous client viewport is kept and no data is requested.
        /// </summary>
        void RaiseFileLayerViewportChanged()
        {
            StopViewportChanged();
            if (this.mapControl == null)
                return;
            GeoPoint center = (GeoPoint)this.mapControl.CenterPoint;
            if (CheckCenterPointOffset(center))
            {
                clientViewport = new XpfMapViewport() { Center = center, BottomRight = TempBottomRight, TopLeft = TempTopLeft };
                ProcessDataRequest();
            }
        }

        /// <summary>
        /// Colors shapes when a colorizer is set and the data has records; hover handlers are
        /// attached to every shape in either case.
        /// </summary>
        void UpdateColorizerViewer(ChoroplethMapDashboardItemViewModel viewModel, IList<MapItem> mapItems)
        {
            if ((viewModel.ChoroplethColorizer != null) && DataController.HasRecords)
            {
                var mapValueColorizerViewModel = viewModel.ChoroplethColorizer as MapValueColorizerViewModel;
                if (mapValueColorizerViewModel != null)
                {
                    UpdateValueColorizerViewer(viewModel, mapValueColorizerViewModel, mapItems);
                }
                var mapDeltaColorizerViewModel = viewModel.ChoroplethColorizer as MapDeltaColorizerViewModel;
                if (mapDeltaColorizerViewModel != null)
                {
                    UpdateDeltaColorizerViewer(viewModel, mapDeltaColorizerViewModel, mapItems);
                }
            }
            foreach (MapItem item in mapItems)
            {
                item.MouseEnter += OnItemMouseEnter;
                item.MouseLeave += OnItemMouseLeave;
            }
        }

        /// <summary>
        /// Gives each shape that matches a data row a Selection attribute, a delta color attribute
        /// unless the indicator maps to None, and a label built from the selected delta value or,
        /// failing that, the actual value. The value resolver is set up from the type of the first
        /// shape's attribute value, so all shapes are expected to share that type.
        /// </summary>
        void UpdateDeltaColorizerViewer(ChoroplethMapDashboardItemViewModel viewModel, MapDeltaColorizerViewModel colorizerModel, IList<MapItem> mapItems)
        {
            Colorizer.PrepareDeltaColorizer(DeltaColorAttributeName);
            string attribute = colorizerModel.AttributeName;
            if (attribute != null) {
                DataController.UpdateResolver((mapItems.Count > 0) ? mapItems.First().Attributes[attribute].Value.GetType() : null);
                foreach (MapItem item in mapItems) {
                    MapItemAttribute mapItemAttribute = item.Attributes[attribute];
                    if (mapItemAttribute != null) {
                        object uniqueValue = DataController.GetUniqueValue(mapItemAttribute.Value);
                        if (uniqueValue != null) {
                            item.Attributes.Add(new MapItemAttribute() { Name = SelectionAttributeName, Value = DataController.GetUniqueValue(mapItemAttribute.Value) });
                            DeltaValue deltaValue = DataController.GetDeltaValue(mapItemAttribute.Value, colorizerModel.DeltaValueId);
                            DeltaColorType colorType = GetDeltaColorType(deltaValue.IndicatorType.ToEnum<DashboardCommon.IndicatorType, IndicatorType>(), deltaValue.IsGood);
                            if (colorType != DeltaColorType.None) {
                                item.Attributes.Add(new MapItemAttribute() { Name = DeltaColorAttributeName, Value = (int)colorType });
                            }
                            MeasureValue displayValue = GetDeltaValue(deltaValue, colorizerModel.DeltaValueType);
                            string labelValue = displayValue != null ? displayValue.DisplayText : deltaValue.ActualValue.DisplayText;
                            UpdateLabelAttribute(viewModel, labelValue, item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When summary values go into titles, writes the combined label attribute, for example
        /// title "France" and value "12%" give "France\r\n12%"; without a title attribute the label
        /// is the value alone. Highlighting is turned on for each shape that reaches this point.
        /// </summary>
        void UpdateLabelAttribute(ChoroplethMapDashboardItemViewModel viewModel, string valueDisplayText, MapItem item) {
            if (viewModel.IncludeSummaryValueToShapeTitle)
            {
                string formattedValueDisplayText = valueDisplayText;
                if (viewModel.ShapeTitleAttributeName != null)
                {
                    MapItemAttribute labelAttribute = item.Attributes[viewModel.ShapeTitleAttributeName];
                    if (labelAttribute != null)
                    {
                        formattedValueDisplayText = string.Format(LabelFormatPattern, labelAttribute.Value, formattedValueDisplayText);
                    }
                }
                item.Attributes.Add(new MapItemAttribute() { Name = MapItemViewModelXpf.IncludeSummaryValueShapeTitleAttributeName, Value = (object)formattedValueDisplayText });
            }
            item.EnableHighlighting = true;
        }

        /// <summary>
        /// Fits the colorizer's stops to the measure's minimum and maximum, then gives each shape
        /// that matches a data row a Selection attribute and its numeric value under the measure's
        /// name, which is the attribute PrepareColorizer was told to color by, plus a label.
        /// </summary>
        void UpdateValueColorizerViewer(ChoroplethMapDashboardItemViewModel viewModel, MapValueColorizerViewModel colorizerModel, IList<MapItem> mapItems)
        {
            Tuple<double, double> minMaxValues = DataController.GetMinMaxValues(colorizerModel.ValueId);
            List<double> rangeStops = PrepareChoroplethColorizerRangeStops(colorizerModel.Colorizer, minMaxValues.Item1, minMaxValues.Item2);
            Colorizer.PrepareColorizer(colorizerModel.Colorizer, rangeStops, colorizerModel.ValueName);
            string attribute = colorizerModel.AttributeName;
            if (attribute != null) {
                DataController.UpdateResolver((mapItems.Count > 0) ? mapItems.First().Attributes[attribute].Value.GetType() : null);
                foreach (MapItem item in mapItems) {
                    MapItemAttribute mapItemAttribute = item.Attributes[attribute];
                    if (mapItemAttribute != null) {
                        object value = DataController.GetUniqueValue(mapItemAttribute.Value);
                        if (value != null) {
                            item.Attributes.Add(new MapItemAttribute() { Name = MapItemViewModelXpf.SelectionAttributeName, Value = value });
                            item.Attributes.Add(new MapItemAttribute() { Name = colorizerModel.ValueName, Value = DataController.GetValue(mapItemAttribute.Value, colorizerModel.ValueId) });
                            string displayText = DataController.GetDisplayText(mapItemAttribute.Value, colorizerModel.ValueId);
                            UpdateLabelAttribute(viewModel, displayText, item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the map resource for the given key in the dashboard control, scoped to the
        /// current theme name.
        /// </summary>
        public object FindResource(MapItemThemeKeys key) {
            return ((DashboardControl)DashboardViewModel.DashboardControl).
                FindResource(new MapItemThemeKeyExtension() { ResourceKey = key, ThemeName = GetThemeName() });
        }

        /// <summary>
        /// On geo point maps, replaces the base filter values, which would be coordinates, with the
        /// display texts of the tooltip dimensions found under the selected axis points. Duplicate
        /// texts are removed, and a dimension with no values is left out.
        /// </summary>
        protected override IList<DimensionFilterValues> GetMasterFilterValues() {
            IList<DimensionFilterValues> filterFields = base.GetMasterFilterValues();
            GeoPointMapDashboardItemViewModelBase geoPointMapViewModel = this.ViewModel as GeoPointMapDashboardItemViewModelBase;
            if (geoPointMapViewModel == null) {
                return filterFields;
            }
            List<AxisPointTuple> tuples = InteractivityController.GetCurrentMasterFilterValues();
            List<DimensionFilterValues> listTooltipDimensionValues = new List<DimensionFilterValues>();
            foreach (TooltipDataItemViewModel dimensionModel in geoPointMapViewModel.TooltipDimensions) {
                List<string> values = new List<string>();
                foreach (AxisPointTuple tuple in tuples) {
                    AxisPoint axisPoint = tuple.GetAxisPoint();
                    DimensionDescriptor dimension = axisPoint.GetChildDimensions().First(dim => dim.ID == dimensionModel.DataId);
                    foreach (AxisPoint point in axisPoint.GetAxisPointsByDimension(dimension, false)) {
                        values.Add(point.DisplayText);
                    }
                }
                if (values.Count > 0) {
                    IList<FormattableValue> formattableValues = values.Distinct().
                        Select(text => new FormattableValue() { Value = text, Format = new ValueFormatViewModel() }).ToList();
                    listTooltipDimensionValues.Add(new DimensionFilterValues() {
                           Name = dimensionModel.Caption, Values = formattableValues
                    });
                }
            }
            return listTooltipDimensionValues;
        }

        /// <summary>
        /// The PDF export properties are the shared map option list.
        /// </summary>
        public override IList<string> GetPdfProperties() {
            return PdfPropertiesContainer.ExportToPdfMapOptions;
        }
    }
}
