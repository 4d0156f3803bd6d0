/*
 * View models for dashboard items in the WPF viewer. Axis formatter classes turn axis values into
 * label text, and the scatter chart model builds point labels, crosshair text and data point info
 * by casting its data controller to the scatter controller. ChartSeriesItem maps an ordered list
 * of value data members onto value, high, low, open and close roles. The combo box and custom
 * items get their data through XpfDataService. The generic filter element base turns loaded filter
 * info into an item collection and sends user selection to its
 * FilterElementInteractivityController.
 */
namespace DevExpress.DashboardWpf.Internal {
	using DevExpress.DashboardCommon.Viewer;
	using DevExpress.Xpf.Charts;
	using System;
	
	
	/// <summary>
	/// Common base for axis label formatters. Each subclass formats a value given the axis it
	/// belongs to; among the shown subclasses, only AxisXArgumentFormatter reads DataController.
	/// </summary>
	public abstract class AxisFormatterBase : IAxisFormatter {
		
		public DevExpress.DashboardCommon.Viewer.ChartViewerDataControllerBase DataController {get; set;}
		public abstract string Format(object value, Axis2D axis) ;
		protected AxisFormatterBase() {
		}
	}
	
	public class AxisXArgumentFormatter : AxisFormatterBase {
		
		private DevExpress.DashboardCommon.Native.FormatterBase formatter;
		
		public AxisXArgumentFormatter(DevExpress.DashboardCommon.Native.FormatterBase formatter) {
			this.formatter = formatter;
		}
		/// <summary>
		/// A null DataController, or one whose argument type is not Continuous, uses the wrapped
		/// formatter, and a null formatter gives an empty string. Continuous arguments skip the
		/// wrapped formatter and take the controller's argument display text.
		/// </summary>
		public override string Format(object value, Axis2D axis) {
			if ((this.DataController == null)
						|| (this.DataController.ArgumentType != DevExpress.DashboardCommon.ViewModel.ChartArgumentType.Continuous)) {
				return DevExpress.Mvvm.Native.MayBe.Return(this.formatter, (x) => {
					return x.Format(value);
				}, () => {
					return string.Empty;
				});
			}
			return this.DataController.GetArgumentDisplayText(value);
		}
	}
	
	public class CustomAxisFormatter : AxisFormatterBase {
		
		private DevExpress.DashboardCommon.Native.FormatterBase formatter;
		
		public CustomAxisFormatter(DevExpress.DashboardCommon.ViewModel.NumericFormatViewModel formatModel) {
			// The formatter is built once from the format model here, so later changes to that
			// model do not reach this instance.
			this.formatter = DevExpress.DashboardCommon.Native.NumericFormatter.CreateInstance(formatModel);
		}
		public override string Format(object value, Axis2D axis) {
			return this.formatter.Format(value);
		}
	}
	
	public class PercentAxisFormatter : AxisFormatterBase {
		/// <summary>
		/// Holds no state; a fresh percent formatter is made on every call.
		/// </summary>
		public override string Format(object value, Axis2D axis) {
			DevExpress.DashboardCommon.Native.FormatterBase formatter = new DevExpress.DashboardCommon.Native.NumericAxisPercentFormatter();
			return formatter.Format(value);
		}
	}
	
	public class ScientificAxisFormatter : AxisFormatterBase {
		/// <summary>
		/// Holds no state; a fresh scientific formatter is made on every call.
		/// </summary>
		public override string Format(object value, Axis2D axis) {
			DevExpress.DashboardCommon.Native.FormatterBase formatter = new DevExpress.DashboardCommon.Native.NumericAxisScientificFormatter();
			return formatter.Format(value);
		}
	}
	
	public class AxisFormatter : AxisFormatterBase {
		/// <summary>
		/// The formatter is rebuilt on every call from the current thread culture and the axis's
		/// current visible minimum and maximum, so labels follow the range shown at that moment.
		/// The (double) casts unbox, so both range values must be boxed doubles or the cast throws
		/// InvalidCastException.
		/// </summary>
		public override string Format(object value, Axis2D axis) {
			Range minMax = axis.ActualVisualRange;
			DevExpress.DashboardCommon.Native.FormatterBase formatter = DevExpress.DashboardCommon.Native.NumericFormatter.CreateInstance(System.Threading.Thread.CurrentThread.CurrentCulture, (double)minMax.ActualMinValue, (double)minMax.ActualMaxValue);
			return formatter.Format(value);
		}
	}
	
	public class ChartLegendViewModelXpf {
		public virtual System.Nullable<bool> Visible {get; set;}
		public virtual HorizontalPosition HorizontalPosition {get; set;}
		public virtual VerticalPosition VerticalPosition {get; set;}
		public virtual System.Windows.Controls.Orientation Orientation {get; set;}
		public ChartLegendViewModelXpf() {
			// The legend starts hidden; Visible is nullable but is set to false rather than left
			// null.
			this.Visible = false;
		}
	}
	
	public class LegendItem {
		
		public string Text {get; set;}
		
		public System.Windows.Media.SolidColorBrush Color {get; set;}
	}
	
	public class PaneViewModelXpf {
		
		public string Name {get; set;}
		
		public DevExpress.Xpf.Charts.ScrollBarAlignment Alignment {get; set;}
	}
	
	/// <summary>
	/// Chart item view model for scatter charts. Labels and crosshair text come from the scatter
	/// data controller instead of the per-series display texts.
	/// </summary>
	public class ScatterChartItemViewModelXpf : ChartItemViewModelXpf {
		
		public ScatterChartItemViewModelXpf(object parent, string itemName, DevExpress.DashboardCommon.DashboardItem dashboardItem) : 
				base(parent, itemName, dashboardItem) {
		}
		public override CrosshairLabelMode CrosshairLabelMode {
			get {
				// One crosshair label is shared by all series instead of one label per series.
				return CrosshairLabelMode.ShowCommonForAllSeries;
			}
		}
		public DevExpress.DashboardCommon.ViewModel.ScatterChartDashboardItemViewModel ScatterViewModel {
			get {
				// Direct cast: it throws if ChartViewModel is not a scatter view model.
				return ((DevExpress.DashboardCommon.ViewModel.ScatterChartDashboardItemViewModel)(this.ChartViewModel));
			}
		}
		public override DashboardItemType ItemType {
			get {
				return DashboardItemType.ScatterChart;
			}
		}
		/// <summary>
		/// Checked in priority order: an explicit numeric format, then percent, then scientific,
		/// then the default range-based formatter. For example, with no numeric format and both
		/// percent and scientific flags set, the result is a PercentAxisFormatter.
		/// </summary>
		protected override AxisFormatterBase CreateAxisXFormatter() {
			if ((this.ScatterViewModel.AxisX.Format.NumericFormat != null)) {
				return new CustomAxisFormatter(this.ScatterViewModel.AxisX.Format.NumericFormat);
			}
			if (this.ScatterViewModel.AxisXPercentValues) {
				return new PercentAxisFormatter();
			}
			if (this.ScatterViewModel.AxisXScientificValues) {
				return new ScientificAxisFormatter();
			}
			return new AxisFormatter();
		}
		/// <summary>
		/// Expects the point's Tag to hold its argument AxisPoint and the series' Tag to hold a
		/// ChartSeriesItem whose Holder is set; otherwise the casts or the Holder access fail.
		/// LabelText is replaced only when point labels are shown and the content type matches a
		/// case. Combined content joins parts as "argument: weight" or "argument: values".
		/// Interactivity rendering runs in every case.
		/// </summary>
		public override void OnCustomDrawSeriesPoint(CustomDrawSeriesPointEventArgs args) {
			SeriesPoint seriesPoint = args.SeriesPoint;
			Series series = args.Series;
			DevExpress.DashboardCommon.ViewerData.AxisPoint argumentAxisPoint = ((DevExpress.DashboardCommon.ViewerData.AxisPoint)(seriesPoint.Tag));
			DevExpress.DashboardCommon.ViewModel.ChartSeriesTemplateViewModel seriesModel = ((ChartSeriesItem)(series.Tag)).Holder.ViewModel;
			if (((seriesModel != null) 
						&& seriesModel.PointLabel.ShowPointLabels)) {
				switch (seriesModel.PointLabel.ScatterContent) {
					case DevExpress.DashboardCommon.ScatterPointLabelContentType.Argument:
						args.LabelText = this.GetArgumentText(argumentAxisPoint);
						break;
					case DevExpress.DashboardCommon.ScatterPointLabelContentType.Weight:
						args.LabelText = this.GetWeightText(argumentAxisPoint);
						break;
					case DevExpress.DashboardCommon.ScatterPointLabelContentType.Values:
						args.LabelText = this.GetValuesText(argumentAxisPoint);
						break;
					case DevExpress.DashboardCommon.ScatterPointLabelContentType.ArgumentAndWeight:
						args.LabelText = string.Format("{0}: {1}", this.GetArgumentText(argumentAxisPoint), this.GetWeightText(argumentAxisPoint));
						break;
					case DevExpress.DashboardCommon.ScatterPointLabelContentType.ArgumentAndValues:
						args.LabelText = string.Format("{0}: {1}", this.GetArgumentText(argumentAxisPoint), this.GetValuesText(argumentAxisPoint));
						break;
				}
			}
			this.OnInteractivityRendering(args);
		}
		protected override string GetCrosshairLabelElementText(Series series, DevExpress.DashboardCommon.ViewerData.AxisPoint argumentAxisPoint, string[] displayTexts) {
			// The series and displayTexts arguments are ignored; the scatter controller builds the
			// whole label from the argument point.
			return ((DevExpress.DashboardCommon.Viewer.ScatterChartViewerDataController)(this.dataController)).GetCrosshairLabelElementText(argumentAxisPoint);
		}
		/// <summary>
		/// Hit-tests the mouse position in point selection mode and returns null when no tuple is
		/// found there.
		/// </summary>
		public override DataPointInfo GetDataPointInfo(ChartControl chartControl, System.Windows.Input.MouseEventArgs args) {
			DataPointInfo info = new DataPointInfo();
			System.Windows.Point point = args.GetPosition(chartControl);
			DevExpress.DashboardCommon.ViewerData.AxisPointTuple axisPointTuple = ChartItemViewModelXpf.GetAxisPointTuple(chartControl, DevExpress.DashboardCommon.ViewModel.ChartSelectionModeViewModel.Point, point);
			if (axisPointTuple != null) {
				DevExpress.DashboardCommon.ViewerData.AxisPoint argumentPoint = axisPointTuple.GetAxisPoint("Argument");
				if (argumentPoint != null) {
					// The Argument dimension is added only when the tuple has an argument point.
					info.DimensionValues.Add("Argument", this.GetDataPointPath(argumentPoint));
				}
				// Measures are the X axis member followed by the data members of the first series
				// template of the first pane, so at least one pane and one template must exist.
				// Distinct keeps first occurrences in order: X member A with template members A
				// and B gives A, B.
				System.Collections.Generic.List<string> measures = new System.Collections.Generic.List<string>() {
						this.ScatterViewModel.AxisXDataMember};
				measures.AddRange(this.ScatterViewModel.Panes[0].SeriesTemplates[0].DataMembers);
				info.Measures.AddRange(System.Linq.Enumerable.Distinct(measures));
				return info;
			}
			return null;
		}
		private string GetArgumentText(DevExpress.DashboardCommon.ViewerData.AxisPoint argumentAxisPoint) {
			// Passes ", " as the separator used when the argument text is built.
			return ((DevExpress.DashboardCommon.Viewer.ChartViewerDataControllerBase)(this.dataController)).GetSeriesPointArgumentText(argumentAxisPoint, ", ");
		}
		private string GetWeightText(DevExpress.DashboardCommon.ViewerData.AxisPoint argumentAxisPoint) {
			return ((DevExpress.DashboardCommon.Viewer.ScatterChartViewerDataController)(this.dataController)).GetWeightDisplayText(argumentAxisPoint);
		}
		private string GetValuesText(DevExpress.DashboardCommon.ViewerData.AxisPoint argumentAxisPoint) {
			// Value texts are joined with " - ", so two values become "x - y".
			return string.Join(" - ", ((DevExpress.DashboardCommon.Viewer.ScatterChartViewerDataController)(this.dataController)).GetValueDisplayTexts(argumentAxisPoint));
		}
	}
	
	/// <summary>
	/// Binding data for one chart series. The order of ValueDataMembers decides which member fills
	/// each role, so members must be added in the order the series type expects.
	/// </summary>
	public class ChartSeriesItem : IChartSeriesItem {
		
		private readonly System.Collections.Generic.List<string> valueDataMembers = new System.Collections.Generic.List<string>();
		
		private readonly DataFilterCollection dataFilters = new DataFilterCollection();
		
		private readonly PaneViewModelXpf pane;
		
		private readonly AxisYViewModelXpf axisY;
		
		private readonly DevExpress.DashboardCommon.ViewModel.ChartSeriesViewModelType seriesType;
		
		public DevExpress.DashboardCommon.Viewer.ChartMultiDimensionalDataSourceBase SeriesData {get; set;}
		
		public PaneViewModelXpf Pane {
			get {
				return this.pane;
			}
		}
		
		public AxisYViewModelXpf AxisY {
			get {
				return this.axisY;
			}
		}
		
		public DevExpress.DashboardCommon.ViewModel.ChartSeriesViewModelType SeriesType {
			get {
				return this.seriesType;
			}
		}
		
		public string ArgumentDataMember {get; set;}
		
		public string ColorDataMember {get; set;}
		
		public System.Collections.Generic.List<string> ValueDataMembers {
			get {
				return this.valueDataMembers;
			}
		}
		
		public string ValueDataMember {
			get {
				// Throws when no value members have been added.
				return this.valueDataMembers[0];
			}
		}
		
		public string Value2DataMember {
			get {
				// Returns null instead of throwing when there is no second member.
				if ((this.valueDataMembers.Count <= 1)) {
					return null;
				}
				return this.valueDataMembers[1];
			}
		}
		
		public string OpenValueDataMember {
			get {
				// Always the first member, whatever the series type.
				return this.valueDataMembers[0];
			}
		}
		
		public string HighValueDataMember {
			get {
				// Stock series keep high, low and close at indexes 0 to 2. Other series keep open
				// at 0, then high, low and close at 1 to 3.
				if ((this.seriesType == DevExpress.DashboardCommon.ViewModel.ChartSeriesViewModelType.Stock)) {
					return this.valueDataMembers[0];
				}
				return this.valueDataMembers[1];
			}
		}
		
		public string LowValueDataMember {
			get {
				if ((this.seriesType == DevExpress.DashboardCommon.ViewModel.ChartSeriesViewModelType.Stock)) {
					return this.valueDataMembers[1];
				}
				return this.valueDataMembers[2];
			}
		}
		
		public string CloseValueDataMember {
			get {
				if ((this.seriesType == DevExpress.DashboardCommon.ViewModel.ChartSeriesViewModelType.Stock)) {
					return this.valueDataMembers[2];
				}
				return this.valueDataMembers[3];
			}
		}
		
		public DevExpress.Xpf.Charts.StockType ShowOpenClose {
			get {
				// Stock series show only close; other series show both open and close.
				if ((this.seriesType == DevExpress.DashboardCommon.ViewModel.ChartSeriesViewModelType.Stock)) {
					return StockType.Close;
				}
				return StockType.Both;
			}
		}
		
		/// <summary>
		/// OnCustomDrawSeriesPoint reaches the series template view model through this holder.
		/// </summary>
		public XPFSeriesHolder Holder {get; set;}
		
		public string Name {get; set;}
		
		public DevExpress.Xpf.Charts.DataFilterCollection DataFilters {
			get {
				return this.dataFilters;
			}
		}
		
		public bool ShowInLegend {get; set;}
		
		public bool LabelsVisibility {get; set;}
		
		public DevExpress.Xpf.Charts.ResolveOverlappingMode LabelsResolveOverlappingMode {get; set;}
		
		public bool MarkerVisible {get; set;}
		
		public System.Windows.Media.SolidColorBrush Color {get; set;}
		
		public DevExpress.Xpf.Charts.Bar2DLabelPosition BarLabelPosition {get; set;}
		
		public DevExpress.Xpf.Charts.Bubble2DLabelPosition BubbleLabelPosition {get; set;}
		
		public bool BarShowForZeroValues {get; set;}
		
		public DevExpress.Xpf.Charts.TextOrientation TextOrientation {get; set;}
		
		public ChartSeriesItem(PaneViewModelXpf pane, AxisYViewModelXpf axisY, DevExpress.DashboardCommon.ViewModel.ChartSeriesViewModelType seriesType) {
			this.pane = pane;
			this.axisY = axisY;
			this.seriesType = seriesType;
		}
		ChartSeriesType IChartSeriesItem.SeriesType {
			get {
				// The interface sees the view-model series type converted to ChartSeriesType.
				return this.seriesType.ToChartSeriesType();
			}
		}
	}
	
	public class VisibilityInPaneItem {
		public object Pane {get; set;}
		public bool Visible {get; set;}
	}
	
	/// <summary>
	/// Identifies one series by its axis point and its template view model.
	/// </summary>
	public class XPFSeriesHolder : DevExpress.DashboardCommon.Viewer.ISeries {
		public object AxisY {get; set;}
		public DevExpress.DashboardCommon.ViewerData.AxisPoint Point {get; set;}
		public string ValueDataMember {get; set;}
		
		public string SeriesName {get; set;}
		
		public DevExpress.DashboardCommon.ViewModel.ChartSeriesTemplateViewModel ViewModel {get; set;}
		
		/// <summary>
		/// Equality uses only Point and ViewModel; AxisY, ValueDataMember and SeriesName are
		/// ignored. Both must be non-null here and in GetHashCode. Any other object falls back to
		/// the base Equals.
		/// </summary>
		public override bool Equals(object obj) {
			XPFSeriesHolder holder = (obj as XPFSeriesHolder);
			if ((holder != null)) {
				return (this.Point.Equals(holder.Point) 
							&& this.ViewModel.Equals(holder.ViewModel));
			}
			return base.Equals(obj);
		}
		public override int GetHashCode() {
			// XOR of the same two hashes, so objects equal by Equals get equal hash codes.
			return (this.Point.GetHashCode() ^ this.ViewModel.GetHashCode());
		}
	}
	
	/// <summary>
	/// Combo box filter item. It has no maximize or minimize buttons and adds an optional "all"
	/// entry in front of the axis items.
	/// </summary>
	public class ComboBoxDashboardItemViewModelXpf : DevExpress.DashboardWpf.Internal.FilterElementDashboardItemViewModelXpf<DevExpress.DashboardWpf.Internal.FilterElementData>, IFixedElementViewModel {
		public override bool IsMaximizeButtonVisible {
			get {
				return false;
			}
		}
		public override bool IsMinimizeButtonVisible {
			get {
				return false;
			}
		}
		public override bool IsChecked {
			get {
				// Only the Checked combo box type allows selecting several values; this value also
				// decides AllowSetMultiValueMasterFilter.
				return (this.ViewModel.ComboBoxType == DevExpress.DashboardCommon.ComboBoxDashboardItemType.Checked);
			}
		}
		public override DashboardItemType ItemType {
			get {
				return DashboardItemType.Combobox;
			}
		}
		private DevExpress.DashboardCommon.ViewModel.ComboBoxDashboardItemViewModel ViewModel {
			get {
				return ((DevExpress.DashboardCommon.ViewModel.ComboBoxDashboardItemViewModel)(this.ItemViewModel));
			}
		}
		public ComboBoxDashboardItemViewModelXpf(object parent, string itemName) : 
				base(parent, itemName) {
		}
		public override DevExpress.DashboardWpf.DashboardLayoutItem CreateLayoutItem() {
			return new DevExpress.DashboardWpf.ComboBoxDashboardLayoutItem();
		}
		protected override DevExpress.DashboardWpf.Internal.FilterElementData CreateItem(DevExpress.DashboardCommon.ViewerData.AxisPoint point) {
			return new DevExpress.DashboardWpf.Internal.FilterElementData(point);
		}
		/// <summary>
		/// In single-select mode with ShowAllValue, an entry built from the target axis root point
		/// goes in at index 0, before every child point entry.
		/// </summary>
		protected override System.Collections.ObjectModel.ObservableCollection<DevExpress.DashboardWpf.Internal.FilterElementData> CreateDataSource(DevExpress.DashboardCommon.ViewerData.MultiDimensionalData mdData) {
			System.Collections.ObjectModel.ObservableCollection<DevExpress.DashboardWpf.Internal.FilterElementData> dataSource = base.CreateDataSource(mdData);
			if ((this.ShowAllValue && !this.IsChecked)) {
				dataSource.Insert(0, new DevExpress.DashboardWpf.Internal.FilterElementData(mdData.GetAxis(this.TargetAxis[0]).RootPoint));
			}
			return dataSource;
		}
	}
	
	/// <summary>
	/// Custom dashboard item. It turns off printing, maximize and drill-up, and loads its data
	/// through GetDashboardItemData.
	/// </summary>
	public class CustomItemViewModelXpf : BaseDashboardItemViewModelXpf {
		public override DashboardItemType ItemType {
			get {
				return DashboardItemType.Custom;
			}
		}
		public override bool AllowPrintDashboardItems {
			get {
				return false;
			}
		}
		public override bool IsMaximizeButtonVisible {
			get {
				return false;
			}
		}
		public override bool IsDrillUpButtonVisible {
			get {
				return false;
			}
		}
		public CustomItemViewModelXpf(object parent, string itemName) : 
				base(parent, itemName) {
		}
		public override DevExpress.DashboardWpf.DashboardLayoutItem CreateLayoutItem() {
			return new DevExpress.DashboardWpf.CustomItemDashboardLayoutItem();
		}
		protected override DevExpress.DashboardCommon.Native.DashboardRestfulService.DashboardItemDataInfo LoadDataCore(DevExpress.DashboardCommon.Native.DashboardRestfulService.XpfItemState state) {
			return XpfDataService.GetDashboardItemData(state);
		}
		protected override void OnDataLoaded(DevExpress.DashboardCommon.Native.DashboardRestfulService.DashboardItemDataInfo result) {
			// Adds no behavior; the base handles the loaded data.
			base.OnDataLoaded(result);
		}
	}
}
namespace DevExpress.DashboardWpf.Internal {
	using DevExpress.DashboardCommon.Imaging;
	using DevExpress.Mvvm.DataAnnotations;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	
	
	/// <summary>
	/// Base for filter element items such as the combo box. OnDataLoaded stores FilterInfo and
	/// rebuilds Items from its data. SetSelection maps the controller's selection onto
	/// SelectedItems. OnSelectedItemsChanged sends the user's choice back to the controller as a
	/// click.
	/// </summary>
	public abstract class FilterElementDashboardItemViewModelXpf<T> : BaseDashboardItemViewModelXpf where T : FilterElementData {
		
		public const string FilterInfoPropertyName = "FilterInfo";
		
		/// <summary>
		/// Tagged as dependent on FilterInfo, like the properties below.
		/// </summary>
		[DependsOnPropertiesAttribute("FilterInfo")]
		public abstract bool IsChecked {get;}
		public override bool AllowPrintDashboardItems {
			get {
				return false;
			}
		}
		
		private DevExpress.DashboardCommon.ViewModel.FilterElementDashboardItemViewModel ViewModel {
			get {
				return ((DevExpress.DashboardCommon.ViewModel.FilterElementDashboardItemViewModel)(this.ItemViewModel));
			}
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		[System.ComponentModel.BrowsableAttribute(false)]
		public virtual DevExpress.DashboardCommon.Native.DashboardRestfulService.DashboardItemDataInfo FilterInfo {get; set;}
		
		protected FilterElementDashboardItemViewModelXpf(object parent, string itemName) : 
				base(parent, itemName) {
		}
		[DependsOnPropertiesAttribute("FilterInfo")]
		public virtual ObservableCollection<T> Items {get; set;}
		[DependsOnPropertiesAttribute("FilterInfo")]
		public virtual object SelectedItems {get; set;}
		[DependsOnPropertiesAttribute("FilterInfo")]
		public virtual bool ShowAllValue {
			get {
				// Both the view model setting and the interactivity controller flag must be true.
				// The cast depends on CreateInteractivityController having made a
				// FilterElementInteractivityController.
				return (this.ViewModel.ShowAllValue && ((FilterElementInteractivityController)(this.InteractivityController)).ShowAllValue);
			}
		}
		[DependsOnPropertiesAttribute("FilterInfo")]
		public virtual bool IsSearchEnabled {
			get {
				return this.ViewModel.EnableSearch;
			}
		}
		public virtual void OnSelectedItemsChanged() {
			// Does nothing while data is loading or user events are suppressed.
			if ((this.IsLoading || this.SuppressUserEvents)) {
				return;
			}
			// Each selected item supplies its own selection tuples, and they are flattened into
			// one list. That list goes to the controller first, and then the selection-changed
			// handler runs.
			List<DevExpress.DashboardCommon.ViewerData.AxisPointTuple> selection = this.WrapSelectedItems(null).SelectMany((x) => {
				return x.GetSelection();
			}).ToList();
			this.InteractivityController.ProcessMouseClick(selection);
			this.OnItemSelectionChanged(selection);
		}
		/// <summary>
		/// The values argument is not used. The selection is read from the controller for the
		/// current Items, and nothing happens before Items is loaded.
		/// </summary>
		protected override void SetSelection(System.Collections.Generic.List<DevExpress.DashboardCommon.ViewerData.AxisPointTuple> values) {
			if ((this.Items != null)) {
				this.SelectedItems = ((FilterElementInteractivityController)(this.InteractivityController)).GetSelection(this.IsChecked, this.Items.ToArray());
			}
		}
		protected override DevExpress.DashboardCommon.Native.DashboardRestfulService.DashboardItemDataInfo LoadDataCore(DevExpress.DashboardCommon.Native.DashboardRestfulService.XpfItemState state) {
			return XpfDataService.GetFilterInfo(state);
		}
		protected override void OnDataLoaded(DevExpress.DashboardCommon.Native.DashboardRestfulService.DashboardItemDataInfo result) {
			// FilterInfo is set before Items is built, because CreateDataSource reads its MDData.
			this.FilterInfo = result;
			ObservableCollection<T> items = this.CreateDataSource(this.FilterInfo.MDData);
			this.Items = items;
		}
		protected abstract T CreateItem(DevExpress.DashboardCommon.ViewerData.AxisPoint point) ;
		protected virtual ObservableCollection<T> CreateDataSource(DevExpress.DashboardCommon.ViewerData.MultiDimensionalData mdData) {
			// Only the first target axis is used. One item is made per child point of its root, in
			// axis order.
			DevExpress.DashboardCommon.ViewerData.AxisPoint root = mdData.GetAxisRoot(this.TargetAxis[0]);
			ObservableCollection<T> result = new ObservableCollection<T>();
			foreach (DevExpress.DashboardCommon.ViewerData.AxisPoint p in root.GetAxisPoints()) {
				result.Add(this.CreateItem(p));
			}
			return result;
		}
		protected override InteractivityControllerBase CreateInteractivityController(DevExpress.DashboardCommon.DataDashboardItem dataDashboardItem) {
			return new FilterElementInteractivityController(this, ((DevExpress.DashboardCommon.FilterElementDashboardItem)(dataDashboardItem)));
		}
		protected virtual object GetSelectedItemsInternal() {
			return this.SelectedItems;
		}
		/// <summary>
		/// Turns SelectedItems into a sequence. A single T becomes a one-item list, an
		/// IEnumerable&lt;object&gt; is cast item by item, and anything else, null included, gives
		/// an empty sequence. Cast is lazy, so a wrong element type throws only during enumeration.
		/// </summary>
		protected System.Collections.Generic.IEnumerable<T> WrapSelectedItems(System.Func<object> getSelectedItems = null) {
			if ((getSelectedItems == null)) {
				getSelectedItems = new System.Func<object>(this.GetSelectedItemsInternal);
			}
			object selectedItems = getSelectedItems();
			T item = (selectedItems as T);
			if ((item != null)) {
				return new System.Collections.Generic.List<T>() {
						item};
			}
			return DevExpress.Mvvm.Native.MayBe.Return((selectedItems as System.Collections.Generic.IEnumerable<object>), (x) => {
				return x.Cast<T>();
			}, () => {
				return System.Linq.Enumerable.Empty<T>();
			});
		}
		protected override void ProcessMouseClick(System.Collections.Generic.IList<DevExpress.DashboardCommon.ViewerData.AxisPointTuple> axisPointTuples) {
			this.InteractivityController.ProcessMouseClick(axisPointTuples);
		}
		public override bool AllowSetMasterFilter() {
			// Defers to the controller, which is where master filtering is allowed or not.
			return this.InteractivityController.CanSetMasterFilter;
		}
		public override bool AllowSetMultiValueMasterFilter() {
			// Several master filter values are allowed only in checked (multi-select) mode.
			return this.IsChecked;
		}
	}
}
