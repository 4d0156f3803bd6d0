/*
 * Builds the view model behind a WPF chart dashboard item. Each data load turns the chart
 * description and its multidimensional data into panes, Y axes, series items, scale options and
 * legend entries for the chart control to bind to. Every series item carries a holder that links
 * it back to its series axis point and series template, and a configurator cache keyed by that
 * holder is filled during loading and later read by the custom-draw, crosshair and data-point
 * handlers. Mouse commands hit-test the chart into axis point tuples that fill the selection and
 * highlight lists, and then request a redraw so that the custom-draw handlers can mark selected
 * elements and lighten hovered ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using DevExpress.DashboardCommon.Service;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.DashboardWpf;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.Charts.Native;
using DevExpress.Xpf.Core.Native;
using Color = System.Windows.Media.Color;
using DevExpress.DashboardCommon.Viewer;
namespace DevExpress.DashboardWpf.Internal {
    public class ChartItemViewModelXpf : BaseDashboardItemViewModelXpf {
        #region constants
        /// <summary>
        /// Grid spacing for the axis that runs horizontally on screen (50) and for the one that
        /// runs vertically (30). OnDataLoaded and CreateScaleOptions pick them in opposite order
        /// for the Y and X axes, so rotating the chart swaps both together. For example, an
        /// unrotated chart gives X a spacing of 50 and Y a spacing of 30.
        /// </summary>
        const int HorizontalGridSpacing = 50;
        const int VerticalGridSpacing = 30;
        #endregion
        /// <summary>
        /// These bound collections are cleared and refilled together on every load. Each series
        /// item points at a pane and an axis held in these lists, so the lists have to be rebuilt
        /// as a set and never partly.
        /// </summary>
        readonly ObservableCollection<PaneViewModelXpf> panesList = new ObservableCollection<PaneViewModelXpf>();
        readonly ObservableCollection<AxisYViewModelXpf> axesYList = new ObservableCollection<AxisYViewModelXpf>();
        readonly ObservableCollection<LegendItem> legendItems = new ObservableCollection<LegendItem>();
        readonly ObservableCollection<ChartSeriesItem> seriesList = new ObservableCollection<ChartSeriesItem>();
        /// <summary>
        /// Maps each series holder built in OnDataLoaded to its configurator. Label drawing,
        /// crosshair text and data point info all look up the holder taken from a series tag here,
        /// so a series whose holder is missing from the cache gets no custom labels and yields no
        /// data point info.
        /// </summary>
        readonly ChartSeriesConfiguratorCache configuratorCache = new ChartSeriesConfiguratorCache();
        /// <summary>
        /// Holds one hidden entry per pane plus one final entry that marks a single pane as
        /// visible. It is built at the end of OnDataLoaded.
        /// </summary>
        readonly ObservableCollection<VisibilityInPaneItem> panesVisibility = new ObservableCollection<VisibilityInPaneItem>();
        /// <summary>
        /// The selection and hover lists are only ever cleared and refilled, never replaced. The
        /// objects returned by SelectedItems and HighlightedItems therefore always reflect the
        /// current state.
        /// </summary>
        List<AxisPointTuple> selection = new List<AxisPointTuple>();
        List<AxisPointTuple> highlight = new List<AxisPointTuple>();
        /// <summary>
        /// Created anew on each load that has data. ArgumentType, Formatter, label text and scale
        /// options all read it, so they can only run after such a load.
        /// </summary>
        protected AxesChartViewerDataController dataController;
        MultiDimensionalData mdData;
        /// <summary>
        /// Built lazily by the Formatter property and reset to null on every load, so that it is
        /// rebuilt from the new argument type and axis format.
        /// </summary>
        FormatterBase formatter;
        /// <summary>
        /// Dimension names that interactivity targets. They are set once in the constructor from
        /// the item's target dimensions.
        /// </summary>
        string[] targetAxis;
        /// <summary>
        /// Set after a double click that hit an element, so that the mouse up which follows does
        /// not also run click selection. Only the end of OnDataLoaded clears it again.
        /// </summary>
        bool suppressInteractivity;
        /// <summary>
        /// Formats the percent value passed into point label drawing. It is shared by every label.
        /// </summary>
        NumericAxisPercentFormatter percentFormatter = new NumericAxisPercentFormatter();
        /// <summary>
        /// Hit-tests the point and maps what was hit to a tuple for the given selection mode. A hit
        /// series' tag holds the ChartSeriesItem whose holder point is the series axis point, and a
        /// hit series point's tag holds its argument axis point. Argument mode needs a point hit,
        /// Series mode needs a series hit, and ArgumentAndSeries needs both. Any missing piece, or
        /// any other mode, gives null. For example, empty plot area in Argument mode returns null,
        /// and no selection follows.
        /// </summary>
        internal static AxisPointTuple GetAxisPointTuple(ChartControl chartControl, ChartSelectionModeViewModel selectionMode, Point point) {
            ChartHitInfo hitInfo = chartControl.CalcHitInfo(point);
            AxisPoint seriesAxisPoint = hitInfo.Series == null ? null : ((ChartSeriesItem)hitInfo.Series.Tag).Holder.Point;
            SeriesPoint seriesPoint = hitInfo.SeriesPoint;
            AxisPoint pointAxisPoint = seriesPoint == null ? null : (AxisPoint)seriesPoint.Tag;
            switch(selectionMode) {
                case ChartSelectionModeViewModel.Argument:
                    return pointAxisPoint == null ? null : new AxisPointTuple(pointAxisPoint);
                case ChartSelectionModeViewModel.Series:
                    return seriesAxisPoint == null ? null : new AxisPointTuple(seriesAxisPoint);
                case ChartSelectionModeViewModel.ArgumentAndSeries:
                    return pointAxisPoint == null || seriesAxisPoint == null ? null : new AxisPointTuple(new AxisPoint[] { pointAxisPoint, seriesAxisPoint });
                default:
                    return null;
            }
        }
        /// <summary>
        /// Identifies this view model as a chart item.
        /// </summary>
        public override DashboardItemType ItemType { get { return DashboardItemType.Chart; } }
        public virtual CrosshairOptions CrosshairOptions { get; set; }
        public virtual AxisLabelResolveOverlappingOptions AxisXLabelResolveOverlappingOptions { get; set; }
        /// <summary>
        /// The public collection properties expose the bound observable collections directly, so
        /// bindings see every change OnDataLoaded makes.
        /// </summary>
        public IEnumerable<PaneViewModelXpf> Panes { get { return panesList; } }
        public IEnumerable<AxisYViewModelXpf> AxesY { get { return axesYList; } }
        public IEnumerable<ChartSeriesItem> Series { get { return seriesList; } }
        public IEnumerable<LegendItem> LegendItems { get { return legendItems; } }
        public virtual PaneViewModelXpf DefaultPane { get; set; }
        public ChartDashboardItemViewModel ChartViewModel { get { return ViewModel; } }
        public virtual ChartLegendViewModelXpf LegendViewModel { get; set; }
        /// <summary>
        /// Rotated charts lay their panes out side by side, while unrotated charts stack them
        /// vertically.
        /// </summary>
        public Orientation PaneLayoutDirection { get { return ChartViewModel.Rotated ? Orientation.Horizontal : Orientation.Vertical; } }
        /// <summary>
        /// Navigation is on when zooming is allowed or when the visible points are limited. In the
        /// second case OnDataLoaded also sets AxisXVisualRangeMaxValue to cut the initial range
        /// short.
        /// </summary>
        public bool EnableAxisXNavigation { get { return ChartViewModel.AxisX.EnableZooming || ChartViewModel.AxisX.LimitVisiblePoints; } }
        /// <summary>
        /// When the axis is not logarithmic this falls back to 10, so the binding always receives a
        /// base.
        /// </summary>
        public int? AxisXLogarithmicBase { get { return ChartViewModel.AxisX.Logarithmic ? ChartViewModel.AxisX.LogarithmicBase : 10; } }
        /// <summary>
        /// A visible axis yields null instead of true, which leaves the nullable chart property at
        /// its automatic value. Only a hidden axis yields an explicit false.
        /// </summary>
        public bool? AxisXVisible { get { return ChartViewModel.AxisX.Visible ? (bool?)null : false; } }
        /// <summary>
        /// A missing title gives false and hides the title. A present title gives null, which
        /// leaves the chart's own setting in force.
        /// </summary>
        public bool? AxisXTitleVisible { get { return ChartViewModel.AxisX.Title == null ? false : (bool?)null; } }
        public virtual string AxisXTitle { get; set; }
        public ChartDashboardItemViewModel ViewModel { get { return (ChartDashboardItemViewModel)base.ItemViewModel; } }
        public virtual object AxisXVisualRangeMaxValue { get; set; }
        public virtual DateTimeScaleOptionsBase DateTimeScaleOptions { get; set; }
        public virtual ContinuousNumericScaleOptions NumericScaleOptions { get; set; }
        public virtual QualitativeScaleOptions QualitativeScaleOptions { get; set; }
        public virtual bool ArgumentQualitativeScale { get; set; }
        /// <summary>
        /// Crosshair labels are always shown for the nearest series. CreateCrosshairOptions copies
        /// this value.
        /// </summary>
        public virtual CrosshairLabelMode CrosshairLabelMode { get { return CrosshairLabelMode.ShowForNearestSeries; } }
        public virtual AxisFormatterBase AxisXFormatter { get; set; }
        public IEnumerable<VisibilityInPaneItem> PanesVisibility { get { return panesVisibility; } }
        /// <summary>
        /// Interactivity uses the dimension names that the constructor chose.
        /// </summary>
        protected override string[] TargetAxis { get { return targetAxis; } }
        protected ChartArgumentType ArgumentType { get { return dataController.ArgumentType; } }
        protected MultiDimensionalData MdData { get { return mdData; } }
        protected override bool IsVisualInteractivitySupported { get { return true; } }
        /// <summary>
        /// Built on first use from the current argument type. It reads dataController through
        /// ArgumentType, so it needs a completed load that had data.
        /// </summary>
        protected internal FormatterBase Formatter {
            get {
                if(formatter == null)
                    formatter = FormatterBase.CreateFormatter(CreateValueFormatViewModel(ArgumentType));
                return formatter;
            }
        }
        /// <summary>
        /// True only when a summary argument member exists and the argument type is not
        /// qualitative. When it is true, ConfigureDataFilters adds a filter on the argument column.
        /// </summary>
        bool IgnoreEmptyArgument {
            get { return string.IsNullOrEmpty(ChartViewModel.Argument.SummaryArgumentMember) ? false : ChartViewModel.Argument.Type != ChartArgumentType.Qualitative; }
        }
        /// <summary>
        /// Falls back to the name "Argument" when there is no summary argument member. The same
        /// name serves as the series argument member, as a filter column, and as the property read
        /// when the visual range is cut or when unique values are looked up.
        /// </summary>
        string ArgumentDataMember {
            get { return ChartViewModel.Argument.SummaryArgumentMember ?? "Argument"; }
        }
        /// <summary>
        /// These return the live lists themselves, not copies.
        /// </summary>
        public List<AxisPointTuple> SelectedItems { get { return selection; } }
        public List<AxisPointTuple> HighlightedItems { get { return highlight; } }
        /// <summary>
        /// Targets the argument dimension by default. It switches to series, or to both, only when
        /// the item is a chart whose interactivity options ask for that, so a null or non-chart
        /// item keeps the argument default. Every command is built through a virtual factory, so a
        /// derived class's overrides are already used at construction.
        /// </summary>
        public ChartItemViewModelXpf(object parent, string itemName, DashboardItem dashboardItem)
            : base(parent, itemName) {
            LegendViewModel = ViewModelSource.Create<ChartLegendViewModelXpf>();
            targetAxis = new[] { "Argument" };

            ChartDashboardItem chart = dashboardItem as ChartDashboardItem;
            if(chart != null)
                switch(chart.InteractivityOptions.TargetDimensions) {
                    case TargetDimensions.Series:
                        targetAxis = new[] { "Series" };
                        break;
                    case TargetDimensions.ArgumentAndSeries:
                        targetAxis = new[] { "Argument", "Series" };
                        break;
                }
            CustomDrawSeriesPointCommand = CreateCustomDrawSeriesPointCommand();
            CustomDrawSeriesCommand = CreateCustomDrawSeriesCommand();
            CustomDrawCrosshairCommand = CreateCustomDrawCrosshairCommand();
            MouseUpCommand = CreateMouseUpCommand();
            MouseDoubleClickCommand = CreateMouseDoubleClickCommand();
            MouseMoveCommand = CreateMouseMoveCommand();
            MouseLeaveCommand = CreateMouseLeaveCommand();
            MouseDownCommand = CreateMouseDownCommand();
            DiagramZoomCommand = CreateDiagramZoomCommand();
        }
        /// <summary>
        /// Supplies the layout item type used for a chart.
        /// </summary>
        public override DashboardLayoutItem CreateLayoutItem() {
            return new ChartDashboardLayoutItem();
        }
        /// <summary>
        /// For each crosshair element, slices the data by the series axis point and then by the
        /// argument axis point, and collects the display text of every template data member. If all
        /// the texts are empty, the element is hidden. Otherwise the header is written only when
        /// the argument text differs from the one last written. For example, three series at
        /// argument A set header A only on the first element.
        /// </summary>
        public void OnCustomDrawCrosshair(CustomDrawCrosshairEventArgs e) {
            string argumentLabel = string.Empty;
            foreach(var group in e.CrosshairElementGroups) {
                foreach(var element in group.CrosshairElements) {
                    AxisPoint rawArgument = (AxisPoint)element.SeriesPoint.Tag;
                    Series selectedSeries = ((CrosshairElementBase)element).Series;
                    ChartSeriesItem seriesItem = (ChartSeriesItem)selectedSeries.Tag;
                    MultiDimensionalData slice = mdData
                        .GetSlice(seriesItem.Holder.Point).GetSlice(rawArgument);
                    ChartSeriesTemplateViewModel viewModel = seriesItem.Holder.ViewModel;
                    // Holds one display text per data member, at the same index as its member.
                    string[] displayTexts = new string[viewModel.DataMembers.Length];
                    for(int i = 0; i < viewModel.DataMembers.Length; i++) {
                        MeasureDescriptor measureDescriptor = mdData.GetMeasureDescriptorByID(viewModel.DataMembers[i]);
                        MeasureValue measureValue = slice.GetValue(measureDescriptor);
                        displayTexts[i] = measureValue.DisplayText;
                    }

                    // Hides the element only when every text is null or empty, so a single
                    // non-empty measure keeps it shown.
                    if(displayTexts.Any(text => !string.IsNullOrEmpty(text))) {
                        // Joins the argument's text with ", " when the argument is made of several
                        // parts.
                        string currentArgumentLabel = dataController.GetSeriesPointArgumentText(rawArgument, ", ");
                        if(argumentLabel != currentArgumentLabel) {
                            element.LabelElement.HeaderText = argumentLabel = currentArgumentLabel;
                        }
                        element.LabelElement.Text = GetCrosshairLabelElementText(selectedSeries, rawArgument, displayTexts);
                        // The marker matches the color the point is drawn with, either the series
                        // color or the argument color as worked out by GetPointColor.
                        Color pointColor = GetPointColor(selectedSeries, element.SeriesPoint);
                        SolidColorBrush markerBrush = new SolidColorBrush(pointColor);
                        // A frozen brush is immutable and cheaper for WPF to render. Because of
                        // this, a brush is created for each element instead of being changed
                        // later.
                        markerBrush.Freeze();
                        element.LabelElement.MarkerBrush = markerBrush;
                    }
                    else {
                        ((CrosshairElementBase)element).Visible = false;
                    }
                }
            }
        }
        /// <summary>
        /// Unless interactivity is suppressed after a double click, an event that passes
        /// CheckMouseButtonEventArgs is hit-tested in the current selection mode. A non-null tuple
        /// is then passed to ProcessMouseClick as a one-item list. The mouse up event is raised in
        /// every case, with data point info computed only when the callback is invoked.
        /// </summary>
        public void OnChartMouseUp(ItemEventArgsBase<MouseButtonEventArgs> args) {
            ChartControl chartControl = args.Sender as ChartControl;
            if(!suppressInteractivity) {
                if(CheckMouseButtonEventArgs(args.OriginalEvent)) {
                    Point position = args.OriginalEvent.GetPosition(chartControl);
                    AxisPointTuple tuple = GetAxisPointTuple(chartControl, ChartViewModel.SelectionMode, position);
                    if(tuple != null)
                        ProcessMouseClick(new List<AxisPointTuple> { tuple });
                }
            }
            RaiseMouseUp(() => GetDataPointInfo(chartControl, args.OriginalEvent));
        }
        /// <summary>
        /// When a double click hits an element, it runs ProcessMouseDoubleClick and sets
        /// suppressInteractivity. From then on, mouse ups skip click selection until the next data
        /// load. A double click on empty space changes nothing, but the event is still raised.
        /// </summary>
        public void OnChartMouseDoubleClick(ItemEventArgsBase<MouseButtonEventArgs> args) {
            ChartControl chartControl = args.Sender as ChartControl;
            if(CheckMouseButtonEventArgs(args.OriginalEvent)) {
                Point position = args.OriginalEvent.GetPosition(chartControl);
                AxisPointTuple tuple = GetAxisPointTuple(chartControl, ChartViewModel.SelectionMode, position);
                if(tuple != null) {
                    ProcessMouseDoubleClick(args.OriginalEvent, tuple);
                    suppressInteractivity = true;
                }
            }
            RaiseMouseDoubleClick(() => GetDataPointInfo(chartControl, args.OriginalEvent));
        }
        /// <summary>
        /// Highlight holds at most one tuple: the list is cleared and then the tuple under the
        /// cursor is added, if there is one. A redraw is requested on every move, even when the
        /// hovered element stays the same.
        /// </summary>
        public void OnChartMouseMove(ItemEventArgsBase<MouseEventArgs> args) {
            highlight.Clear();
            ChartControl chartControl = args.Sender as ChartControl;
            AxisPointTuple tuple = GetAxisPointTuple(chartControl, ChartViewModel.SelectionMode, args.OriginalEvent.GetPosition(chartControl));
            if(tuple != null)
                highlight.Add(tuple);
            InvalidateRendering();
            RaiseMouseMove(() => GetDataPointInfo(chartControl, args.OriginalEvent));
        }
        /// <summary>
        /// Leaving the chart drops any hover highlight and redraws, so no element stays lightened.
        /// </summary>
        public void OnChartMouseLeave(ItemEventArgsBase<MouseEventArgs> args) {
            highlight.Clear();
            InvalidateRendering();
        }
        /// <summary>
        /// Only raises the event; selection happens on mouse up.
        /// </summary>
        public void OnChartMouseDown(ItemEventArgsBase<MouseEventArgs> args) {
            RaiseMouseDown(() => GetDataPointInfo((ChartControl)args.Sender, args.OriginalEvent));
        }
        /// <summary>
        /// Hit-tests twice, once in Argument mode and once in Series mode, so the result names each
        /// dimension that was hit whatever the current selection mode is. It returns null unless
        /// the hit series has a cached configurator. In that case the measures are the template's
        /// data members with duplicates removed. For example, members [A, B, A] give [A, B].
        /// </summary>
        public virtual DataPointInfo GetDataPointInfo(ChartControl chartControl, MouseEventArgs args) {
            DataPointInfo res = new DataPointInfo();
            Point point = args.GetPosition(chartControl);
            AxisPointTuple argumentTuple = GetAxisPointTuple(chartControl, ChartSelectionModeViewModel.Argument, point);
            if(argumentTuple != null) {
                AxisPoint argument = argumentTuple.GetAxisPoint("Argument");
                if(argument != null) {
                    res.DimensionValues.Add("Argument", GetDataPointPath(argument));
                }
            }
            AxisPointTuple seriesTuple = GetAxisPointTuple(chartControl, ChartSelectionModeViewModel.Series, point);
            if(seriesTuple != null) {
                AxisPoint series = seriesTuple.GetAxisPoint("Series");
                if(series != null) {
                    res.DimensionValues.Add("Series", GetDataPointPath(series));
                }
            }
            // A third hit test finds the series whose template supplies the measures.
            ChartHitInfo chartHitInfo = chartControl.CalcHitInfo(point);
            ChartSeriesConfigurator configurator;
            if(chartHitInfo.Series != null && configuratorCache.TryGetValue(((ChartSeriesItem)chartHitInfo.Series.Tag).Holder, out configurator)) {
                ChartSeriesTemplateViewModel viewModel = configurator.ViewModel;
                res.Measures.AddRange(viewModel.DataMembers.Distinct());
                return res;
            }
            return null;
        }
        /// <summary>
        /// With zooming disabled, puts both axes back to the ranges they had before the zoom and
        /// marks the event handled, which undoes the zoom. With zooming enabled the event passes
        /// through untouched.
        /// </summary>
        public void OnDiagramZoom(ItemEventArgsBase<XYDiagram2DZoomEventArgs> args) {
            if(!ChartViewModel.AxisX.EnableZooming) {
                XYDiagram2D diagram = (XYDiagram2D)args.Sender;
                XYDiagram2DZoomEventArgs eventArgs = args.OriginalEvent;
                diagram.AxisX.ActualVisualRange.SetMinMaxValues(eventArgs.OldXRange.MinValue, eventArgs.OldXRange.MaxValue);
                diagram.AxisY.ActualVisualRange.SetMinMaxValues(eventArgs.OldYRange.MinValue, eventArgs.OldYRange.MaxValue);
                eventArgs.Handled = true;
            }
        }
        public ICommand CustomDrawSeriesPointCommand { get; set; }
        public ICommand CustomDrawSeriesCommand { get; set; }
        public ICommand CustomDrawCrosshairCommand { get; set; }
        public ICommand MouseUpCommand { get; set; }
        public ICommand MouseDoubleClickCommand { get; set; }
        public ICommand MouseMoveCommand { get; set; }
        public ICommand MouseLeaveCommand { get; set; }
        public ICommand MouseDownCommand { get; set; }
        public ICommand DiagramZoomCommand { get; set; }
        #region command creation
        /// <summary>
        /// Each factory wraps its matching handler in a delegate command typed for that event's
        /// arguments. A derived class can override a factory to change what a command does.
        /// </summary>
        protected virtual ICommand CreateCustomDrawSeriesPointCommand() {
            return new DelegateCommand<CustomDrawSeriesPointEventArgs>(args => {
                OnCustomDrawSeriesPoint(args);
            });
        }
        protected virtual ICommand CreateCustomDrawSeriesCommand() {
            return new DelegateCommand<CustomDrawSeriesEventArgs>(args => {
                OnCustomDrawSeries(args);
            });
        }
        protected virtual ICommand CreateCustomDrawCrosshairCommand() {
            return new DelegateCommand<CustomDrawCrosshairEventArgs>(args => {
                OnCustomDrawCrosshair(args);
            });
        }
        protected virtual ICommand CreateMouseUpCommand() {
            return new DelegateCommand<ItemEventArgsBase<MouseButtonEventArgs>>(args => {
                OnChartMouseUp(args);
            });
        }
        protected virtual ICommand CreateMouseDoubleClickCommand() {
            return new DelegateCommand<ItemEventArgsBase<MouseButtonEventArgs>>(args => {
                OnChartMouseDoubleClick(args);
            });
        }
        protected virtual ICommand CreateMouseMoveCommand() {
            return new DelegateCommand<ItemEventArgsBase<MouseEventArgs>>(args => {
                OnChartMouseMove(args);
            });
        }
        protected virtual ICommand CreateMouseLeaveCommand() {
            return new DelegateCommand<ItemEventArgsBase<MouseEventArgs>>(args => {
                OnChartMouseLeave(args);
            });
        }
        protected virtual ICommand CreateMouseDownCommand() {
            return new DelegateCommand<ItemEventArgsBase<MouseEventArgs>>(args => {
                OnChartMouseDown(args);
            });
        }
        protected virtual ICommand CreateDiagramZoomCommand() {
            return new DelegateCommand<ItemEventArgsBase<XYDiagram2DZoomEventArgs>>(args => {
                OnDiagramZoom(args);
            });
        }
        #endregion
        /// <summary>
        /// Series with no tag are skipped completely, including selection drawing. If the series'
        /// configurator is cached and the label content type is not None, two sets of label strings
        /// are filled from the argument, series name, values and percent. They are then formatted
        /// with the pattern from ConstructPattern, whose placeholders are 0 argument, 1 series, 2
        /// value and 3 percent. Selection and highlight drawing runs for every tagged series,
        /// whether or not it has labels.
        /// </summary>
        public virtual void OnCustomDrawSeriesPoint(CustomDrawSeriesPointEventArgs args) {
            if(args.Series.Tag == null)
                return;
            ChartSeriesConfigurator configurator;
            if(configuratorCache.TryGetValue(((ChartSeriesItem)args.Series.Tag).Holder, out configurator)) {
                ChartSeriesTemplateViewModel viewModel = configurator.ViewModel;
                if(viewModel.PointLabel.ContentType != PointLabelContentTypeEx.None) {
                    ChartPointLabelStrings firstLabel = new ChartPointLabelStrings();
                    ChartPointLabelStrings secondLabel = new ChartPointLabelStrings();
                    // Narrows the data first to this series' axis point and then to this point's
                    // argument, which leaves the cell whose measures feed the label.
                    MultiDimensionalData slice = mdData
                        .GetSlice(((ChartSeriesItem)args.Series.Tag).Holder.Point).GetSlice((AxisPoint)args.SeriesPoint.Tag);
                    // Raw values and display texts line up by index with the template's data
                    // members, and the configurator reads them by that position.
                    object[] rawValues = new object[viewModel.DataMembers.Length];
                    string[] displayTexts = new string[viewModel.DataMembers.Length];
                    for(int i = 0; i < viewModel.DataMembers.Length; i++) {
                        MeasureDescriptor measureDescriptor = mdData.GetMeasureDescriptorByID(viewModel.DataMembers[i]);
                        MeasureValue measureValue = slice.GetValue(measureDescriptor);
                        rawValues[i] = measureValue.Value;
                        displayTexts[i] = measureValue.DisplayText;
                    }
                    SetArgumentString(args.SeriesPoint, firstLabel, secondLabel);
                    configurator.SetSeriesName(rawValues, args.Series.Name, firstLabel, secondLabel);
                    configurator.SetValueString(rawValues, displayTexts, firstLabel, secondLabel);
                    SetPercentString(args.PercentValue, firstLabel, secondLabel);
                    PointLabelContentTypeEx type = viewModel.PointLabel.ContentType;
                    string pattern = ChartLabelsConfigurator.ConstructPattern(type, configurator);
                    // An empty pattern leaves the labels the chart would draw by default.
                    if(!string.IsNullOrEmpty(pattern)) {
                        args.LabelsTexts[0] = string.Format(pattern, firstLabel.Argument, firstLabel.Series, firstLabel.Value, firstLabel.Percent);
                        // The second text is written only when the point has more than one label.
                        if(args.LabelsTexts.Length > 1)
                            args.LabelsTexts[1] = string.Format(pattern, secondLabel.Argument, secondLabel.Series, secondLabel.Value, secondLabel.Percent);
                    }
                }
            }
            OnInteractivityRendering(args);
        }
        /// <summary>
        /// Whole-series drawing reacts only in Series mode. In the argument modes, selection is
        /// shown point by point through OnCustomDrawSeriesPoint.
        /// </summary>
        public virtual void OnCustomDrawSeries(CustomDrawSeriesEventArgs args) {
            if(ChartViewModel.SelectionMode == ChartSelectionModeViewModel.Series)
                OnInteractivityRendering(args);
        }
        /// <summary>
        /// Passing null when interactivity or highlighting is off makes the check return false. The
        /// selected flag is set on the element itself, while highlighting only lightens the color
        /// of a point that is not also selected, so selected points keep their own look.
        /// </summary>
        protected void OnInteractivityRendering(CustomDrawSeriesPointEventArgs args) {
            bool isSelected = CheckSeriesPointValues(args, IsInteractivityEnabled ? selection : null);
            bool isHighlighted = CheckSeriesPointValues(args, IsHighlightEnabled ? highlight : null);
            ((IInteractiveElement)args).IsSelected = isSelected;
            if(isHighlighted && !isSelected) {
                args.DrawOptions.Color = ChangeColorBrightness(args.DrawOptions.Color);
            }
        }
        /// <summary>
        /// Does the same as the point overload but for a whole series, where only Series mode can
        /// match.
        /// </summary>
        protected void OnInteractivityRendering(CustomDrawSeriesEventArgs args) {
            bool isSelected = CheckSeriesValues(args, IsInteractivityEnabled ? selection : null);
            bool isHighlighted = CheckSeriesValues(args, IsHighlightEnabled ? highlight : null);
            ((IInteractiveElement)args).IsSelected = isSelected;
            if(isHighlighted && !isSelected) {
                args.DrawOptions.Color = ChangeColorBrightness(args.DrawOptions.Color);
            }
        }
        /// <summary>
        /// Moves each color channel 70% of the way toward 255 and keeps alpha. For example, R=100
        /// becomes 100 + 155 * 0.7 = 208.5, and Convert.ToByte rounds that half to the even value
        /// 208. A channel can never go above 255, and white stays white.
        /// </summary>
        protected Color ChangeColorBrightness(Color color) {
            const double factor = 0.7;
            byte alpha = color.A;
            byte red = Convert.ToByte(color.R + (255 - color.R) * factor);
            byte green = Convert.ToByte(color.G + (255 - color.G) * factor);
            byte blue = Convert.ToByte(color.B + (255 - color.B) * factor);
            return Color.FromArgb(alpha, red, green, blue);
        }
        /// <summary>
        /// Returns true if any tuple matches under the current mode. Argument mode compares the
        /// point's argument axis point with the tuple's Argument point, Series mode compares the
        /// series axis point with the tuple's Series point, and ArgumentAndSeries needs both to
        /// match. A null or empty list gives false. Every series reached here must carry a
        /// ChartSeriesItem tag, because the tag is cast without a check.
        /// </summary>
        protected bool CheckSeriesPointValues(CustomDrawSeriesPointEventArgs e, List<AxisPointTuple> tuples) {
            if(tuples == null)
                return false;
            foreach(var tuple in tuples) {
                AxisPoint seriesAxisPoint = e.Series == null ? null : ((ChartSeriesItem)e.Series.Tag).Holder.Point;
                AxisPoint pointAxisPoint = e.SeriesPoint == null ? null : (AxisPoint)e.SeriesPoint.Tag;
                bool isArgument = pointAxisPoint != null && object.Equals(pointAxisPoint, tuple.GetAxisPoint("Argument"));
                bool isSeries = seriesAxisPoint != null && object.Equals(seriesAxisPoint, tuple.GetAxisPoint("Series"));
                if(ViewModel.SelectionMode == ChartSelectionModeViewModel.Argument & isArgument)
                    return true;
                if(ViewModel.SelectionMode == ChartSelectionModeViewModel.Series & isSeries)
                    return true;
                if(ViewModel.SelectionMode == ChartSelectionModeViewModel.ArgumentAndSeries & isArgument & isSeries)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// A whole series has no argument, so only a Series-mode match on the tuple's Series point
        /// can return true.
        /// </summary>
        bool CheckSeriesValues(CustomDrawSeriesEventArgs e, List<AxisPointTuple> tuples) {
            if(tuples == null)
                return false;
            foreach(var tuple in tuples) {
                AxisPoint seriesAxisPoint = e.Series == null ? null : ((ChartSeriesItem)e.Series.Tag).Holder.Point;
                bool isSeries = seriesAxisPoint != null && object.Equals(seriesAxisPoint, tuple.GetAxisPoint("Series"));
                if(ViewModel.SelectionMode == ChartSelectionModeViewModel.Series & isSeries)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Writes the holder's series name directly followed by the configurator's value string.
        /// Unlike the other lookups this uses GetConfigurator rather than TryGetValue, so the
        /// holder is expected to be in the cache.
        /// </summary>
        protected virtual string GetCrosshairLabelElementText(Series series, AxisPoint argumentAxisPoint, string[] displayTexts) {
            return ((ChartSeriesItem)series.Tag).Holder.SeriesName + configuratorCache.GetConfigurator(((ChartSeriesItem)series.Tag).Holder).GetCrosshairValueString(displayTexts);
        }
        /// <summary>
        /// DateTime arguments use the date-time format and Discrete arguments a default format.
        /// Every other argument type, which includes the numeric kinds, falls through to the
        /// numeric format.
        /// </summary>
        protected ValueFormatViewModel CreateValueFormatViewModel(ChartArgumentType argumentType) {
            switch(argumentType) {
                case ChartArgumentType.DateTime:
                    return new ValueFormatViewModel(GetDateTimeFormatViewModel());
                case ChartArgumentType.Discrete:
                    return new ValueFormatViewModel();
            }
            return new ValueFormatViewModel(GetNumericFormatViewModel());
        }
        /// <summary>
        /// The axis format's date-time format wins, and the argument's label format is used only
        /// when the axis format has none.
        /// </summary>
        DateTimeFormatViewModel GetDateTimeFormatViewModel() {
            return ChartViewModel.AxisX.Format.DateTimeFormat ?? ChartViewModel.Argument.AxisXLabelFormat.DateTimeFormat;
        }
        /// <summary>
        /// Adjusts the numeric format's unit using the first and last argument values, so that the
        /// chosen unit fits the range of the data.
        /// </summary>
        protected NumericFormatViewModel GetNumericFormatViewModel() {
            return NumericFormatViewModelGenerator.UpdateUnit(ChartViewModel.AxisX.Format.NumericFormat, dataController.FirstArgumentValue, dataController.LastArgumentValue);
        }
        /// <summary>
        /// OnDataLoaded casts the result to AxesChartViewerDataController, so an override must
        /// return that type or the load throws an InvalidCastException.
        /// </summary>
        protected virtual ChartViewerDataControllerBase CreateDataController(MultiDimensionalData mdData, DevExpress.DashboardCommon.Viewer.ChartSeriesConfiguratorCache configuratorCache, Dictionary<string, IList> drillDownState, bool isDesignMode) {
            return ChartViewerDataControllerFactory.CreateInstance(ChartViewModel, mdData, configuratorCache, drillDownState, isDesignMode);
        }
        /// <summary>
        /// Loads the item's data for the given state through the data service.
        /// </summary>
        protected override DashboardItemDataInfo LoadDataCore(XpfItemState state) {
            return XpfDataService.GetDashboardItemData(state);
        }
        /// <summary>
        /// Clears every collection, the configurator cache and the formatter first, so nothing from
        /// the previous load is left. Without data the panes and series stay empty. If the
        /// controller is empty, the return leaves the whole method, which also skips the crosshair
        /// options, the overlap options and the suppression reset at the end. Otherwise every pane
        /// gets its axes and series, and then the X axis, legend and pane visibility are set up.
        /// </summary>
        protected override void OnDataLoaded(DashboardItemDataInfo result) {
            configuratorCache.Clear();
            panesList.Clear();
            seriesList.Clear();
            legendItems.Clear();
            axesYList.Clear();
            panesVisibility.Clear();
            formatter = null;
            mdData = result.MDData;
            if(mdData != null) {
                dataController = (AxesChartViewerDataController)CreateDataController(mdData, configuratorCache, GetDrillDownState(), false);
                if(dataController.IsEmpty)
                    return;
                // Series axis points are fetched once and reused for every template in every pane.
                IEnumerable<AxisPoint> seriesAxisPoints = dataController.GetSeriesAxisPoints(ChartViewModel.SummarySeriesMember);
                // Y-axis spacing is 50 when rotated and 30 otherwise, which is the reverse of the
                // X-axis choice in CreateScaleOptions.
                int gridSpacing = ChartViewModel.Rotated ? HorizontalGridSpacing : VerticalGridSpacing;
                foreach(ChartPaneViewModel chartPaneViewModel in ChartViewModel.Panes) {
                    // A pane with no name falls back to "Pane".
                    string name = !string.IsNullOrEmpty(chartPaneViewModel.Name) ? chartPaneViewModel.Name : "Pane";
                    PaneViewModelXpf pane = new PaneViewModelXpf {
                        Name = name,
                        Alignment = ChartViewModel.Rotated ? ScrollBarAlignment.Far : ScrollBarAlignment.Near
                    };
                    panesList.Add(pane);
                    AxisYViewModelXpf yAxis = new AxisYViewModelXpf();
                    yAxis.ViewModel = chartPaneViewModel.PrimaryAxisY;
                    // A non-logarithmic Y axis still receives base 2, so the bound property always
                    // has a value. The X axis uses 10 for the same purpose.
                    yAxis.LogarithmicBase = chartPaneViewModel.PrimaryAxisY.Logarithmic ? chartPaneViewModel.PrimaryAxisY.LogarithmicBase : 2;
                    yAxis.Alignment = AxisAlignment.Near;
                    yAxis.TitleVisible = chartPaneViewModel.PrimaryAxisY.Title != null;
                    yAxis.Title = chartPaneViewModel.PrimaryAxisY.Title;
                    yAxis.GridSpacing = gridSpacing;
                    axesYList.Add(yAxis);
                    // Stays null when the pane has no secondary axis. A series marked for the
                    // secondary axis would then get a null axis.
                    AxisYViewModelXpf secondYAxis = null;
                    if(chartPaneViewModel.SecondaryAxisY != null) {
                        secondYAxis = new AxisYViewModelXpf();
                        secondYAxis.ViewModel = chartPaneViewModel.SecondaryAxisY;
                        secondYAxis.LogarithmicBase = chartPaneViewModel.SecondaryAxisY.Logarithmic ? chartPaneViewModel.SecondaryAxisY.LogarithmicBase : 2;
                        secondYAxis.Alignment = AxisAlignment.Far;
                        secondYAxis.TitleVisible = chartPaneViewModel.SecondaryAxisY.Title != null;
                        secondYAxis.Title = chartPaneViewModel.SecondaryAxisY.Title;
                        secondYAxis.GridSpacing = gridSpacing;
                        axesYList.Add(secondYAxis);
                    }
                    // Runs once per pane, but its result depends only on chart-wide settings, so
                    // every call builds equal options and the last one is kept.
                    CreateScaleOptions();
                    // These flags start true and are ANDed across the series on each axis, with
                    // full-stacked types counted as percent. For example, a Bar series with only
                    // percent values plus a FullStackedLine leaves the flag true, and adding a
                    // plain Line makes it false. An axis with no series keeps both flags true.
                    bool onlyPercentFirstAxis = true;
                    bool onlyScientificFirstAxis = true;
                    bool onlyPercentSecondAxis = true;
                    bool onlyScientificSecondAxis = true;
                    foreach(ChartSeriesTemplateViewModel seriesViewModel in chartPaneViewModel.SeriesTemplates) {
                        // A configurator is built for each template and shared by every series
                        // item made from that template below.
                        ChartSeriesConfigurator configurator = ChartSeriesConfigurator.CreateInstance(
                            seriesViewModel,
                            ArgumentDataMember,
                            IgnoreEmptyArgument);
                        if(!seriesViewModel.PlotOnSecondaryAxis) {
                            onlyPercentFirstAxis &= seriesViewModel.OnlyPercentValues 
                                || seriesViewModel.SeriesType == ChartSeriesViewModelType.FullStackedArea
                                || seriesViewModel.SeriesType == ChartSeriesViewModelType.FullStackedBar
                                || seriesViewModel.SeriesType == ChartSeriesViewModelType.FullStackedLine
                                || seriesViewModel.SeriesType == ChartSeriesViewModelType.FullStackedSplineArea;
                            onlyScientificFirstAxis &= seriesViewModel.OnlyScientificValues;
                        }
                        else {
                            onlyPercentSecondAxis &= seriesViewModel.OnlyPercentValues
                                || seriesViewModel.SeriesType == ChartSeriesViewModelType.FullStackedArea
                                || seriesViewModel.SeriesType == ChartSeriesViewModelType.FullStackedBar
                                || seriesViewModel.SeriesType == ChartSeriesViewModelType.FullStackedLine
                                || seriesViewModel.SeriesType == ChartSeriesViewModelType.FullStackedSplineArea;
                            onlyScientificSecondAxis &= seriesViewModel.OnlyScientificValues;
                        }

                        // One series item is made for each template at each series axis point. For
                        // example, 2 templates and 3 series points give 6 items in this pane.
                        foreach(AxisPoint axisPoint in seriesAxisPoints) {
                            // Builds the series display name from the axis point, or from the
                            // template when there is no series member.
                            string seriesName = GetSeriesName(dataController, seriesViewModel, axisPoint, chartPaneViewModel.SpecifySeriesTitlesWithSeriesName);
                            ChartSeriesItem chartSeriesItem = new ChartSeriesItem(
                                    pane,
                                    seriesViewModel.PlotOnSecondaryAxis ? secondYAxis : yAxis,
                                    seriesViewModel.SeriesType) {
                                        ArgumentDataMember = ArgumentDataMember,
                                        ColorDataMember = ChartColorXPFPropertyDescriptor.ColorMember,
                                        Name = seriesName,
                                        MarkerVisible = seriesViewModel.ShowPointMarkers,
                                        ShowInLegend = seriesViewModel.SeriesType == ChartSeriesViewModelType.Pie ||
                                            seriesViewModel.SeriesType == ChartSeriesViewModelType.Donut ||
                                            seriesViewModel.SeriesType == ChartSeriesViewModelType.Funnel,
                                        LabelsVisibility = seriesViewModel.PointLabel != null && (seriesViewModel.PointLabel.ShowPointLabels || seriesViewModel.PointLabel.ContentType != PointLabelContentTypeEx.None)
                            };
                            chartSeriesItem.ValueDataMembers.AddRange(seriesViewModel.DataMembers);
                            ((ChartDependencyObjectCollection<DataFilter>)chartSeriesItem.DataFilters).AddRange(ConfigureDataFilters(seriesViewModel));
                            if(chartSeriesItem.LabelsVisibility) {
                                if(chartSeriesItem.SeriesType == ChartSeriesViewModelType.Bar) {
                                    // Inside labels are centered on the bar and all others go
                                    // outside. Whether zero values get a label is copied along
                                    // with this.
                                    chartSeriesItem.BarLabelPosition = seriesViewModel.PointLabel.Position == PointLabelPosition.Inside ? Bar2DLabelPosition.Center : Bar2DLabelPosition.Outside;
                                    chartSeriesItem.BarShowForZeroValues = seriesViewModel.PointLabel.ShowForZeroValues;
                                }
                                if(chartSeriesItem.SeriesType == ChartSeriesViewModelType.Bubble)
                                    chartSeriesItem.BubbleLabelPosition = seriesViewModel.PointLabel.Position == PointLabelPosition.Inside ? Bubble2DLabelPosition.Center : Bubble2DLabelPosition.Outside;
                                // The overlap mode and orientation are mapped only for items with
                                // visible labels.
                                chartSeriesItem.LabelsResolveOverlappingMode = ToResolveOverlappingMode(seriesViewModel.PointLabel.OverlappingMode);
                                chartSeriesItem.TextOrientation = ToTextOrientation(seriesViewModel.PointLabel.Orientation);
                            }
                            // The holder ties the item to its axis point and template and is the
                            // cache key used later. ValueDataMember takes the first data member,
                            // so a template needs at least one.
                            XPFSeriesHolder seriesHolder = new XPFSeriesHolder() {
                                Point = axisPoint,
                                AxisY = null,
                                ValueDataMember = chartSeriesItem.ValueDataMembers[0],
                                ViewModel = seriesViewModel,
                                SeriesName = chartSeriesItem.Name
                            };
                            chartSeriesItem.Holder = seriesHolder;
                            configuratorCache.Add(seriesHolder, configurator);
                            // The added color property supplies the column that ColorDataMember
                            // names on the series.
                            ChartMultiDimensionalDataSourceBase data = dataController.GetDataSourceXPF(seriesHolder, seriesViewModel);
                            data.Properties.Add(new ChartColorXPFPropertyDescriptor(data));
                            chartSeriesItem.SeriesData = data;
                            // Pie, Donut and Funnel color their points individually. Every other
                            // type gets one frozen brush from the first argument color, and the
                            // spline types and Bubble pass true as the second argument of
                            // FromColor.
                            bool pieSeries = chartSeriesItem.SeriesType == ChartSeriesViewModelType.Pie || chartSeriesItem.SeriesType == ChartSeriesViewModelType.Donut || chartSeriesItem.SeriesType == ChartSeriesViewModelType.Funnel;
                            if(!pieSeries) {
                                System.Drawing.Color firstArgumentColor = data.GetFirstArgumentColor();
                                bool firstArgumentColorIsTransparent = chartSeriesItem.SeriesType == ChartSeriesViewModelType.Spline ||
                                    chartSeriesItem.SeriesType == ChartSeriesViewModelType.SplineArea ||
                                    chartSeriesItem.SeriesType == ChartSeriesViewModelType.SplineFullStackedArea ||
                                    chartSeriesItem.SeriesType == ChartSeriesViewModelType.SplineStackedArea ||
                                    chartSeriesItem.SeriesType == ChartSeriesViewModelType.Bubble;
                                SolidColorBrush markerStroke = new SolidColorBrush(ColorHelper.FromColor(firstArgumentColor, firstArgumentColorIsTransparent));
                                markerStroke.Freeze();
                                chartSeriesItem.Color = markerStroke;
                            }
                            seriesList.Add(chartSeriesItem);
                        }
                    }
                    // Formatter precedence runs from an explicit numeric format, to percent, then
                    // scientific, then the default. A primary axis whose series all sit on the
                    // secondary axis keeps its flags true and therefore gets the percent
                    // formatter.
                    if(chartPaneViewModel.PrimaryAxisY.Format.NumericFormat != null) {
                        yAxis.Formatter = new CustomAxisFormatter(chartPaneViewModel.PrimaryAxisY.Format.NumericFormat);
                    }
                    else if(onlyPercentFirstAxis) {
                        yAxis.Formatter = new PercentAxisFormatter();
                    }
                    else if(onlyScientificFirstAxis) {
                        yAxis.Formatter = new ScientificAxisFormatter();
                    }
                    else {
                        yAxis.Formatter = new AxisFormatter();
                    }
                    // The secondary axis follows the same precedence, using its own format and
                    // flags.
                    if(secondYAxis != null) {
                        if(chartPaneViewModel.SecondaryAxisY.Format.NumericFormat != null) {
                            secondYAxis.Formatter = new CustomAxisFormatter(chartPaneViewModel.SecondaryAxisY.Format.NumericFormat);
                        }
                        else if(onlyPercentSecondAxis) {
                            secondYAxis.Formatter = new PercentAxisFormatter();
                        }
                        else if(onlyScientificSecondAxis) {
                            secondYAxis.Formatter = new ScientificAxisFormatter();
                        }
                        else {
                            secondYAxis.Formatter = new AxisFormatter();
                        }
                    }
                }
                // Null when the chart has no panes.
                DefaultPane = Panes.FirstOrDefault();
                // Only the first series decides the cut. For example, with VisiblePointsCount 10
                // and 25 points, the maximum is the argument of the point at index 9.
                if(ChartViewModel.AxisX.LimitVisiblePoints && seriesList.Count > 0) {
                    ChartMultiDimensionalDataSourceBase dataSource = seriesList[0].SeriesData;
                    if(dataSource.Count > ChartViewModel.AxisX.VisiblePointsCount) {
                        PropertyDescriptor dp = dataSource.Properties[ArgumentDataMember];
                        AxisXVisualRangeMaxValue = dp.GetValue(dataSource[ChartViewModel.AxisX.VisiblePointsCount - 1]);
                    }
                }
                AxisXTitle = ChartViewModel.AxisX.Title != null ? ChartViewModel.AxisX.Title : string.Empty;
                // Created after the formatter was reset, so it uses the new argument type. The
                // data controller is attached so the formatter can read it.
                AxisXFormatter = CreateAxisXFormatter();
                AxisXFormatter.DataController = dataController;
                SetLegendAlignment(ChartViewModel.Legend);
                // Every pane gets a hidden entry, and then one more entry marks a single pane
                // visible: the first pane when rotated, the last otherwise. For example, 3
                // unrotated panes give [P1 false, P2 false, P3 false, P3 true]. This step relies
                // on at least one pane existing.
                foreach(PaneViewModelXpf pane in Panes) {
                    panesVisibility.Add(new VisibilityInPaneItem { Pane = pane, Visible = false });
                }
                panesVisibility.Add(new VisibilityInPaneItem { Pane = panesList[ViewModel.Rotated ? 0 : panesList.Count - 1], Visible = true });
            }
            // These run after CreateScaleOptions has set ArgumentQualitativeScale, which the
            // overlap options read. Resetting suppression lets clicks select again on the new
            // data.
            CrosshairOptions = CreateCrosshairOptions();
            AxisXLabelResolveOverlappingOptions = CreateAxisXLabelResolveOverlappingOptions();
            suppressInteractivity = false;
        }
        /// <summary>
        /// X-axis spacing is 30 when rotated and 50 otherwise. The argument scale is qualitative
        /// for a discrete argument that is not ordered, and then auto grid is turned off. A
        /// continuous date-time argument gets continuous options, and any other case gets manual
        /// options with a measure unit taken from the presentation unit and no aggregation. Without
        /// an argument, automatic date-time options are used.
        /// </summary>
        void CreateScaleOptions() {
            int gridSpacing = ChartViewModel.Rotated ? VerticalGridSpacing : HorizontalGridSpacing;
            DateTimeScaleOptionsBase dateTimeScale = null;
            if(ChartViewModel.Argument != null) {
                ArgumentQualitativeScale = dataController.ArgumentType == ChartArgumentType.Discrete && !ChartViewModel.Argument.IsOrderedDiscrete;
                if(ChartViewModel.Argument.IsContinuousDateTimeScale) {
                    dateTimeScale = new ContinuousDateTimeScaleOptions {
                        AutoGrid = !ArgumentQualitativeScale
                    };
                }
                else {
                    dateTimeScale = new ManualDateTimeScaleOptions {
                        MeasureUnit = GetMeasureUnit(),
                        AggregateFunction = AggregateFunction.None,
                        AutoGrid = !ArgumentQualitativeScale
                    };
                }
            }
            else {
                dateTimeScale = new AutomaticDateTimeScaleOptions();
            }
            dateTimeScale.MinGridSpacingLength = gridSpacing;
            DateTimeScaleOptions = dateTimeScale;
            NumericScaleOptions = new ContinuousNumericScaleOptions { MinGridSpacingLength = gridSpacing };
            QualitativeScaleOptions = new QualitativeScaleOptions { MinGridSpacingLength = gridSpacing };
        }
        /// <summary>
        /// Maps label overlap modes. Anything other than the two listed modes becomes Default.
        /// </summary>
        ResolveOverlappingMode ToResolveOverlappingMode(PointLabelOverlappingMode overlappingMode) {
            switch(overlappingMode) {
                case PointLabelOverlappingMode.HideOverlapped:
                    return ResolveOverlappingMode.HideOverlapped;
                case PointLabelOverlappingMode.None:
                    return ResolveOverlappingMode.None;
                default:
                    return ResolveOverlappingMode.Default;
            }
        }
        /// <summary>
        /// RotateRight reads top to bottom and RotateLeft reads bottom to top. Every other
        /// orientation is horizontal.
        /// </summary>
        TextOrientation ToTextOrientation(PointLabelOrientation orientation) {
            switch(orientation) {
                case PointLabelOrientation.RotateRight:
                    return TextOrientation.TopToBottom;
                case PointLabelOrientation.RotateLeft:
                    return TextOrientation.BottomToTop;
                default:
                    return TextOrientation.Horizontal;
            }
        }
        /// <summary>
        /// Maps the argument's presentation unit to the scale's measure unit. Any unit not listed
        /// maps to Day.
        /// </summary>
        DateTimeMeasureUnit GetMeasureUnit() {
            switch(ChartViewModel.Argument.DateTimePresentationUnit) {
                case DateTimePresentationUnit.Year:
                    return DateTimeMeasureUnit.Year;
                case DateTimePresentationUnit.Quarter:
                    return DateTimeMeasureUnit.Quarter;
                case DateTimePresentationUnit.Month:
                    return DateTimeMeasureUnit.Month;
                case DateTimePresentationUnit.Hour:
                    return DateTimeMeasureUnit.Hour;
                case DateTimePresentationUnit.Minute:
                    return DateTimeMeasureUnit.Minute;
                case DateTimePresentationUnit.Second:
                    return DateTimeMeasureUnit.Second;
                default:
                    return DateTimeMeasureUnit.Day;
            }
        }
        /// <summary>
        /// Labels may stagger or rotate only on a qualitative argument scale.
        /// </summary>
        AxisLabelResolveOverlappingOptions CreateAxisXLabelResolveOverlappingOptions() {
            return new AxisLabelResolveOverlappingOptions {
                AllowStagger = ArgumentQualitativeScale,
                AllowRotate = ArgumentQualitativeScale
            };
        }
        /// <summary>
        /// The first filter drops rows whose argument equals a fixed marker string and is added
        /// only when IgnoreEmptyArgument is true. The second filter drops rows whose first data
        /// member is null and is added only when the template ignores empty points and names that
        /// member.
        /// </summary>
        IList<DataFilter> ConfigureDataFilters(ChartSeriesTemplateViewModel seriesViewModel) {
            List<DataFilter> filters = new List<DataFilter>();
            if(IgnoreEmptyArgument)
                filters.Add(new DataFilter() {
                    Condition = DataFilterCondition.NotEqual,
                    ColumnName = ArgumentDataMember,
                    DataType = typeof(string),
                    Value = "D86D8A6C-0D87-4CA4-9C15-3356A83699B5"
                });
            if(seriesViewModel.IgnoreEmptyPoints && !string.IsNullOrEmpty(seriesViewModel.DataMembers[0]))
                filters.Add(new DataFilter() {
                    Condition = DataFilterCondition.NotEqual,
                    ColumnName = seriesViewModel.DataMembers[0],
                    DataType = typeof(object),
                    Value = null
                });
            return filters;
        }
        /// <summary>
        /// Turns off the argument line, group headers and point highlighting, and uses the fixed
        /// label mode.
        /// </summary>
        protected virtual CrosshairOptions CreateCrosshairOptions() {
            return new CrosshairOptions {
                ShowArgumentLine = false,
                ShowGroupHeaders = false,
                HighlightPoints = false,
                CrosshairLabelMode = CrosshairLabelMode
            };
        }
        /// <summary>
        /// Replaces the selection contents in place and redraws, so that selected points are marked
        /// by the custom-draw handlers.
        /// </summary>
        protected override void SetSelection(List<AxisPointTuple> values) {
            selection.Clear();
            selection.AddRange(values);
            InvalidateRendering();
        }
        /// <summary>
        /// Without a registered invalidate service nothing is redrawn, and changes to selection or
        /// highlight appear only on the chart's next own redraw.
        /// </summary>
        void InvalidateRendering() {
            IChartInvalidateService srv = this.GetService<IChartInvalidateService>();
            if(srv != null)
                srv.Invalidate();
        }
        /// <summary>
        /// Formats X-axis labels through the lazily built argument formatter.
        /// </summary>
        protected virtual AxisFormatterBase CreateAxisXFormatter() {
            return new AxisXArgumentFormatter(Formatter);
        }
        /// <summary>
        /// Legend entries come from the data controller only when the legend is visible. Positions
        /// are applied even when it is hidden. Inside positions use Top or Bottom. Outside
        /// horizontal legends sit TopOutside or BottomOutside, while outside vertical legends sit
        /// LeftOutside or RightOutside. A position not listed leaves the previous placement.
        /// Visibility ends as null when shown and false when hidden.
        /// </summary>
        void SetLegendAlignment(ChartLegendViewModel legend) {
            if(legend.Visible) {
                IList<Tuple<string, System.Drawing.Color>> legendInfo = dataController.GetLegendInfo();
                foreach(var legendItem in legendInfo) {
                    SolidColorBrush legendItemColor = new SolidColorBrush(ColorHelper.FromColor(legendItem.Item2));
                    legendItemColor.Freeze();
                    legendItems.Add(new LegendItem { Text = legendItem.Item1, Color = legendItemColor });
                }
            }
            if(legend.IsInsideDiagram) {
                switch(legend.InsidePosition) {
                    case ChartLegendInsidePosition.TopLeftHorizontal:
                        LegendViewModel.HorizontalPosition = HorizontalPosition.Left;
                        LegendViewModel.VerticalPosition = VerticalPosition.Top;
                        LegendViewModel.Orientation = Orientation.Horizontal;
                        break;
                    case ChartLegendInsidePosition.TopCenterHorizontal:
                        LegendViewModel.HorizontalPosition = HorizontalPosition.Center;
                        LegendViewModel.VerticalPosition = VerticalPosition.Top;
                        LegendViewModel.Orientation = Orientation.Horizontal;
                        break;
                    case ChartLegendInsidePosition.TopRightHorizontal:
                        LegendViewModel.HorizontalPosition = HorizontalPosition.Right;
                        LegendViewModel.VerticalPosition = VerticalPosition.Top;
                        LegendViewModel.Orientation = Orientation.Horizontal;
                        break;
                    case ChartLegendInsidePosition.BottomLeftHorizontal:
                        LegendViewModel.HorizontalPosition = HorizontalPosition.Left;
                        LegendViewModel.VerticalPosition = VerticalPosition.Bottom;
                        LegendViewModel.Orientation = Orientation.Horizontal;
                        break;
                    case ChartLegendInsidePosition.BottomCenterHorizontal:
                        LegendViewModel.HorizontalPosition = HorizontalPosition.Center;
                        LegendViewModel.VerticalPosition = VerticalPosition.Bottom;
                        LegendViewModel.Orientation = Orientation.Horizontal;
                        break;
                    case ChartLegendInsidePosition.BottomRightHorizontal:
                        LegendViewModel.HorizontalPosition = HorizontalPosition.Right;
                        LegendViewModel.VerticalPosition = VerticalPosition.Bottom;
                        LegendViewModel.Orientation = Orientation.Horizontal;
                        break;
                    case ChartLegendInsidePosition.TopLeftVertical:
                        LegendViewModel.HorizontalPosition = HorizontalPosition.Left;
                        LegendViewModel.VerticalPosition = VerticalPosition.Top;
                        LegendViewModel.Orientation = Orientation.Vertical;
                        break;
                    case ChartLegendInsidePosition.TopCenterVertical:
                        LegendViewModel.HorizontalPosition = HorizontalPosition.Center;
                        LegendViewModel.VerticalPosition = VerticalPosition.Top;
                        LegendViewModel.Orientation = Orientation.Vertical;
                        break;
                    case ChartLegendInsidePosition.TopRightVertical:
                        LegendViewModel.HorizontalPosition = HorizontalPosition.Right;
                        LegendViewModel.VerticalPosition = VerticalPosition.Top;
                        LegendViewModel.Orientation = Orientation.Vertical;
                        break;
                    case ChartLegendInsidePosition.BottomLeftVertical:
                        LegendViewModel.HorizontalPosition = HorizontalPosition.Left;
                        LegendViewModel.VerticalPosition = VerticalPosition.Bottom;
                        LegendViewModel.Orientation = Orientation.Vertical;
                        break;
                    case ChartLegendInsidePosition.BottomCenterVertical:
                        LegendViewModel.HorizontalPosition = HorizontalPosition.Center;
                        LegendViewModel.VerticalPosition = VerticalPosition.Bottom;
                        LegendViewModel.Orientation = Orientation.Vertical;
                        break;
                    case ChartLegendInsidePosition.BottomRightVertical:
                        LegendViewModel.HorizontalPosition = HorizontalPosition.Right;
                        LegendViewModel.VerticalPosition = VerticalPosition.Bottom;
                        LegendViewModel.Orientation = Orientation.Vertical;
                        break;
                }
            }
            else {
                switch(legend.OutsidePosition) {
                    case ChartLegendOutsidePosition.TopLeftHorizontal:
                        LegendViewModel.HorizontalPosition = HorizontalPosition.Left;
                        LegendViewModel.VerticalPosition = VerticalPosition.TopOutside;
                        LegendViewModel.Orientation = Orientation.Horizontal;
                        break;
                    case ChartLegendOutsidePosition.TopCenterHorizontal:
                        LegendViewModel.HorizontalPosition = HorizontalPosition.Center;
                        LegendViewModel.VerticalPosition = VerticalPosition.TopOutside;
                        LegendViewModel.Orientation = Orientation.Horizontal;
                        break;
                    case ChartLegendOutsidePosition.TopRightHorizontal:
                        LegendViewModel.HorizontalPosition = HorizontalPosition.Right;
                        LegendViewModel.VerticalPosition = VerticalPosition.TopOutside;
                        LegendViewModel.Orientation = Orientation.Horizontal;
                        break;
                    case ChartLegendOutsidePosition.BottomLeftHorizontal:
                        LegendViewModel.HorizontalPosition = HorizontalPosition.Left;
                        LegendViewModel.VerticalPosition = VerticalPosition.BottomOutside;
                        LegendViewModel.Orientation = Orientation.Horizontal;
                        break;
                    case ChartLegendOutsidePosition.BottomCenterHorizontal:
                        LegendViewModel.HorizontalPosition = HorizontalPosition.Center;
                        LegendViewModel.VerticalPosition = VerticalPosition.BottomOutside;
                        LegendViewModel.Orientation = Orientation.Horizontal;
                        break;
                    case ChartLegendOutsidePosition.BottomRightHorizontal:
                        LegendViewModel.HorizontalPosition = HorizontalPosition.Right;
                        LegendViewModel.VerticalPosition = VerticalPosition.BottomOutside;
                        LegendViewModel.Orientation = Orientation.Horizontal;
                        break;
                    case ChartLegendOutsidePosition.TopLeftVertical:
                        LegendViewModel.HorizontalPosition = HorizontalPosition.LeftOutside;
                        LegendViewModel.VerticalPosition = VerticalPosition.Top;
                        LegendViewModel.Orientation = Orientation.Vertical;
                        break;
                    case ChartLegendOutsidePosition.TopRightVertical:
                        LegendViewModel.HorizontalPosition = HorizontalPosition.RightOutside;
                        LegendViewModel.VerticalPosition = VerticalPosition.Top;
                        LegendViewModel.Orientation = Orientation.Vertical;
                        break;
                    case ChartLegendOutsidePosition.BottomLeftVertical:
                        LegendViewModel.HorizontalPosition = HorizontalPosition.LeftOutside;
                        LegendViewModel.VerticalPosition = VerticalPosition.Bottom;
                        LegendViewModel.Orientation = Orientation.Vertical;
                        break;
                    case ChartLegendOutsidePosition.BottomRightVertical:
                        LegendViewModel.HorizontalPosition = HorizontalPosition.RightOutside;
                        LegendViewModel.VerticalPosition = VerticalPosition.Bottom;
                        LegendViewModel.Orientation = Orientation.Vertical;
                        break;
                }
            }
            LegendViewModel.Visible = legend.Visible ? (bool?)null : false;
        }
        /// <summary>
        /// Without an argument color dimension, every point shows the series' first argument color,
        /// with the spline types and Bubble passing true to FromColor. With such a dimension, the
        /// controller supplies the color for this holder and argument.
        /// </summary>
        Color GetPointColor(Series series, SeriesPoint seriesPoint) {
            System.Drawing.Color seriesPointColor = System.Drawing.Color.Empty;
            if(ChartViewModel.ArgumentColorDimension == null) {
                seriesPointColor = ((ChartMultiDimensionalDataSourceBase)series.DataSource).GetFirstArgumentColor();
                bool isSplineSeries = ((ChartSeriesItem)series.Tag).Holder.ViewModel.SeriesType == ChartSeriesViewModelType.Spline ||
                    ((ChartSeriesItem)series.Tag).Holder.ViewModel.SeriesType == ChartSeriesViewModelType.SplineArea ||
                    ((ChartSeriesItem)series.Tag).Holder.ViewModel.SeriesType == ChartSeriesViewModelType.SplineFullStackedArea ||
                    ((ChartSeriesItem)series.Tag).Holder.ViewModel.SeriesType == ChartSeriesViewModelType.SplineStackedArea ||
                    ((ChartSeriesItem)series.Tag).Holder.ViewModel.SeriesType == ChartSeriesViewModelType.Bubble;
                return ColorHelper.FromColor(seriesPointColor, isSplineSeries);
            }
            return ColorHelper.FromColor(dataController.GetColor(((ChartSeriesItem)series.Tag).Holder, (AxisPoint)seriesPoint.Tag, seriesPoint.Tag));
        }
        /// <summary>
        /// With a series member, the root path texts are joined with " - ", so ["East", "Bikes"]
        /// gives "East - Bikes". Without one, the template name is used, or "Series" when that is
        /// empty. The flag then appends the template name, for example "East - Bikes - Sales".
        /// </summary>
        string GetSeriesName(AxesChartViewerDataController dataController, ChartSeriesTemplateViewModel seriesViewModel, AxisPoint axisPoint, bool specifySeriesTitleWithSeriesName) {
            string displayString;
            if(ChartViewModel.SummarySeriesMember != null) {
                displayString = string.Join(" - ", dataController.GetRootPathDisplayTexts(axisPoint));
            }
            else {
                displayString = string.IsNullOrEmpty(seriesViewModel.Name) ? "Series" : seriesViewModel.Name;
            }
            if(specifySeriesTitleWithSeriesName) {
                displayString = string.Format("{0} - {1}", displayString, seriesViewModel.Name);
            }
            return displayString;
        }

        /// <summary>
        /// Discrete arguments take their text from the controller, while other types go through
        /// Formatter. Both label sets receive the same text.
        /// </summary>
        void SetArgumentString(SeriesPoint seriesPoint, ChartPointLabelStrings firstLabel, ChartPointLabelStrings secondLabel) {
            object argument = GetSeriesPointArgument(seriesPoint);
            string displayText = ArgumentType == ChartArgumentType.Discrete ? dataController.GetArgumentDisplayText(argument) : Formatter.Format(argument);
            firstLabel.Argument = displayText;
            secondLabel.Argument = displayText;
        }

        /// <summary>
        /// Both label sets receive the same percent text.
        /// </summary>
        void SetPercentString(object value, ChartPointLabelStrings firstLabel, ChartPointLabelStrings secondLabel) {
            string percentText = percentFormatter.Format(value);
            firstLabel.Percent = percentText;
            secondLabel.Percent = percentText;
        }

        /// <summary>
        /// Reads the point argument in the form that matches the argument type. Discrete and any
        /// other type read the plain argument.
        /// </summary>
        object GetSeriesPointArgument(SeriesPoint point) {
            switch(ArgumentType) {
                case ChartArgumentType.DateTime:
                    return point.DateTimeArgument;
                case ChartArgumentType.NumericBinary:
                case ChartArgumentType.NumericDecimal:
                case ChartArgumentType.NumericFloat:
                case ChartArgumentType.NumericInteger:
                    return point.NumericalArgument;
                case ChartArgumentType.Discrete:
                default:
                    return point.Argument;
            }
        }
        /// <summary>
        /// Returns the chart's PDF export options.
        /// </summary>
        public override IList<string> GetPdfProperties() {
            return PdfPropertiesContainer.ExportToPdfChartOptions;
        }
        /// <summary>
        /// When the chart's diagram allows X navigation, stores the unique values of both ends of
        /// the visible X range so that the range can be restored. Otherwise no specific state is
        /// set. A ChartControl must exist under the layout element.
        /// </summary>
        protected override void PrepareClientState(ItemViewerClientState state, ILayoutItemProviderService service) {
            base.PrepareClientState(state, service);
            ChartControl surface = LayoutHelper.FindElementByType<ChartControl>(service.FrameworkElement);
            XYDiagram2D diagram = surface.Diagram as XYDiagram2D;
            if(diagram!=null && diagram.EnableAxisXNavigation){
                state.SpecificState = new Dictionary<string, object>();
                object minAxisXValue = diagram.ActualAxisX.ActualVisualRange.ActualMinValue;
                object maxAxisXValue = diagram.ActualAxisX.ActualVisualRange.ActualMaxValue;
                state.SpecificState.Add("ChartAxisXMinValue", GetAxisPointUniqueValue(minAxisXValue));
                state.SpecificState.Add("ChartAxisXMaxValue", GetAxisPointUniqueValue(maxAxisXValue));
            }
        }
        /// <summary>
        /// Finds the first data point whose argument, compared as a string, equals the given value,
        /// and returns the unique values along its root path. It returns null when no point
        /// matches. For example, a visible maximum equal to the tenth point's argument returns that
        /// point's path values.
        /// </summary>
        IList<object> GetAxisPointUniqueValue(object value){
            ChartMultiDimensionalDataSourceBase dataSource = dataController.GetDataSource();
            PropertyDescriptor descriptor = dataSource.Properties[ArgumentDataMember];
            foreach(AxisPoint item in dataSource) {
                if(descriptor.GetValue(item).ToString() == value.ToString()) {
                    return item.RootPath.Select(point => point.UniqueValue).ToList();
                }
            }
            return null;
        }
    }
}
