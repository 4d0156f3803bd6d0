/*
 * Backs a dashboard grid item in WPF. It turns the loaded grid view model, the multidimensional
 * data and the conditional formatting model into the columns, totals and format conditions that a
 * GridControl binds to. Grid mouse, summary, display-text and hyperlink events arrive through
 * commands built in the constructor and become dashboard interactivity calls. LoadDataCore and
 * OnDataLoaded store the row source that the handlers index by list position. Selection passes
 * both ways as integer row indices into that source.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;
using DevExpress.Xpf.Grid;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Dashboard;
using DevExpress.Utils;
using DevExpress.Xpf.Editors;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Viewer;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.Data;
using DevExpress.DashboardCommon.Service;
using DevExpress.DashboardWpf;
using System.Windows.Media;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;

namespace DevExpress.DashboardWpf.Internal {
    [POCOViewModel]
    public class GridItemViewModelXpf : BaseDashboardItemViewModelXpf, IGridItemViewModel {
        /// <summary>
        /// Used as a set of field names whose bar condition hides the cell text; the values are
        /// null. It is refilled only while FormatConditions is enumerated, and Columns,
        /// IsBarOnlyColumn and OnCustomColumnDisplayText read it.
        /// </summary>
        Hashtable showBarOnlyColumns = new Hashtable();

        public override DashboardItemType ItemType {
            get { return DashboardItemType.Grid; }
        }

        /// <summary>
        /// The commands are created once here through virtual factory methods, so a subclass can
        /// swap a handler by overriding its factory.
        /// </summary>
        public GridItemViewModelXpf(object parent, string itemName)
            : base(parent, itemName) {
            CustomColumnDisplayTextCommand = CreateCustomColumnDisplayTextCommand();
            CustomSummaryCommand = CreateCustomSummaryCommand();
            MouseDoubleClickCommand = CreateMouseDoubleClickCommand();
            MouseUpCommand = CreateMouseUpCommand();
            MouseDownCommand = CreateMouseDownCommand();
            MouseMoveCommand = CreateMouseMoveCommand();
            NavigateCommand = CreateNavigateCommand();
        }

        public ICommand CustomColumnDisplayTextCommand { get; set; }

        public ICommand CustomSummaryCommand { get; set; }

        public ICommand MouseDoubleClickCommand { get; set; }

        public ICommand MouseUpCommand { get; set; }

        public ICommand MouseDownCommand { get; set; }

        public ICommand MouseMoveCommand { get; set; }

        public ICommand NavigateCommand { get; set; }

        public virtual IEnumerable<object> FormatConditions { get; protected set; }

        public virtual IList SelectedItems { get; set; }

        public virtual object CurrentItem { get; set; }

        public bool AllowInitiallyFocusedRow
        {
            get { return MasterFilterMode == DashboardItemMasterFilterMode.Single; }
        }

        bool IsSingleMasterFilterMode
        {
            get { return MasterFilterMode == DashboardItemMasterFilterMode.Single; }
        }

        /// <summary>
        /// Row navigation is offered only when interactivity is enabled; otherwise the grid gets no
        /// focus navigation.
        /// </summary>
        public GridViewNavigationStyle NavigationStyle
        {
            get
            {
                if (!IsInteractivityEnabled)
                    return GridViewNavigationStyle.None;
                return GridViewNavigationStyle.Row;
            }
        }

        /// <summary>
        /// Backed by multiSelectMode, which Update resets and OnMultiSelect toggles.
        /// </summary>
        public MultiSelectMode SelectionMode
        {
            get { return multiSelectMode; }
        }

        public IEnumerable Columns
        {
            get
            {
                // Each read builds a fresh list and stores it in columns, which Totals walks.
                // Totals therefore returns an empty list until Columns has been read.
                columns = new List<GridColumnViewModelXpf>();
                foreach (GridColumnViewModel column in ViewModel.Columns)
                    columns.Add(ViewModelSource.Create(() => new GridColumnViewModelXpf(this, column) { Formatter = GetColumnFormatter(column.DataId) }));
                // With conditional formatting, hidden columns are appended so that format
                // expressions can reference fields that are not shown. Each rule adds a column for
                // its format-condition measure, and each bar-only field adds a column for its
                // display-text companion. The shown GetFormatConditions is an iterator, so
                // assigning FormatConditions runs none of its body. The bar-only loop below sees
                // the set as the last enumeration of FormatConditions left it.
                if(ConditionalModel != null) {
                    FormatConditions = GetFormatConditions();
                    foreach(FormatRuleModelBase rule in ConditionalModel.RuleModels)
                        columns.Add(ViewModelSource.Create(() => new GridColumnViewModelXpf(this, new GridColumnViewModel() {DataId = rule.FormatConditionMeasureId}) { IsHiddenColumn = true }));
                    foreach(string fieldName in showBarOnlyColumns.Keys)
                        columns.Add(ViewModelSource.Create(() => new GridColumnViewModelXpf(this, new GridColumnViewModel() {DataId = fieldName + GridMultiDimensionalDataSource.DisplayTextPostfix}) { IsHiddenColumn = true }));
                }
                return columns;
            }
        }

        public bool HasTotals
        {
            get { return ViewModel.TotalsCount > 0; }
        }

        /// <summary>
        /// Yields one summary item for every total of every column in the list that Columns built
        /// last, hidden columns included, each carrying the column's DataId.
        /// </summary>
        public IEnumerable Totals
        {
            get
            {
                List<object> result = new List<object>();
                if (columns != null)
                    foreach (GridColumnViewModelXpf gridColumn in columns)
                    {
                        GridColumnViewModel column = gridColumn.ColumnViewModel;
                        foreach (var total in column.Totals)
                            result.Add(new GridSummaryItemViewModelXpf() { Total = total, DataId = column.DataId });
                    }
                return result;
            }
        }

        public virtual IEnumerable Data { get; set; }

        List<GridColumnViewModelXpf> columns;
        MultiDimensionalData mdData;
        GridMultiDimensionalDataSource dataSource;
        MultiSelectMode multiSelectMode;

        public TextWrapping TextWrapping
        {
            get { return ViewModel.WordWrap ?  TextWrapping.Wrap : TextWrapping.NoWrap; }
        }

        public GridDashboardItemViewModel ViewModel
        {
            get { return (GridDashboardItemViewModel)ItemViewModel; }
        }

        public virtual ConditionalFormattingModel ConditionalModel { get; protected set; }

        protected override bool IsVisualInteractivitySupported
        {
            get { return true; }
        }

        /// <summary>
        /// Does nothing in Manual width mode. Otherwise it best-fits every column, then turns each
        /// fitted pixel width into a star width of the same number. Columns keep their fitted
        /// proportions while stretching to the view: fitted widths 100 and 300 become a 1:3 share.
        /// In AutoFitToContents mode the fitted width also becomes the minimum, so a column cannot
        /// shrink below its content.
        /// </summary>
        public void BestFit(GridControl grid) {
            if(ViewModel.ColumnWidthMode != GridColumnWidthMode.Manual) {
                TableView view = (TableView)grid.View;
                view.BestFitColumns();
                // Batches the width changes into one update.
                grid.Columns.BeginUpdate();
                foreach(GridColumn column in grid.Columns) {
                    if(ViewModel.ColumnWidthMode == GridColumnWidthMode.AutoFitToContents)
                        column.MinWidth = column.Width.Value;
                    column.Width = new GridColumnWidth(column.Width.Value, GridColumnUnitType.Star);
                }
                grid.Columns.EndUpdate();
            }
        }

        /// <summary>
        /// Resets the selection mode from the master filter mode only when interactivity is
        /// enabled; otherwise the previous mode stays.
        /// </summary>
        public override void Update(XpfItemModel itemModel)
        {
            base.Update(itemModel);
            if (IsInteractivityEnabled)
                multiSelectMode = GetDefaultSelectMode(MasterFilterMode);
        }

        public override DashboardLayoutItem CreateLayoutItem()
        {
            return new GridDashboardLayoutItem();
        }

        public bool IsBarOnlyColumn(string fieldName) {
            return showBarOnlyColumns.ContainsKey(fieldName);
        }

        /// <summary>
        /// Yields one condition for each rule and for each style index the provider reports for
        /// that rule, so a rule with two style indexes yields two conditions. A row selects a style
        /// by a token such as 's3s' for style index 3 inside the rule's format-condition measure.
        /// The s delimiters keep 's1s' from matching inside 's12s'. Each enumeration clears and
        /// refills showBarOnlyColumns.
        /// </summary>
        public virtual IEnumerable<object> GetFormatConditions() {
            DevExpress.Xpf.Dashboard.Themes.GridItemThemeKeys defaultColorKey = DevExpress.Xpf.Dashboard.Themes.GridItemThemeKeys.DefaultBackgroundColor;
            // The theme's default background color is passed to every format the provider builds.
            Color defaultBackColor = (Color)this.FindResource(defaultColorKey);
            FormatConditionProvider formatProvider = new FormatConditionProvider(this, ConditionalModel);
            showBarOnlyColumns.Clear();
            for(int ruleIndex = 0; ruleIndex < ConditionalModel.RuleModels.Count; ruleIndex++) {
                var styleIndexes = formatProvider.GetStyleIndexes(ruleIndex);
                foreach(var styleIndex in styleIndexes) {
                    StyleSettingsModel settings = ConditionalModel.FormatConditionStyleSettings[styleIndex];
                    GridFormatRuleModel rule = (GridFormatRuleModel)ConditionalModel.RuleModels[ruleIndex];
                    // Bar rules draw from the normalized value measure and use the style token
                    // only as a selective expression; other rules use the token test as their
                    // expression. A bar with ShowBarOnly marks its target field once, and
                    // OnCustomColumnDisplayText then blanks that field's text.
                    if(rule.ConditionModel is BarConditionModel) {
                        if(((BarConditionModel)rule.ConditionModel).BarOptions.ShowBarOnly && !showBarOnlyColumns.Contains(rule.ApplyToDataId))
                            AddShowBarOnlyColumn(rule.ApplyToDataId);
                        yield return new GridFormatConditionInfo() { Rule = rule, StyleSettingsModel = settings, Expression = string.Format("[{0}]", rule.NormalizedValueMeasureId), SelectiveExpression = string.Format("Contains([{0}], 's{1}s')", rule.FormatConditionMeasureId, styleIndex), Format = formatProvider.GetBarConditionFormat(rule.ConditionModel, settings, defaultBackColor) };
                    }
                    else
                        yield return new GridFormatConditionInfo() { Rule = rule, StyleSettingsModel = settings, Expression = string.Format("Contains([{0}], 's{1}s')", rule.FormatConditionMeasureId, styleIndex), Format = formatProvider.GetConditionFormat(rule.ConditionModel, settings, defaultBackColor) };
                }
            }
        }

        void AddShowBarOnlyColumn(string fieldName) {
            showBarOnlyColumns.Add(fieldName, null);
        }

        /// <summary>
        /// The factories wrap the public handlers in DelegateCommands typed to the event arguments
        /// that the view passes.
        /// </summary>
        protected virtual ICommand CreateCustomColumnDisplayTextCommand()
        {
            return new DelegateCommand<CustomColumnDisplayTextEventArgs>((args) => OnCustomColumnDisplayText(args));
        }

        protected virtual ICommand CreateCustomSummaryCommand()
        {
            return new DelegateCommand<ItemEventArgsBase<CustomSummaryEventArgs>>((args) => OnCustomSummary(args));
        }

        protected virtual ICommand CreateMouseDoubleClickCommand()
        {
            return new DelegateCommand<ItemEventArgsBase<MouseButtonEventArgs>>((args) => OnGridMouseDoubleClick(args));
        }

        protected virtual ICommand CreateMouseUpCommand()
        {
            return new DelegateCommand<ItemEventArgsBase<MouseButtonEventArgs>>((args) => OnGridMouseUp(args));
        }

        protected virtual ICommand CreateMouseDownCommand()
        {
            return new DelegateCommand<ItemEventArgsBase<MouseButtonEventArgs>>((args) => OnGridMouseDown(args));
        }

        protected virtual ICommand CreateMouseMoveCommand()
        {
            return new DelegateCommand<ItemEventArgsBase<MouseEventArgs>>(args => OnGridMouseMove(args));
        }

        protected virtual ICommand CreateNavigateCommand()
        {
            // Hands the original hyperlink event and the row index to OnNavigate.
            return new DelegateCommand<GridHyperlinkNavigationEventArgs>(args => OnNavigate(args.OriginalEvent, args.RowIndex));
        }

        /// <summary>
        /// A negative list source index has no row in dataSource, so the text comes from the value
        /// itself: special values first, then the column's formatter. The grid's own text is kept
        /// when neither yields a non-empty string. An index at or past dataSource.Count is left
        /// untouched. Otherwise the text is read from the row's companion property named field plus
        /// DisplayTextPostfix, and bar-only fields get an empty string so that only the bar shows.
        /// </summary>
        public void OnCustomColumnDisplayText(CustomColumnDisplayTextEventArgs args)
        {
            string displayText;
            if (args.ListSourceIndex < 0)
            {
                if (!SpecialValuesHelper.TryGetDisplayText(args.Value, out displayText))
                {
                    GridColumnViewModelXpf column = args.Column.DataContext as GridColumnViewModelXpf;
                    if (column != null && column.Formatter != null)
                        displayText = column.Formatter.Format(args.Value);
                }

                if (!string.IsNullOrEmpty(displayText))
                    args.DisplayText = displayText;
                return;
            }
            if (args.ListSourceIndex >= dataSource.Count)
            {
                return;
            }

            string columnDisplayTextDataId = args.Column.FieldName + GridMultiDimensionalDataSource.DisplayTextPostfix;
            if (dataSource.Properties.Contains(columnDisplayTextDataId))
            {
                displayText = dataSource.Properties[columnDisplayTextDataId].GetValue(dataSource[args.ListSourceIndex]).ToString();
                args.DisplayText = showBarOnlyColumns.Contains(args.Column.FieldName) ? string.Empty : displayText;
            }
        }

        /// <summary>
        /// Returns null before data is loaded. The id is looked up as a dimension, then as a
        /// measure, then as a delta, and a later match replaces an earlier one, so a delta's
        /// display format wins over a measure with the same id. A numeric format is preferred over
        /// a date-time one, and any other format yields no formatter.
        /// </summary>
        FormatterBase GetColumnFormatter(string columnId) {
            if (mdData == null)
                return null;
            ValueFormatViewModel format = null;
            DimensionDescriptor dimension = mdData.GetDimensionDescriptorByID(columnId);
            if (dimension != null)
                format = dimension.InternalDescriptor.Format;
            MeasureDescriptor measure = mdData.GetMeasureDescriptorByID(columnId);
            if (measure != null)
                format = measure.InternalDescriptor.Format;
            DeltaDescriptor delta = mdData.GetDeltaDescriptorById(columnId);
            if (delta != null)
                format = new ValueFormatViewModel(delta.InternalDescriptor.DisplayFormat);

            if (format != null)
            {
                if (format.NumericFormat != null) return NumericFormatter.CreateInstance(format.NumericFormat);
                if (format.DateTimeFormat != null) return DateTimeFormatter.CreateInstance(format.DateTimeFormat);
            }
            return null;
        }

        /// <summary>
        /// Replaces the grid's computed total with the display text of the value that the
        /// multidimensional data holds for the summary item's Tag id. That data comes from Data,
        /// not from the mdData field. Nothing happens when Data is not a GridDataTypedList.
        /// </summary>
        public void OnCustomSummary(ItemEventArgsBase<CustomSummaryEventArgs> e)
        {
            var args = e.OriginalEvent;
            GridDataTypedList data = Data as GridDataTypedList;
            if (data != null)
            {
                MultiDimensionalData mdData = data.MdData;
                GridSummaryItem summaryItem = (GridSummaryItem)args.Item;
                var dataId = summaryItem.Tag.ToString();
                var val = mdData.GetValue(dataId);
                string text = val.DisplayText;
                args.TotalValue = text;
                args.TotalValueReady = true;
            }
        }

        /// <summary>
        /// A double click on a row maps its row handle to a list index, then to the row's AxisPoint
        /// in dataSource, and marks the event handled. Once the button check passes, the public
        /// double-click event is raised whether or not a row was hit, with point info built lazily
        /// by the lambda.
        /// </summary>
        public void OnGridMouseDoubleClick(ItemEventArgsBase<MouseButtonEventArgs> args) {
            if(!CheckMouseButtonEventArgs(args.OriginalEvent))
                return;
            GridControl gridControl = (GridControl)args.Sender;
            int rowHandle = gridControl.View.GetRowHandleByMouseEventArgs(args.OriginalEvent);
            if(rowHandle != GridControl.InvalidRowHandle) {
                ProcessMouseDoubleClick(args.OriginalEvent, new AxisPointTuple((AxisPoint)dataSource[gridControl.GetListIndexByRowHandle(rowHandle)]));
                args.OriginalEvent.Handled = true;
            }
            RaiseMouseDoubleClick(() => GetDataPointInfo((GridControl)args.Sender, args.OriginalEvent));
        }

        /// <summary>
        /// Selected items are read as integer indices into dataSource, matching what SetSelection
        /// assigns. When the grid has no SelectedItems, the current item alone is used. The
        /// collected points reach ProcessMouseClick only when the click hit a row.
        /// </summary>
        public void OnGridMouseUp(ItemEventArgsBase<MouseButtonEventArgs> args)
        {
            if (!CheckMouseButtonEventArgs(args.OriginalEvent))
                return;
            GridControl gridControl = (GridControl)args.Sender;
            int rowHandle = gridControl.View.GetRowHandleByMouseEventArgs(args.OriginalEvent);
            if (rowHandle != GridControl.InvalidRowHandle)
            {
                List<AxisPointTuple> selectedPoints = new List<AxisPointTuple>();
                if (gridControl.SelectedItems != null)
                {
                    foreach (int i in gridControl.SelectedItems)
                    {
                        selectedPoints.Add(new AxisPointTuple((AxisPoint)dataSource[i]));
                    }

                }
                else if (gridControl.CurrentItem != null)
                {
                    selectedPoints.Add(new AxisPointTuple((AxisPoint)dataSource[(int)gridControl.CurrentItem]));
                }
                ProcessMouseClick(selectedPoints);
                args.OriginalEvent.Handled = true;
            }
            RaiseMouseUp(() => GetDataPointInfo((GridControl)args.Sender, args.OriginalEvent));
        }

        public void OnGridMouseDown(ItemEventArgsBase<MouseButtonEventArgs> args) {
            RaiseMouseDown(() => GetDataPointInfo((GridControl)args.Sender, args.OriginalEvent));
        }

        public void OnGridMouseMove(ItemEventArgsBase<MouseEventArgs> args) {
            RaiseMouseMove(() => GetDataPointInfo((GridControl)args.Sender, args.OriginalEvent));
        }

        /// <summary>
        /// Returns null when the pointer is not over a row or no rows are loaded. The row's
        /// dimension values go under the key Default. Measure and sparkline columns are listed as
        /// measures, delta columns as deltas, and other column types are left out.
        /// </summary>
        private DataPointInfo GetDataPointInfo(GridControl gridControl, MouseEventArgs args)
        {
            int rowHandle = gridControl.View.GetRowHandleByMouseEventArgs(args);
            if (rowHandle != GridControl.InvalidRowHandle && dataSource != null && dataSource.Count > 0)
            {
                DataPointInfo info = new DataPointInfo();
                IList values = GetValues(gridControl.GetListIndexByRowHandle(rowHandle));
                if (values != null)
                    info.DimensionValues.Add("Default", values);
                foreach (GridColumnViewModel column in ViewModel.Columns)
                    switch (column.ColumnType)
                    {
                        case GridColumnType.Measure:
                        case GridColumnType.Sparkline:
                            info.Measures.Add(column.DataId);
                            break;
                        case GridColumnType.Delta:
                            info.Deltas.Add(column.DataId);
                            break;
                    }
                return info;
            }
            return null;

        }

        /// <summary>
        /// When the interactivity controller reports an actual dimension id, the row's point is
        /// replaced by its ancestor at that dimension, and the values returned are those of that
        /// level. A null id keeps the row's own point.
        /// </summary>
        IList GetValues(int listIndex)
        {
            if (dataSource == null || dataSource.Count <= 0)
            {
                return null;
            }

            AxisPoint axisPoint = (AxisPoint)dataSource[listIndex];
            var outerHierarchyId = this.InteractivityController.GetActualDimensionId();

            AxisPoint result = outerHierarchyId == null ? axisPoint : AxisPoint.GetParent(axisPoint, outerHierarchyId);

            return this.InteractivityController.GetActualDimensionValues(result);
        }

        /// <summary>
        /// Toggles between MultipleRow and the default mode. In Multiple master filter mode it goes
        /// Row, MultipleRow, Row; in Single mode it goes None, MultipleRow, None.
        /// </summary>
        protected override void OnMultiSelect(){
            base.OnMultiSelect();
            if(multiSelectMode == MultiSelectMode.MultipleRow) {
                multiSelectMode = GetDefaultSelectMode(MasterFilterMode);
            }
            else {
                multiSelectMode = MultiSelectMode.MultipleRow;
            }
        }
        /// <summary>
        /// Stores the data source as soon as data is fetched; OnDataLoaded stores it again from the
        /// result it receives.
        /// </summary>
        protected override DashboardItemDataInfo LoadDataCore(XpfItemState state) {
            DashboardItemDataInfo result = XpfDataService.GetGridData(state);
            InitializeDataSource(result);
            return result;
        }
        /// <summary>
        /// ConditionalModel is set before Columns is raised because the Columns getter reads it.
        /// Columns is raised before Totals because Totals walks the list that Columns builds.
        /// </summary>
        protected override void OnDataLoaded(DashboardItemDataInfo result) {
            InitializeDataSource(result);
            ConditionalModel = result.ConditionalModel;
            Data = new GridDataTypedList(result);
            RaisePropertyChanged(() => Columns);
            RaisePropertiesChanged("NavigationStyle", "HasTotals", "Totals");
        }
        
        /// <summary>
        /// mdData feeds GetColumnFormatter, and dataSource feeds every row lookup in the event
        /// handlers.
        /// </summary>
        void InitializeDataSource(DashboardItemDataInfo data) {
            mdData = data.MDData;
            dataSource = (GridMultiDimensionalDataSource)data.Data;
        }

        /// <summary>
        /// The clicked editor's cell leads to its column view model, whose HyperlinkUrlDataId names
        /// the data property that holds the URL for row rowIndex.
        /// </summary>
        public void OnNavigate(HyperlinkEditRequestNavigationEventArgs args, int rowIndex) {
            EditGridCellData cellData = (EditGridCellData)((HyperlinkEdit)args.OriginalSource).DataContext;
            GridColumnViewModelXpf column = (GridColumnViewModelXpf)((GridColumnData)cellData).Column.DataContext;
            PropertyDescriptor descriptor = dataSource.Properties[column.HyperlinkUrlDataId];
            args.NavigationUrl = descriptor.GetValue(dataSource[rowIndex]).ToString();
        }

        /// <summary>
        /// Multiple master filter mode allows row selection; any other mode gives None.
        /// </summary>
        MultiSelectMode GetDefaultSelectMode(DashboardItemMasterFilterMode mode) {
            return mode == DashboardItemMasterFilterMode.Multiple ? MultiSelectMode.Row : MultiSelectMode.None;
        }

        /// <summary>
        /// Each tuple may map to several row indices. In Single master filter mode only the first
        /// index becomes CurrentItem, or -1 when nothing matched. Otherwise the whole list becomes
        /// SelectedItems, which OnGridMouseUp reads back as integers.
        /// </summary>
        protected override void SetSelection(List<AxisPointTuple> values) {
            List<int> newSelection = new List<int>();
            foreach (AxisPointTuple tuple in values)
                newSelection.AddRange(dataSource.GetRowIndices(tuple.AxisPoints));
            if (IsSingleMasterFilterMode)
                CurrentItem = newSelection.Count > 0 ? newSelection[0] : -1;
            else
                SelectedItems = newSelection;
        }

        /// <summary>
        /// Resolves a grid theme resource for the current theme through the dashboard control's
        /// resource lookup.
        /// </summary>
        object FindResource(DevExpress.Xpf.Dashboard.Themes.GridItemThemeKeys key) {
            DashboardControl dashboardControl = DashboardViewModel.DashboardControl;
            return dashboardControl.FindResource(new DevExpress.Xpf.Dashboard.Themes.GridItemThemeKeyExtension() { ResourceKey = key, ThemeName = GetThemeName() });
        }

        public override IList<string> GetPdfProperties() {
            return PdfPropertiesContainer.ExportToPdfGridOptions;
        }

        /// <summary>
        /// Captures the live grid's filter string and the sort order of each sorted field. From a
        /// TableView it also captures the filter panel text, the identifying values of the top
        /// visible row, the relative column widths and the first visible column's index.
        /// </summary>
        protected override void PrepareClientState(ItemViewerClientState state, ILayoutItemProviderService service) {
            base.PrepareClientState(state, service);
            GridControl gridControl = LayoutHelper.FindElementByType<GridControl>(service.FrameworkElement);
            state.GridActiveFilterString = gridControl.FilterString;
            TableView tableView = gridControl.View as TableView;
            if (tableView != null) { 
                state.GridFilterPanelText = tableView.FilterPanelText;
                int topRowIndex = tableView.TopRowIndex;
                // The top row is saved by the values of its row identificator members rather than
                // by its index, one value per member.
                string[] rowIdentificatorDataMembers = ViewModel.RowIdentificatorDataMembers;
                object[] values = new object[rowIdentificatorDataMembers.Length];
                for (int i = 0; i < values.Length; i++) {
                    values[i] = gridControl.GetCellValue(gridControl.GetRowHandleByVisibleIndex(topRowIndex), rowIdentificatorDataMembers[i]);
                }
                state.VScrollingState = new ScrollingState() { PositionListSourceRow = values };
                WidthOptions options = new WidthOptions() { Mode = GridColumnWidthMode.Manual };
                // Each view-model column is paired with the visible column at the same position.
                // Its weight is its share of the view width: 150 of 600 pixels gives 0.25.
                for (int i = 0; i < ViewModel.Columns.Count; ++i) {
                    GridColumn column = tableView.VisibleColumns[i];
                    GridColumnViewModel columnViewModel = ViewModel.Columns[i];
                    options.ColumnsOptions.Add(new ColumnWidthOptions() { WidthType = columnViewModel.WidthType, ActualIndex = columnViewModel.ActualIndex, Weight = (column.ActualWidth / tableView.ActualWidth), FixedWidth = columnViewModel.FixedWidth });
                }
                state.SpecificState = new Dictionary<string, object>() { { "ColumnsWidthOptionsState", options } };
                GridColumn firstColumn = tableView.VisibleColumns.FirstOrDefault();
                if (firstColumn != null) {
                    state.HScrollingState = new ScrollingState() { PositionListSourceRow = new object[] { firstColumn.VisibleIndex } };
                }
            }
            Dictionary<string, ColumnSortOrder> sortInfo = new Dictionary<string, ColumnSortOrder>();
            foreach (GridSortInfo info in gridControl.SortInfo) {
                // Grid sort directions become Ascending or Descending, keyed by field name.
                sortInfo.Add(info.FieldName, info.SortOrder == ListSortDirection.Ascending ? ColumnSortOrder.Ascending : ColumnSortOrder.Descending);
            }
            state.GridColumnSortInfo = sortInfo;
        }
    }
}
