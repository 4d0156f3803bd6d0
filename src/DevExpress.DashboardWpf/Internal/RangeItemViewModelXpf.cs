/*
 * Acts as the WPF view model of a range filter dashboard item: it turns loaded data into a client
 * scale, chart series points and a current selection, and keeps the selection in step with a
 * RangeFilterInteractivityController. OnDataLoaded builds the data controller, formatter and range
 * data, and sets Data last. UpdateScale(width) then builds the scale and carries the current
 * selection over to it. Selection edits come in through SelectionStart/SelectionEnd, date-time
 * period picks or the custom dates dialog, and each path ends in SetRange, which raises Changed
 * when the controller accepts the range. Most scale-based members dereference _scale, so
 * UpdateScale must run before them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Localization;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using DevExpress.DashboardCommon.Viewer;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.DashboardWpf;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Dashboard.Themes;
using DevExpress.Xpf.Editors;
using DevExpress.XtraEditors;
using ModelDateTimePresentationUnit = DevExpress.DashboardCommon.ViewModel.DateTimePresentationUnit;


namespace DevExpress.DashboardWpf.Internal {
    public class RangeItemViewModelXpf : BaseDashboardItemViewModelXpf, IRangeItemViewModelXpf, IRangeInteractivityClient {
        /// <summary>
        /// The data controller, range data and formatter are rebuilt on each OnDataLoaded; _scale
        /// is replaced only in UpdateScale.
        /// </summary>
        DevExpress.DashboardCommon.Viewer.RangeFilterViewerDataController _dataController;
        DevExpress.DashboardCommon.Viewer.RangeControlClientData _rangeData;
        RangeFilterFormatter _formatter;
        DevExpress.DashboardCommon.Viewer.IRangeClientScale _scale;
        /// <summary>
        /// The same cache instance is passed to every data controller built in OnDataLoaded, and
        /// GetSeriesPoints fills it.
        /// </summary>
        readonly ChartSeriesConfiguratorCache configuratorCache = new ChartSeriesConfiguratorCache();
        /// <summary>
        /// DateTimePeriodNames always ends with the custom-period entry, so a length above 1 means
        /// at least one predefined period exists and the list is shown.
        /// </summary>
        public override bool IsDateTimePeriodVisible { get { return ViewModel.SupportDateTimePeriods && DateTimePeriodNames.Length > 1; } }
        /// <summary>
        /// A length of exactly 1 means only the custom entry exists, so a single custom-range
        /// button replaces the list.
        /// </summary>
        public override bool IsCustomRangePeriodButtonVisible { get { return ViewModel.SupportDateTimePeriods && DateTimePeriodNames.Length == 1; } }
        /// <summary>
        /// With two predefined periods this returns three names, the last being the localized
        /// custom-dates caption; it returns an empty array when periods are not supported.
        /// </summary>
        public override string[] DateTimePeriodNames {
            get {
                if(!ViewModel.SupportDateTimePeriods) return new string[0];
                List<string> names = ViewModel.DateTimePeriods.Select(p => p.Name).ToList();
                names.Add(CustomDateTimePeriodName);
                return names.ToArray();
            }
        }
        public string ArgumentDataMember {
            get {
                ChartArgumentViewModel argument = ViewModel.Argument;
                // The same "Argument" fallback is used in GetSeriesPoints.
                return argument.SummaryArgumentMember ?? "Argument";
            }
        }
        public virtual object ChangeToken { get; set; }
        public virtual DashboardItemDataInfo Data { get; set; }
        /// <summary>
        /// True only when a summary argument member exists and the argument is not qualitative;
        /// GetSeriesPoints passes it to ChartSeriesConfigurator.CreateInstance.
        /// </summary>
        public bool IgnoreEmptyArgument {
            get {
                ChartArgumentViewModel argument = ViewModel.Argument;
                if (string.IsNullOrEmpty(argument.SummaryArgumentMember))
                    return false;
                return argument.Type != ChartArgumentType.Qualitative;
            }
        }
        public bool IsContinuousDateTimeScale { get { return ViewModel.Argument.IsContinuousDateTimeScale; } }
        public bool IsQualitativeScale {
            // IsReady is checked first, so _dataController, which is null until OnDataLoaded, is
            // never touched before data arrives.
            get { return IsReady && (_dataController.ArgumentType == ChartArgumentType.Qualitative || ViewModel.Argument.IsOrderedDiscrete); }
        }
        /// <summary>
        /// Data is assigned last in OnDataLoaded, so this turns true only after the controller,
        /// formatter and range data exist.
        /// </summary>
        public bool IsReady { get { return ViewModel.IsReady && Data != null; } }
        /// <summary>
        /// Reads _rangeData without a null check, so it needs OnDataLoaded to have run.
        /// </summary>
        public bool IsValid { get { return _rangeData.IsValid; } }
        public override DashboardItemType ItemType { get { return DashboardItemType.RangeFilter; } }
        /// <summary>
        /// Min, Max, Start and End are null until UpdateScale assigns a scale.
        /// </summary>
        public object Min { get { return _scale == null ? null : _scale.Min; } }
        public object Max { get { return _scale == null ? null : _scale.Max; } }
        public object Start { get { return _scale == null ? null : _scale.Start; } }
        public object End { get { return _scale == null ? null : _scale.End; } }
        public virtual object SelectionStart { get; set; }
        public virtual object SelectionEnd { get; set; }
        public DateTimeMeasureUnit MeasureUnit {
            get {
                RangeFilterArgumentViewModel argument = ViewModel.Argument;
                switch(argument.DateTimePresentationUnit) {
                    case ModelDateTimePresentationUnit.Year:
                        return DateTimeMeasureUnit.Year;
                    case ModelDateTimePresentationUnit.Quarter:
                        return DateTimeMeasureUnit.Quarter;
                    case ModelDateTimePresentationUnit.Month:
                        return DateTimeMeasureUnit.Month;
                    case ModelDateTimePresentationUnit.Hour:
                        return DateTimeMeasureUnit.Hour;
                    case ModelDateTimePresentationUnit.Minute:
                        return DateTimeMeasureUnit.Minute;
                    case ModelDateTimePresentationUnit.Second:
                        return DateTimeMeasureUnit.Second;
                    default:
                        // Any presentation unit not listed above, Day included, maps to Day.
                        return DateTimeMeasureUnit.Day;
                }
            }
        }
        public virtual DateTime DialogStartDate { get; set; }
        public virtual DateTime DialogEndDate { get; set; }
        /// <summary>
        /// Year, quarter and month groupings get a picker-style date editor; every other grouping,
        /// and a null argument, gets a calendar.
        /// </summary>
        public virtual DateEditStyleSettingsBase DialogStyleSettings {
            get {
                RangeFilterArgumentViewModel argument = ViewModel.Argument;
                if(argument != null)
                    switch(argument.DateTimeGroupInterval) {
                        case DateTimeGroupInterval.Year:
                        case DateTimeGroupInterval.Quarter:
                        case DateTimeGroupInterval.Month:
                        case DateTimeGroupInterval.MonthYear:
                        case DateTimeGroupInterval.QuarterYear:
                            return new DateEditPickerStyleSettings();
                    }
                return new DateEditCalendarStyleSettings();
            }
        }
        /// <summary>
        /// Returns "yyyy" for Year, "MMM yyyy" for the quarter and month groupings, and null
        /// otherwise, which also turns DialogMaskUseAsDisplayFormat off.
        /// </summary>
        public virtual string DialogMask {
            get {
                RangeFilterArgumentViewModel argument = ViewModel.Argument;
                if(argument != null)
                    switch(argument.DateTimeGroupInterval) {
                        case DateTimeGroupInterval.Year:
                            return "yyyy";
                        case DateTimeGroupInterval.Quarter:
                        case DateTimeGroupInterval.Month:
                        case DateTimeGroupInterval.MonthYear:
                        case DateTimeGroupInterval.QuarterYear:
                            return "MMM yyyy";
                    }
                return null;
            }
        }
        public virtual bool DialogMaskUseAsDisplayFormat { get { return DialogMask != null; } }
        /// <summary>
        /// The explicit cast throws InvalidCastException if the item view model is of another type.
        /// </summary>
        public DevExpress.DashboardCommon.ViewModel.RangeFilterDashboardItemViewModel ViewModel { get { return (DevExpress.DashboardCommon.ViewModel.RangeFilterDashboardItemViewModel)ItemViewModel; } }
        protected override string[] TargetAxis { get { return new[] { "Argument" }; } }
        /// <summary>
        /// The same localized caption names the custom entry in DateTimePeriodNames and titles the
        /// dialog, and OnDateTimePeriodSelectedItemChanged compares against it.
        /// </summary>
        string CustomDateTimePeriodName { get { return DashboardLocalizer.GetString(DashboardStringId.RangeFilterDatesDialogCaption); } }
        bool IsYearGroupInterval { get { return ViewModel.Argument.DateTimeGroupInterval == DateTimeGroupInterval.Year; } }
        RangeFilterInteractivityController RangeController { get { return (RangeFilterInteractivityController)InteractivityController; } }
        ValueFormatViewModel IRangeInteractivityClient.FormatModel { get { return _formatter.FormatModel; } }
        /// <summary>
        /// While false, a selection update is pending, and further SelectionStart/SelectionEnd
        /// changes are ignored.
        /// </summary>
        bool IsSelectionRangeValid { get; set; }
        public RangeItemViewModelXpf(object parent, string itemName) : base(parent, itemName) {
            IsSelectionRangeValid = true;
        }
        protected virtual void OnSelectionStartChanged() {
            InvalidateSelectionRange();
        }
        protected virtual void OnSelectionEndChanged() {
            InvalidateSelectionRange();
        }
        /// <summary>
        /// The first change clears the period pick, lowers the flag and hands UpdateSelectionRange
        /// to DashboardControl.Add. Later changes return early until UpdateSelectionRange raises
        /// the flag again, so only one update is registered at a time.
        /// </summary>
        void InvalidateSelectionRange() {
            if(!IsSelectionRangeValid)
                return;
            DateTimePeriodSelectedItem = null;
            IsSelectionRangeValid = false;
            DashboardViewModel.DashboardControl.Invalidate();
            DashboardViewModel.DashboardControl.Add(() => UpdateSelectionRange());
        }
        void UpdateSelectionRange() {
            // Sends the Left bound of the scale minimum and the Right bound of the scale maximum
            // to the controller.
            if(IsValid)
                SetRange(((IntervalValue)_scale.Min).Left, ((IntervalValue)_scale.Max).Right);
            // The flag is restored even when the range data is invalid, so later selection changes
            // are not blocked.
            IsSelectionRangeValid = true;
        }
        public override RangeFilterSelection GetCurrentRange() {
            return RangeController.GetCurrentRange();
        }
        public RangeFilterSelection GetEntireRange() {
            return RangeController.GetEntireRange();
        }
        public override DashboardLayoutItem CreateLayoutItem() {
            return new RangeDashboardLayoutItem();
        }
        /// <summary>
        /// The value is normalized on the current scale and then formatted by the same scale; an
        /// empty string is returned before any scale exists.
        /// </summary>
        public string FormatText(object value) {
            if(_scale == null)
                return string.Empty;
            return _scale.ValueToString(_scale.GetNormalizedValue(value));
        }
        public double GetComparableValue(object realValue) {
            return _scale == null ? 0 : _scale.GetNormalizedValue(realValue);
        }
        /// <summary>
        /// A null start maps to 0 and a null end maps to 1, so an open bound reaches the scale
        /// edge. For example, (null, x) with x normalizing to 0.4 gives 0..0.4. Needs _scale to be
        /// set.
        /// </summary>
        public NormalizedRangeInfo GetNormalizedInfo(object selectionStart, object selectionEnd) {
            double min = selectionStart != null ? _scale.GetNormalizedMinValue(selectionStart) : 0;
            double max = selectionEnd != null ? _scale.GetNormalizedMaxValue(selectionEnd) : 1;
            return new NormalizedRangeInfo(min, max, RangeControlValidationType.Range, ChangedBoundType.Both);
        }
        public object GetRealValue(double comparable) {
            return new IntervalValue(null, null, comparable, null);
        }
        /// <summary>
        /// Builds one point per series template and axis point, so 2 templates over 3 axis points
        /// give 6 points. Only the first data member of each template is used for values.
        /// </summary>
        public IEnumerable<IRangeControlSeriesPoint> GetSeriesPoints(object axisY) {
            List<IRangeControlSeriesPoint> list = new List<IRangeControlSeriesPoint>();
            string summaryArgumentMember = ViewModel.Argument.SummaryArgumentMember ?? "Argument";
            IEnumerable<AxisPoint> axisPointData = _dataController.GetSeriesAxisPoints(ViewModel.SummarySeriesMember);
            foreach(ChartSeriesTemplateViewModel seriesModel in ViewModel.SeriesTemplates) {
                ChartSeriesConfigurator configurator = ChartSeriesConfigurator.CreateInstance(seriesModel, summaryArgumentMember, IgnoreEmptyArgument);
                foreach(AxisPoint axisPoint in axisPointData) {
                    RangeControlSeriesPoint point = new RangeControlSeriesPoint();
                    point.SeriesType = seriesModel.SeriesType.ToChartSeriesType();
                    point.Tag = axisPoint;
                    point.ValueDataMember = seriesModel.DataMembers[0];
                    RangeSeries series = new RangeSeries(axisPoint, axisY, seriesModel.DataMembers[0]);
                    // The series is put into the cache before GetDataSourceXPF is called, so the
                    // cache already holds this configurator when the data source is requested.
                    configuratorCache.Add(series, configurator);
                    ChartMultiDimensionalDataSourceBase dataSource = _dataController.GetDataSourceXPF(series, seriesModel);
                    dataSource.Properties.Add(new ChartColorXPFPropertyDescriptor(dataSource));
                    point.DataSource = dataSource;
                    Color color = dataSource.GetFirstArgumentColor();
                    // Area series pass true to ColorHelper.FromColor; all other types pass false.
                    bool isArea = seriesModel.SeriesType == ChartSeriesViewModelType.Area;
                    point.ArgumentColor = ColorHelper.FromColor(color, isArea);
                    list.Add(point);
                }
            }
            return list;
        }
        /// <summary>
        /// Changed is raised only when the controller reports that it accepted the new bounds.
        /// </summary>
        void SetRange(object left, object right) {
            if(RangeController.SetRange(left, right))
                RaiseChanged(false, true, true, XpfItemDataUpdateType.DataChanged);
        }
        /// <summary>
        /// Short-circuits to false on invalid range data before the scale is used.
        /// </summary>
        public bool ValidateSelectionRange(object selectionStart, object selectionEnd) {
            return IsValid && ValidateRangeInfo(GetNormalizedInfo(selectionStart, selectionEnd));
        }
        /// <summary>
        /// Builds a new scale from the range data and keeps the current selection, in three cases.
        /// If the old scale has the same type, the selection is normalized on the old scale and
        /// applied to the new one. If there is no old scale but both selection values are set,
        /// those are applied. Otherwise the controller range is normalized on the new scale itself.
        /// An old scale of another type carries nothing over.
        /// </summary>
        public void UpdateScale(double width) {
            IRangeClientScale newScale = RangeClientHelper.CreateScale(_rangeData, true);
            // With no scale from the helper, the old scale and selection stay as they are.
            if(newScale == null)
                return;
            // The ruler is built for the given width before the new scale is queried.
            newScale.GetRuler(width);

            if(_scale != null) {
                if(_scale.GetType() == newScale.GetType()) {
                    RangeFilterSelection selection = GetCurrentRange();
                    // Interval values are turned off only while the controller's plain bounds are
                    // normalized, then turned back on before GetMinValue and GetMaxValue convert
                    // back.
                    _scale.UseIntervalValues = false;
                    double oldMin = _scale.GetNormalizedMinValue(selection.Minimum);
                    double oldMax = _scale.GetNormalizedMaxValue(selection.Maximum);
                    _scale.UseIntervalValues = true;
                    UpdateScaleSelection(newScale, _scale.GetMinValue(oldMin), _scale.GetMaxValue(oldMax));
                    // The carried-over bounds are pushed to the controller, which may raise
                    // Changed.
                    SetRange(((IntervalValue)newScale.Min).Left, ((IntervalValue)newScale.Max).Right);
                }
            } else if(SelectionStart != null && SelectionEnd != null) {
                UpdateScaleSelection(newScale, SelectionStart, SelectionEnd);
            } else {
                RangeFilterSelection selection = GetCurrentRange();
                newScale.UseIntervalValues = false;
                double oldMin = newScale.GetNormalizedMinValue(selection.Minimum);
                double oldMax = newScale.GetNormalizedMaxValue(selection.Maximum);
                newScale.UseIntervalValues = true;
                object oldScaleMin = newScale.GetValue(oldMin);
                object oldScaleMax = newScale.GetValue(oldMax);
                UpdateScaleSelection(newScale, oldScaleMin, oldScaleMax);
            }
            // The scale is swapped only after the old one has been used to carry the selection,
            // and SetSelection then reads Min and Max from the new scale.
            _scale = newScale;
            SetSelection(new Tuple<object, object>(Min, Max));
        }
        void UpdateScaleSelection(IRangeClientScale newScale, object min, object max) {
            // Both bounds must be IntervalValue; the casts throw for any other type.
            newScale.ValidateRange(new NormalizedRangeInfo(((IntervalValue)min).NormalizedValue, ((IntervalValue)max).NormalizedValue, RangeControlValidationType.Range, ChangedBoundType.Both));
        }
        protected override InteractivityControllerBase CreateInteractivityController(DataDashboardItem dataDashboardItem) {
            return new RangeFilterInteractivityController((RangeFilterDashboardItem)dataDashboardItem, this);
        }
        protected override DashboardItemDataInfo LoadDataCore(XpfItemState state) {
            return XpfDataService.GetDashboardItemData(state);
        }
        protected override void OnClearMasterFilter() {
            base.OnClearMasterFilter();
            // Resets the selection to the full normalized span 0..1, using the Selected validation
            // type instead of Range.
            ValidateRangeInfo(new NormalizedRangeInfo(0, 1, RangeControlValidationType.Selected, ChangedBoundType.Both));
            // A fresh object never equals the previous token, so anything watching ChangeToken
            // sees a change.
            ChangeToken = new object();
            DateTimePeriodSelectedItem = null;
            ConfigureDialog();
        }
        protected override void OnDataLoaded(DashboardItemDataInfo result) {
            RangeFilterDashboardItemViewModel rangeModel = (RangeFilterDashboardItemViewModel)result.ViewModel;
            MultiDimensionalData mdData = result.MDData;
            // Order matters: the formatter needs the controller, the range data needs the
            // formatter, and Data goes last so IsReady turns true only once all three exist.
            _dataController = new RangeFilterViewerDataController(rangeModel, mdData, configuratorCache, new Dictionary<string, IList>(), false);
            _formatter = new RangeFilterFormatter(rangeModel.Argument, _dataController);
            _rangeData = RangeFilterDataHelper.CreateRangeData(mdData, rangeModel, _formatter);
            Data = result;
        }
        protected bool ValidateRangeInfo(NormalizedRangeInfo rangeInfo) {
            // Returns false when no scale exists yet.
            return _scale.Return(x => x.ValidateRange(rangeInfo), () => false);
        }
        /// <summary>
        /// Expects two elements, start then end. ValidateRange may null out-of-scale bounds in
        /// place before they are sent. On rejection the dialog dates are resynced from the current
        /// selection.
        /// </summary>
        public void SetRange(IList<object> range) {
            if(IsValid && ValidateRange(range)) {
                SetRange(range[0], range[1]);
                ChangeToken = new object();
            } else
                ConfigureDialog();
        }
        protected override void OnDateTimePeriodSelectedItemChanged(object newValue) {
            // Only string items are handled; a null or non-string item does nothing.
            string periodName = DateTimePeriodSelectedItem as string;
            if(periodName != null) {
                DateTimePeriodViewModel periodModel = ViewModel.DateTimePeriods.FirstOrDefault(p => p.Name == periodName);
                if(periodModel != null) {
                    // Lowering the flag makes InvalidateSelectionRange return early for any
                    // selection change during SetRange, so no extra update is registered.
                    IsSelectionRangeValid = false;
                    DateTime?[] dates = DateTimePeriodConterter.ToDate(GetPeriod(periodModel));
                    RangeFilterSelection selection = GetEntireRange();
                    // A period limit that converts to null falls back to the entire range bound.
                    // For example, a period with only a start uses the entire range maximum as its
                    // end.
                    SetRange(new object[] { dates[0] ?? (object)selection.Minimum, dates[1] ?? (object)selection.Maximum });
                    IsSelectionRangeValid = true;
                } else if(periodName == CustomDateTimePeriodName)
                    ShowCustomPeriodsDialog();
            }
        }
        public override void CustomRangePeriod() {
            ShowCustomPeriodsDialog();
        }
        /// <summary>
        /// Clears the period pick and raises change notifications before showing the dialog. The
        /// dialog service is attached to the dashboard control's behaviors only while the modal
        /// dialog runs. OK applies the dialog dates through SetRange; cancel resyncs the dates from
        /// the selection.
        /// </summary>
        void ShowCustomPeriodsDialog() {
            DateTimePeriodSelectedItem = null;
            RaisePropertyChanged("DateTimePeriodSelectedItem");
            RaisePropertiesChanged("DateTimePeriodNames");
            DialogService dialog = new DialogService();
            dialog.ViewTemplate = (DataTemplate)DashboardViewModel.DashboardControl.FindResource(new RangeItemThemeKeyExtension() { ResourceKey = RangeItemThemeKeys.CustomPeriodDialogWindowTemplate });
            dialog.DialogStyle = (Style)DashboardViewModel.DashboardControl.FindResource(new RangeItemThemeKeyExtension() { ResourceKey = RangeItemThemeKeys.CustomPeriodDialogWindowStyle });
            BehaviorCollection behaviors = Interaction.GetBehaviors(DashboardViewModel.DashboardControl);
            behaviors.Add(dialog);
            MessageResult result = dialog.ShowDialog(MessageButton.OKCancel, DashboardLocalizer.GetString(DashboardStringId.RangeFilterDatesDialogCaption), this);
            if(result == MessageResult.OK) {
                SetRange(new object[] { DialogStartDate, DialogEndDate });
            } else {
                ConfigureDialog();
            }
            behaviors.Remove(dialog);
        }
        /// <summary>
        /// Copies each view-model limit into a DashboardDateTimePeriodLimit; a missing start or end
        /// stays null.
        /// </summary>
        DashboardDateTimePeriod GetPeriod(DateTimePeriodViewModel periodModel) {
            DashboardDateTimePeriodLimit left = null;
            DashboardDateTimePeriodLimit right = null;
            if(periodModel.Start != null) {
                DateTimePeriodLimitViewModel limitModel = periodModel.Start;
                left = new DashboardDateTimePeriodLimit() { Date = limitModel.Date, Interval = limitModel.Interval, Offset = limitModel.Offset, Relative = limitModel.Relative };
            }
            if(periodModel.End != null) {
                DateTimePeriodLimitViewModel limitModel = periodModel.End;
                right = new DashboardDateTimePeriodLimit() { Date = limitModel.Date, Interval = limitModel.Interval, Offset = limitModel.Offset, Relative = limitModel.Relative };
            }
            return new DashboardDateTimePeriod() { Name = periodModel.Name, LeftLimit = left, RightLimit = right };
        }
        /// <summary>
        /// Normalizes both bounds and mutates the list. For Year grouping, a DateTime bound is
        /// replaced by its Year number. A bound outside 0..1 is dropped: a start normalizing to
        /// -0.2 gives min 0 and range[0] = null, so the caller sends null for that bound. Null
        /// bounds stay at 0 and 1.
        /// </summary>
        bool ValidateRange(IList<object> range) {
            double min = 0;
            double max = 1;
            if(range[0] != null) {
                object minValue;
                if(IsYearGroupInterval && range[0] is DateTime)
                    minValue = ((DateTime)range[0]).Year;
                else
                    minValue = range[0];
                min = _scale.GetNormalizedMinValue(minValue);
                if(min < 0 || min > 1) {
                    min = 0;
                    range[0] = null;
                }
            }
            if(range[1] != null) {
                object maxValue = null;
                if(IsYearGroupInterval && range[1] is DateTime)
                    maxValue = ((DateTime)range[1]).Year;
                else
                    maxValue = range[1];
                max = _scale.GetNormalizedMaxValue(maxValue);
                if(max < 0 || max > 1) {
                    max = 1;
                    range[1] = null;
                }
            }
            NormalizedRangeInfo rangeInfo = new NormalizedRangeInfo(min, max, RangeControlValidationType.Range, ChangedBoundType.Both);
            return _scale.ValidateRange(rangeInfo);
        }
        /// <summary>
        /// Forwards controller requests as a DataChanged update.
        /// </summary>
        void IRangeInteractivityClient.RaiseInteractivityPerformed(bool selectMasterFilterItem, bool selectAffectedItems, bool forceUpdate) {
            RaiseChanged(selectMasterFilterItem, selectAffectedItems, forceUpdate, XpfItemDataUpdateType.DataChanged);
        }
        void IRangeInteractivityClient.SetSelection(Tuple<object, object> selection) {
            SetSelection(selection);
        }
        /// <summary>
        /// Stores the bounds and then resyncs the dialog dates from them.
        /// </summary>
        void SetSelection(Tuple<object, object> selection) {
            SelectionStart = selection.Item1;
            SelectionEnd = selection.Item2;
            ConfigureDialog();
        }
        /// <summary>
        /// Does nothing unless periods are supported and both bounds are IntervalValue. DateTime
        /// bounds are copied directly. When both bounds are int years, as with year grouping, each
        /// becomes January 1 of that year and overrides the dates set just before.
        /// </summary>
        void ConfigureDialog() {
            if(!ViewModel.SupportDateTimePeriods)
                return;
            IntervalValue startValue = SelectionStart as IntervalValue;
            IntervalValue endValue = SelectionEnd as IntervalValue;
            if(startValue != null && endValue != null) {
                if(startValue.Left is DateTime)
                    DialogStartDate = (DateTime)startValue.Left;
                if(endValue.Right is DateTime)
                    DialogEndDate = (DateTime)endValue.Right;
                if(startValue.Left.GetType() == typeof(int) && endValue.Right.GetType() == typeof(int)) {
                    DialogStartDate = new DateTime((int)startValue.Left, 1, 1);
                    DialogEndDate = new DateTime((int)endValue.Right, 1, 1);
                }
            }
        }
        Tuple<object, object> IRangeInteractivityClient.GetSelection() {
            return new Tuple<object, object>(SelectionStart, SelectionEnd);
        }
        /// <summary>
        /// Returns the range filter's PDF export option names.
        /// </summary>
        public override IList<string> GetPdfProperties() {
            return PdfPropertiesContainer.ExportToPdfRangeFilterOptions;
        }
        /// <summary>
        /// The mouse handlers ignore their event arguments and only raise the matching base event.
        /// </summary>
        public void OnMouseUp(EventToCommandEventArgs args) {
            RaiseMouseUp();
        }
        public void OnMouseDown(EventToCommandEventArgs args) {
            RaiseMouseDown();
        }
        public void OnMouseDoubleClick(EventToCommandEventArgs args) {
            RaiseMouseDoubleClick();
        }
        public void OnMouseMove(EventToCommandEventArgs args) {
            RaiseMouseMove();
        }
    }
}
