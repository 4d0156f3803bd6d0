/*
 * Builds and drives the WPF pie dashboard item. GetDataSource turns multidimensional data into one
 * PieItem for each pair of series axis point and value member, wraps each data row in a
 * PiePointItem, and fills the pie, point and per-pie lookup caches. Chart events fill seriesCache
 * with per-series point sums, and label drawing and tooltips need those sums to compute
 * percentages. Mouse handlers and SetSelection use the caches to map axis points back to pies or
 * points, following the selection mode. GetDataSource must run before the interaction handlers,
 * and OnBoundDataChanged must run before labels get any text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using DevExpress.DashboardCommon.Viewer;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.Charts;
using System.Windows;
namespace DevExpress.DashboardWpf.Internal {
    public class PieItemViewModelXpf : KpiItemViewModelXpf, IPieItemViewModel {
        /// <summary>
        /// The checks run in a fixed order and the first match wins. Values provided as arguments
        /// beat a missing series member, which beats element selection, and the
        /// arguments-and-series controller is the fallback.
        /// </summary>
        PieLabelControllerBase CreateLabelController() {
            if (ViewModel.ProvideValuesAsArguments)
                return new PieOnlySeriesLabelController(this);
            if (ViewModel.SummarySeriesMember == null)
                return new PieOnlyArgumentsLabelController(this);
            if (ViewModel.ContentDescription != null && ViewModel.ContentDescription.ElementSelectionEnabled)
                return new PieElementSelectionEnabledLabelController(this);
            return new PieArgumentsAndSeriesLabelController(this);
        }
        /// <summary>
        /// When the data row is not an AxisPoint, the wrapper takes the pie's series axis point
        /// instead, so the point item always carries some axis point whenever the series point is
        /// non-null.
        /// </summary>
        PiePointItem CreatePiePointItem(PieItem pie, object obj, AxisPoint seriesPoint) {
            AxisPoint point = obj as AxisPoint;
            if (point == null)
                point = seriesPoint;
            Expression<Func<PiePointItem>> expression = () => new PiePointItem(this, point) { Pie = pie, Argument = obj };
            return ViewModelSource.Create<PiePointItem>(expression);
        }
        /// <summary>
        /// A new label controller is built on every call. The result is empty when seriesCache
        /// holds no sum for the series tag, which is the case until OnBoundDataChanged has run for
        /// that chart. Percent is the point value divided by the series sum: a value of 25 in a
        /// series summing to 200 gives 0.125, which the percent format view model then formats in
        /// the current thread culture.
        /// </summary>
        string GetFormattedLabel(Series series, SeriesPoint seriesPoint, PieValueType valueType) {
            PieLabelControllerBase labelController = CreateLabelController();
            PieDashboardItemViewModel viewModel = ViewModel;
            System.Globalization.CultureInfo cultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
            double seriesPointSum;
            string percentText = string.Empty;
            string valueText = string.Empty;
            string argumentText = string.Empty;
            if(!seriesCache.TryGetValue(series.Tag, out seriesPointSum))
                return string.Empty;
            switch(valueType) {
                case PieValueType.Argument:
                    // Multi-part arguments are joined with ", ".
                    return labelController.GetSeriesPointArgumentText(seriesPoint.Tag, ", ");
                case PieValueType.Percent:
                    percentText = NumericFormatter.CreateInstance(cultureInfo, viewModel.PercentFormatViewModel).Format(seriesPoint.Value / seriesPointSum);
                    return percentText;
                case PieValueType.Value:
                    // Only the first display text returned by the controller is used for the
                    // value.
                    return labelController.GetSeriesPointDisplayTexts(series, seriesPoint)[0];
                case PieValueType.ValueAndPercent:
                    valueText = labelController.GetSeriesPointDisplayTexts(series, seriesPoint)[0];
                    percentText = NumericFormatter.CreateInstance(cultureInfo, viewModel.PercentFormatViewModel).Format(seriesPoint.Value / seriesPointSum);
                    // The pattern places the value first and the percent in parentheses, for
                    // example "120 (25%)".
                    return string.Format(GetToolTipPattern(valueType), valueText, percentText);
                case PieValueType.ArgumentAndPercent:
                    argumentText = labelController.GetSeriesPointArgumentText(seriesPoint.Tag, ", ");
                    percentText = NumericFormatter.CreateInstance(cultureInfo, viewModel.PercentFormatViewModel).Format(seriesPoint.Value / seriesPointSum);
                    return string.Format(GetToolTipPattern(valueType), argumentText, percentText);
                case PieValueType.ArgumentAndValue:
                    argumentText = labelController.GetSeriesPointArgumentText(seriesPoint.Tag, ", ");
                    valueText = labelController.GetSeriesPointDisplayTexts(series, seriesPoint)[0];
                    return string.Format(GetToolTipPattern(valueType), argumentText, valueText);
                case PieValueType.ArgumentValueAndPercent:
                    argumentText = labelController.GetSeriesPointArgumentText(seriesPoint.Tag, ", ");
                    valueText = labelController.GetSeriesPointDisplayTexts(series, seriesPoint)[0];
                    percentText = NumericFormatter.CreateInstance(cultureInfo, viewModel.PercentFormatViewModel).Format(seriesPoint.Value / seriesPointSum);
                    return string.Format(GetToolTipPattern(valueType), argumentText, valueText, percentText);
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// The placeholder order in each pattern matches the order in which GetFormattedLabel
        /// passes its texts. Single-part value types get an empty pattern, but GetFormattedLabel
        /// only asks for the combined types.
        /// </summary>
        string GetToolTipPattern(PieValueType valueType) {
            switch(valueType) {
                case PieValueType.ValueAndPercent:
                    return "{0} ({1})";
                case PieValueType.ArgumentAndPercent:
                case PieValueType.ArgumentAndValue:
                    return "{0}: {1}";
                case PieValueType.ArgumentValueAndPercent:
                    return "{0}: {1} ({2})";
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// An Outside label position becomes a two-column layout, and every other position becomes
        /// Inside. The argument member falls back to "Argument" when the view model has no summary
        /// argument member, and colors are always read from the "Color" member.
        /// </summary>
        PieSeriesItem PrepareSeries(IList selectionValues, AxisPoint axisPoint, string valueDataMember, string seriesName) {
            PieSeriesItem series = new PieSeriesItem(selectionValues, valueDataMember) {
                Tag = axisPoint,
                Name = seriesName,
                PieType = ViewModel.PieType,
                LabelPosition = ViewModel.LabelPosition == PointLabelPosition.Outside ? PieLabelPosition.TwoColumns : PieLabelPosition.Inside,
                ArgumentDataMember = ViewModel.Argument.SummaryArgumentMember ?? "Argument",
                ColorDataMember = "Color"
            };
            return series;
        }
        public override IList<string> GetPdfProperties() {
            return PdfPropertiesContainer.ExportToPdfPiesOptions;
        }
        static System.Windows.Size SizeOnlyPie = new System.Windows.Size(100, 100);
        static System.Windows.Size SizeWithCaption = new System.Windows.Size(100, 120 + 12 + 1);
        static System.Windows.Size SizeWithLabels = new System.Windows.Size(200, 120);
        public override DashboardItemType ItemType { get { return DashboardItemType.Pie; } }
        /// <summary>
        /// With no label content the size is 100x100, or 100x133 when pie captions are shown. Any
        /// label content gives 200x120. GetDataSource applies this as each pie's minimum width and
        /// height.
        /// </summary>
        public System.Windows.Size MeasureSize {
            get {
                if(ViewModel.LabelContentType == PieValueType.None) {
                    if(!ViewModel.ShowPieCaptions)
                        return SizeOnlyPie;
                    return SizeWithCaption;
                }
                return SizeWithLabels;
            }
        }
        internal PieViewerDataControllerBase DataController { get; set; }
        /// <summary>
        /// Assumes the item view model set on the base class is a PieDashboardItemViewModel,
        /// otherwise the cast throws.
        /// </summary>
        internal PieDashboardItemViewModel ViewModel { get { return (PieDashboardItemViewModel)ItemViewModel; } }
        /// <summary>
        /// Assigned only in the constructor, and it stays null when the dashboard item passed in is
        /// not a PieDashboardItem.
        /// </summary>
        readonly string[] targetAxis;
        protected override string[] TargetAxis { get { return targetAxis; } }
        protected override bool IsVisualInteractivitySupported { get { return true; } }
        protected readonly ChartSeriesConfiguratorCache configuratorCache = new ChartSeriesConfiguratorCache();
        /// <summary>
        /// Series axis point to its pies, one pie per value data member.
        /// </summary>
        readonly Dictionary<AxisPoint, List<PieItem>> pieCache = new Dictionary<AxisPoint, List<PieItem>>();
        /// <summary>
        /// Data row to every point item built for it across all pies, so one row can map to several
        /// pies.
        /// </summary>
        readonly Dictionary<object, IList<PiePointItem>> pointsCache = new Dictionary<object, IList<PiePointItem>>();
        /// <summary>
        /// For each pie, data row to the single point item of that pie.
        /// </summary>
        readonly Dictionary<PieItem, Dictionary<object, PiePointItem>> piePointsCache = new Dictionary<PieItem, Dictionary<object, PiePointItem>>();
        /// <summary>
        /// Elements marked selected by the last SetSelection call, kept so the next call can clear
        /// them.
        /// </summary>
        readonly List<IKpiInteractivityElement> selected = new List<IKpiInteractivityElement>();
        /// <summary>
        /// Chart series tag to the sum of its non-NaN point values, used as the percent
        /// denominator.
        /// </summary>
        readonly Dictionary<object, double> seriesCache = new Dictionary<object, double>();
        public PieItemViewModelXpf(object parent, string itemName, DashboardItem dashboardItem) : base(parent, itemName) {
            var pieDashboardItem = dashboardItem as PieDashboardItem;
            if(pieDashboardItem != null) {
                // Series targets only "Series", Points targets both "Argument" and "Series", and
                // any other value targets only "Argument".
                switch(pieDashboardItem.InteractivityOptions.TargetDimensions) {
                    case TargetDimensions.Series:
                        targetAxis = new[] { "Series" };
                        break;
                    case TargetDimensions.Points:
                        targetAxis = new[] { "Argument", "Series" };
                        break;
                    default:
                        targetAxis = new[] { "Argument" };
                        break;
                }
            }
        }
        public void ChangeHighlighting(PiePointItem axisPointWrapper, bool value) {
            axisPointWrapper.IsHighlighted = value;
        }
        public override DashboardLayoutItem CreateLayoutItem() {
            return new PieDashboardLayoutItem();
        }
        /// <summary>
        /// Returns null when the pie or the row has no cached point item.
        /// </summary>
        public object GetPiePointItem(PieItem pie, object obj) {
            PiePointItem result = null;
            Dictionary<object, PiePointItem> dictionary = null;
            if (piePointsCache.TryGetValue(pie, out dictionary))
                dictionary.TryGetValue(obj, out result);
            return result;
        }
        /// <summary>
        /// Recomputes every series sum, skipping NaN points: values 10, NaN and 30 give 40. Entries
        /// are overwritten but never removed.
        /// </summary>
        public virtual void OnBoundDataChanged(EventToCommandEventArgs args) {
            var sender = args.Sender;
            var seriesCollection = ((ChartControl)sender).Diagram.Series;
            foreach(Series series in seriesCollection) {
                seriesCache[series.Tag] = series.Points.Where(x => !Double.IsNaN(x.Value)).Sum(x => x.Value);
            }
        }
        /// <summary>
        /// Series without a cached sum are left untouched. After the label text is set, the pie's
        /// minimum width is updated from that text and the first series' label.
        /// </summary>
        public virtual void OnCustomDrawSeriesPoint(EventToCommandEventArgs args) {
            var e = args.Cast<CustomDrawSeriesPointEventArgs>();
            if(e == null || e.Series.Tag == null || !seriesCache.ContainsKey(e.Series.Tag))
                return;
            string text = GetFormattedLabel(e.Series, e.SeriesPoint, ViewModel.LabelContentType);
            e.LabelText = text;
            var chartControl = (ChartControl)args.Sender;
            PieItem pieItem = (PieItem)chartControl.DataContext;
            pieItem.UpdateMinWidth(text, chartControl.Diagram.Series[0].Label);
        }
        /// <summary>
        /// The hint is always computed and the pattern always emptied. When the tooltip content
        /// type is None, the tooltip is then canceled.
        /// </summary>
        public virtual void OnToolTipOpening(EventToCommandEventArgs e) {
            var eventArgs = (ChartToolTipEventArgs)e.EventArgs;
            eventArgs.Hint = GetFormattedLabel(eventArgs.Series, eventArgs.SeriesPoint, ViewModel.TooltipContentType);
            eventArgs.Pattern = string.Empty;
            if (ViewModel.TooltipContentType == PieValueType.None) {
                eventArgs.Cancel = true;
                return;
            }
        }
        /// <summary>
        /// Returns null when the mouse-button check fails. In Element and ArgumentAndSeries modes
        /// it also returns null when there is no point under the cursor, and in any mode not listed
        /// below. ArgumentAndSeries builds a tuple with the argument first and the series second.
        /// </summary>
        protected override AxisPointTuple GetAxisPointTuple(IKpiInteractivityElement sender, EventToCommandEventArgs args) {
            var eventArgs = PieItemMouseEventArgsConverter.Convert(args) as PieItemMouseEventArgs;
            if(!CheckMouseButtonEventArgs((System.Windows.Input.MouseButtonEventArgs)eventArgs.OriginalEvent))
                return null;
            AxisPointTuple tuple = null;
            PiePointItem pointItem = eventArgs.PiePoint;
            PieItem pieItem = eventArgs.Pie;
            switch(ViewModel.SelectionMode) {
                case ChartSelectionModeViewModel.Element:
                    if(pointItem != null)
                        tuple = new AxisPointTuple(pointItem.AxisPoint);
                    break;
                case ChartSelectionModeViewModel.Series:
                    tuple = new AxisPointTuple(pieItem.AxisPoint);
                    break;
                case ChartSelectionModeViewModel.ArgumentAndSeries:
                    if(pointItem != null) {
                        AxisPoint argumentAxisPoint = pointItem.AxisPoint;
                        if(argumentAxisPoint != null)
                            tuple = new AxisPointTuple(new List<AxisPoint> { argumentAxisPoint, pieItem.AxisPoint });
                    }
                    break;
            }
            return tuple;
        }
        /// <summary>
        /// The three lookup caches are cleared first so items from earlier data cannot be matched,
        /// while seriesCache is left as it is. An empty list comes back when there is no
        /// multidimensional data or no value member. Otherwise, for example, 3 series axis points
        /// and 2 value members give 6 pies, and pieCache ends up with 3 keys holding 2 pies each.
        /// </summary>
        protected override IEnumerable GetDataSource(DashboardItemDataInfo dataInfo) {
            pieCache.Clear();
            piePointsCache.Clear();
            pointsCache.Clear();
            var pieItems = new List<IKpiInteractivityElement>();
            if(dataInfo.MDData == null || ViewModel.ValueDataMembers.Length == 0)
                return pieItems;
            DataController = (PieViewerDataControllerBase)ChartViewerDataControllerFactory.CreateInstance(ViewModel, dataInfo.MDData, configuratorCache, GetDrillDownState(), false);
            string summarySeriesMember = ViewModel.SummarySeriesMember;
            IEnumerable<AxisPoint> seriesAxisPoints = GetSeriesAxisPoints(summarySeriesMember);
            foreach(AxisPoint axisPoint in seriesAxisPoints) {
                IList selectionValues = DataController.GetRootPathUniqueValues(axisPoint);
                string[] valueDataMemberAliases = DataController.GetAllValueDataMembers();
                var valueDisplayNames = DataController.GetValueDisplayNames(axisPoint);
                for(int i = 0; i < valueDataMemberAliases.Length; i++) {
                    PieSeriesItem series = PrepareSeries(selectionValues, axisPoint, valueDataMemberAliases[i], valueDisplayNames[i]);
                    var seriesCollection = new List<PieSeriesItem> { series };
                    Expression<Func<PieItem>> pieExpression = () => new PieItem(this, axisPoint) { Series = seriesCollection, ShowTitle = ViewModel.ShowPieCaptions, Title = valueDisplayNames[i], MinWidth = MeasureSize.Width, MinHeight = MeasureSize.Height };
                    PieItem pie = ViewModelSource.Create<PieItem>(pieExpression);

                    // Every row of this data source becomes a key in both piePointsCache and
                    // pointsCache.
                    var dataSource = DataController.GetDataSourceXPF(series, null);
                    series.DataSource = new PieDataTypedList(pie, dataSource) { Owner = this };
                    piePointsCache[pie] = new Dictionary<object, PiePointItem>();
                    for(int j = 0; j < dataSource.Count; j++) {
                        object axisPointTag = dataSource[j];
                        var pointItem = CreatePiePointItem(pie, axisPointTag, axisPoint);
                        piePointsCache[pie][axisPointTag] = pointItem;
                        // The same row can belong to several pies, for example one pie per value
                        // member, so pointsCache collects all of their point items.
                        if(!pointsCache.ContainsKey(axisPointTag))
                            pointsCache[axisPointTag] = new List<PiePointItem>();
                        pointsCache[axisPointTag].Add(pointItem);
                    }
                    pieItems.Add(pie);
                    if(!pieCache.ContainsKey(axisPoint))
                        pieCache[axisPoint] = new List<PieItem>();
                    pieCache[axisPoint].Add(pie);
                }
            }
            return pieItems;
        }
        protected IEnumerable<AxisPoint> GetSeriesAxisPoints(string id) {
            return DataController.GetSeriesAxisPoints(id);
        }
        protected override DashboardItemDataInfo LoadDataCore(XpfItemState state) {
            return XpfDataService.GetDashboardItemData(state);
        }
        /// <summary>
        /// Element mode highlights every point that shares the hovered argument across all pies.
        /// Series mode highlights the whole pie. ArgumentAndSeries highlights only the matching
        /// point inside the hovered pie. With returns null when no point is under the cursor, which
        /// skips both point modes.
        /// </summary>
        protected override void OnMouseMoveOverride(IKpiInteractivityElement sender, EventToCommandEventArgs args) {
            var eventArgs = PieItemMouseEventArgsConverter.Convert(args) as PieItemMouseEventArgs;
            PiePointItem pointItem = eventArgs.PiePoint;
            AxisPoint argumentAxisPoint = pointItem.With(x => x.AxisPoint);
            PieItem pieItem = eventArgs.Pie;
            switch(ViewModel.SelectionMode) {
                case ChartSelectionModeViewModel.Element:
                    if(argumentAxisPoint != null)
                        pointsCache[argumentAxisPoint].ForEach(p => SetHighlighted(p, true));
                    break;
                case ChartSelectionModeViewModel.Series:
                    SetHighlighted(pieItem, true);
                    break;
                case ChartSelectionModeViewModel.ArgumentAndSeries:
                    if(argumentAxisPoint != null) {
                        SetHighlighted(piePointsCache[pieItem][argumentAxisPoint], true);
                    }
                    break;
            }
        }
        /// <summary>
        /// The previous selection is cleared first, so only elements named by the new tuples end up
        /// selected.
        /// </summary>
        protected override void SetSelection(List<AxisPointTuple> values) {
            selected.ForEach(x => { x.IsSelected = false; });
            selected.Clear();
            switch(ViewModel.SelectionMode) {
                case ChartSelectionModeViewModel.Element:
                    foreach(AxisPointTuple tuple in values) {
                        // In Element mode every point item built for the argument axis point is
                        // selected across all pies.
                        AxisPoint xAxisPoint = tuple.GetAxisPoint("Argument");
                        pointsCache[xAxisPoint].ForEach(pointItem => {
                            pointItem.IsSelected = true;
                            selected.Add(pointItem);
                        });
                    }
                    break;
                case ChartSelectionModeViewModel.Series:
                    foreach(AxisPointTuple tuple in values) {
                        AxisPoint seriesAxisPoint = tuple.GetAxisPoint("Series");
                        // In Series mode every pie of that series axis point is selected, one pie
                        // for each value member.
                        pieCache[seriesAxisPoint].ForEach(pie => {
                            pie.IsSelected = true;
                            selected.Add(pie);
                        });
                    }
                    break;
                case ChartSelectionModeViewModel.ArgumentAndSeries:
                    foreach(AxisPointTuple tuple in values) {
                        AxisPoint xAxisPoint = tuple.GetAxisPoint("Argument");
                        AxisPoint seriesAxisPoint = tuple.GetAxisPoint("Series");
                        // Tuples that lack either axis point are skipped. A pie with no point for
                        // the argument is passed over without error.
                        if(xAxisPoint != null && seriesAxisPoint != null) {
                            PiePointItem pointItem = null;
                            Dictionary<object, PiePointItem> piePointItems = null;
                            foreach(PieItem pieItem in pieCache[seriesAxisPoint])
                                if (piePointsCache.TryGetValue(pieItem, out piePointItems) &&
                                    piePointItems.TryGetValue(xAxisPoint, out pointItem)) {
                                    pointItem.IsSelected = true;
                                    selected.Add(pointItem);
                                };
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Argument and Series dimension paths are added only when each axis point exists. Measures
        /// list every value data member when values are provided as arguments, and otherwise only
        /// the value member of the pie's one series.
        /// </summary>
        public override DataPointInfo GetDataPointInfo(IKpiInteractivityElement sender, EventToCommandEventArgs args) {
            DataPointInfo result = new DataPointInfo();
            var eventArgs = PieItemMouseEventArgsConverter.Convert(args) as PieItemMouseEventArgs;
            PiePointItem pointItem = eventArgs.PiePoint;
            PieItem pieItem = eventArgs.Pie;
            AxisPoint xAxisPoint = pointItem != null ? pointItem.AxisPoint : null;
            if (xAxisPoint != null)
                result.DimensionValues.Add("Argument", GetDataPointPath(xAxisPoint));
            AxisPoint seriesAxisPoint = pieItem.AxisPoint;
            if (seriesAxisPoint != null)
                result.DimensionValues.Add("Series", GetDataPointPath(seriesAxisPoint));
            if (ViewModel.ProvideValuesAsArguments) {
                result.Measures.AddRange(ViewModel.ValueDataMembers);
            }
            else {
                result.Measures.Add(((IList<PieSeriesItem>)pieItem.Series)[0].ValueDataMember);
            }
            return result;
        }
    }
}
