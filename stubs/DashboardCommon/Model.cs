// Stand-in for DevExpress.DashboardCommon (DevExpress.Dashboard.v18.2.Core.dll): only the members this library calls.
// Reading a dashboard's XML (Dashboard.LoadFromXml) reads nothing here: only the real engine parses dashboard files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DevExpress.DashboardCommon.Localization;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.Server;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.Data;
using DevExpress.DataAccess;

namespace DevExpress.DashboardCommon {
	public interface IDashboardComponent {
		string ComponentName { get; set; }
	}
	public interface IDashboardDataSource : IDashboardComponent {
		string Name { get; set; }
	}
	public class NamedComponentCollection<T> : List<T> where T : class, IDashboardComponent {
		public T this[string componentName] { get { return this.FirstOrDefault(x => x.ComponentName == componentName); } }
		public bool ContainsName(string componentName) {
			return this.Any(x => x.ComponentName == componentName);
		}
		public T FindFirst(Predicate<T> match) {
			return Find(match);
		}
		public int IndexOf(Predicate<T> match) {
			return FindIndex(match);
		}
	}
	public class DataSourceCollection : NamedComponentCollection<IDashboardDataSource> {
	}
	public class DashboardItemCollection : NamedComponentCollection<DashboardItem> {
	}
	public class DashboardItemGroupCollection : NamedComponentCollection<DashboardItemGroup> {
	}
	public class DashboardTabPageCollection : NamedComponentCollection<DashboardTabPage> {
	}
	public class DashboardParameterCollection : List<DashboardParameter> {
		public DashboardParameter this[string name] { get { return this.FirstOrDefault(p => p.Name == name); } }
	}
	public class DashboardParameter {
		public DashboardParameter() { }
		public DashboardParameter(string name, Type type, object value) {
			Name = name;
			Type = type;
			Value = value;
		}
		public string Name { get; set; }
		public Type Type { get; set; }
		public object Value { get; set; }
		public ParameterLookUpSettings LookUpSettings { get; set; }
		public string Description { get; set; }
		public bool Visible { get; set; } = true;
	}
	public interface IDashboardItemContainer {
	}
	public class DashboardItem : IDashboardComponent, IDisposable {
		public string ComponentName { get; set; }
		public string Name { get; set; }
		public IDashboardItemContainer ParentContainer { get; set; }
		public bool IsDisposed { get; private set; }
		public void Dispose() {
			IsDisposed = true;
		}
	}
	public class DashboardItemGroup : DashboardItem, IDashboardItemContainer {
	}
	public class DashboardTabPage : DashboardItem, IDashboardItemContainer {
		public TabContainerDashboardItem TabContainer { get; set; }
	}
	public class TabContainerDashboardItem : DashboardItem {
		readonly DashboardTabPageCollection tabPages = new DashboardTabPageCollection();
		public DashboardTabPageCollection TabPages { get { return tabPages; } }
		public DashboardTabPage CreateTabPage(string componentName) {
			DashboardTabPage page = new DashboardTabPage { ComponentName = componentName, TabContainer = this };
			tabPages.Add(page);
			return page;
		}
	}
	public class Dimension {
		public Dimension(string uniqueId, string dataMember) {
			UniqueId = uniqueId;
			DataMember = dataMember;
			DisplayName = dataMember;
		}
		public string UniqueId { get; private set; }
		public string DataMember { get; private set; }
		public string DisplayName { get; set; }
	}
	public class DataDashboardItem : DashboardItem {
		readonly List<Dimension> dimensions = new List<Dimension>();
		readonly List<string> axisNames = new List<string>();
		public IDashboardDataSource DataSource { get; set; }
		public DashboardItemMasterFilterMode MasterFilterMode { get; set; }
		public bool IsDrillDownEnabled { get; set; }
		public IElementContainer ElementContainer { get; set; }
		public IList<Dimension> SelectionDimensionList { get { return dimensions; } }
		public IList<string> AxisNames { get { return axisNames; } }
		public string[] GetDimensionIds() {
			return dimensions.Select(d => d.UniqueId).ToArray();
		}
		public string[] GetAxisNames() {
			return axisNames.ToArray();
		}
		public int GetSelectionLength() {
			return IsDrillDownEnabled ? 1 : dimensions.Count;
		}
		public event EventHandler<RequestDrillDownParametersEventArgs> RequestDrillDownParameters;
		public event EventHandler<RequestDrillDownControllerEventArgs> RequestDrillDownController;
		public IDrillDownParameters RaiseRequestDrillDownParameters() {
			RequestDrillDownParametersEventArgs args = new RequestDrillDownParametersEventArgs();
			if(RequestDrillDownParameters != null)
				RequestDrillDownParameters(this, args);
			return args.Parameters;
		}
		public IDrillDownController RaiseRequestDrillDownController() {
			RequestDrillDownControllerEventArgs args = new RequestDrillDownControllerEventArgs();
			if(RequestDrillDownController != null)
				RequestDrillDownController(this, args);
			return args.Controller;
		}
	}
	public class ChartDashboardItem : DataDashboardItem {
		readonly DashboardItemInteractivityOptions interactivityOptions = new DashboardItemInteractivityOptions();
		public DashboardItemInteractivityOptions InteractivityOptions { get { return interactivityOptions; } }
	}
	public class PieDashboardItem : DataDashboardItem {
		readonly DashboardItemInteractivityOptions interactivityOptions = new DashboardItemInteractivityOptions();
		public DashboardItemInteractivityOptions InteractivityOptions { get { return interactivityOptions; } }
	}
	public class TreemapDashboardItem : DataDashboardItem {
	}
	public class PivotDashboardItem : DataDashboardItem {
	}
	public class DashboardItemInteractivityOptions {
		public TargetDimensions TargetDimensions { get; set; }
		public bool IsDrillDownEnabled { get; set; }
		public DashboardItemMasterFilterMode MasterFilterMode { get; set; }
	}
	public enum TargetDimensions { Arguments, Series, Points, ArgumentAndSeries }
	public class RangeFilterDashboardItem : DataDashboardItem {
		readonly List<DashboardDateTimePeriod> dateTimePeriods = new List<DashboardDateTimePeriod>();
		public IList<DashboardDateTimePeriod> DateTimePeriods { get { return dateTimePeriods; } }
		public Dimension Argument { get; set; }
		public string DefaultDateTimePeriodName { get; set; }
	}
	public class Dashboard : IDisposable {
		readonly DashboardItemCollection items = new DashboardItemCollection();
		readonly DashboardItemGroupCollection groups = new DashboardItemGroupCollection();
		readonly DashboardTabPageCollection tabPages = new DashboardTabPageCollection();
		readonly DataSourceCollection dataSources = new DataSourceCollection();
		readonly DashboardParameterCollection parameters = new DashboardParameterCollection();
		public DashboardItemCollection Items { get { return items; } }
		public DashboardItemGroupCollection Groups { get { return groups; } }
		public DashboardTabPageCollection TabPages {
			get {
				foreach(DashboardTabPage page in items.OfType<TabContainerDashboardItem>().SelectMany(container => container.TabPages))
					if(!tabPages.Contains(page))
						tabPages.Add(page);
				return tabPages;
			}
		}
		public DataSourceCollection DataSources { get { return dataSources; } }
		public DashboardParameterCollection Parameters { get { return parameters; } }
		public DashboardLayoutGroup LayoutRoot { get; set; }
		public DashboardTitle Title { get; } = new DashboardTitle();
		public IEnumerable<DashboardParameterViewModel> GetParameterViewModels(Dashboard dashboard) {
			return dashboard.Parameters.Select(p => new DashboardParameterViewModel { Name = p.Name, Description = p.Description, Type = GetParameterType(p.Type), DefaultValue = p.Value, Visible = p.Visible }).ToList();
		}
		static ParameterType GetParameterType(Type type) {
			switch(Type.GetTypeCode(type)) {
				case TypeCode.Boolean: return ParameterType.Boolean;
				case TypeCode.DateTime: return ParameterType.DateTime;
				case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal: return ParameterType.Float;
				case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16: case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64: return ParameterType.Integral;
				default: return type == typeof(Guid) ? ParameterType.Guid : ParameterType.String;
			}
		}
		public bool IsDisposed { get; private set; }
		public DashboardItem GetDashboardItem(string componentName) {
			return (DashboardItem)items[componentName] ?? (DashboardItem)groups[componentName] ?? TabPages[componentName];
		}
		// The engine also sizes the panes to the client area; this stand-in lays the items out in their containers, weight 1 each.
		public void RebuildLayout(int clientWidth, int clientHeight) {
			LayoutRoot = CreateLayoutGroup(null, null);
		}
		DashboardLayoutGroup CreateLayoutGroup(DashboardItem groupItem, IDashboardItemContainer container) {
			DashboardLayoutGroup group = new DashboardLayoutGroup { DashboardItem = groupItem };
			foreach(DashboardItem item in items.Concat(groups).Where(i => i.ParentContainer == container)) {
				TabContainerDashboardItem tabContainer = item as TabContainerDashboardItem;
				if(tabContainer != null) {
					DashboardLayoutGroup tabGroup = new DashboardLayoutGroup { DashboardItem = tabContainer };
					foreach(DashboardTabPage page in tabContainer.TabPages)
						tabGroup.ChildNodes.Add(CreateLayoutGroup(page, page));
					group.ChildNodes.Add(tabGroup);
				} else if(item is IDashboardItemContainer)
					group.ChildNodes.Add(CreateLayoutGroup(item, (IDashboardItemContainer)item));
				else
					group.ChildNodes.Add(new DashboardLayoutItem(item));
			}
			return group;
		}
		// Parsing the dashboard XML is the real engine's job: this stand-in reads nothing.
		public void LoadFromXml(string filePath) {
		}
		// Parsing the dashboard XML is the real engine's job: this stand-in reads nothing.
		public void LoadFromXml(Stream stream) {
		}
		public void Dispose() {
			foreach(DashboardItem item in items)
				item.Dispose();
			IsDisposed = true;
		}
		public event CustomParametersEventHandler CustomParameters;
		public event ValidateDashboardCustomSqlQueryEventHandler ValidateCustomSqlQuery;
		public event DashboardCustomAssemblyLoadingEventHandler CustomAssemblyLoading;
		public event DataLoadingEventHandler DataLoading;
		public event DashboardConfigureDataConnectionEventHandler ConfigureDataConnection;
		public event DashboardConnectionErrorEventHandler ConnectionError;
		public event CustomFilterExpressionEventHandler CustomFilterExpression;
		public event DataLoadingErrorEventHandler DataLoadingError;
		public bool NeedToRaiseCustomParameters() { return CustomParameters != null; }
		public bool NeedToRaiseValidateCustomSqlQuery() { return ValidateCustomSqlQuery != null; }
		public bool NeedToRaiseCustomAssemblyLoading() { return CustomAssemblyLoading != null; }
		public bool NeedToRaiseDataLoading() { return DataLoading != null; }
		public bool NeedToRaiseConfigureDataConnection() { return ConfigureDataConnection != null; }
		public bool NeedToRaiseConnectionError() { return ConnectionError != null; }
		public bool NeedToRaiseCustomFilterExpression() { return CustomFilterExpression != null; }
		public bool NeedToRaiseDataLoadingError() { return DataLoadingError != null; }
		public void RaiseCustomParameters(CustomParametersEventArgs e) { CustomParameters?.Invoke(this, e); }
		public void RaiseValidateCustomSqlQuery(ValidateDashboardCustomSqlQueryEventArgs e) { ValidateCustomSqlQuery?.Invoke(this, e); }
		public void RaiseCustomAssemblyLoading(DashboardCustomAssemblyLoadingEventArgs e) { CustomAssemblyLoading?.Invoke(this, e); }
		public void RaiseConfigureDataConnection(DashboardConfigureDataConnectionEventArgs e) { ConfigureDataConnection?.Invoke(this, e); }
		public void RaiseConnectionError(DashboardConnectionErrorEventArgs e) { ConnectionError?.Invoke(this, e); }
		public void RaiseCustomFilterExpression(CustomFilterExpressionEventArgs e) { CustomFilterExpression?.Invoke(this, e); }
		public void RaiseDataLoadingError(DataLoadingErrorEventArgs e) { DataLoadingError?.Invoke(this, e); }
		public object RaiseDataLoading(IDashboardDataSource dataSource, IEnumerable<IParameter> parameters) {
			DataLoadingEventArgs args = new DataLoadingEventArgs(dataSource != null ? dataSource.ComponentName : null, dataSource != null ? dataSource.Name : null, parameters);
			DataLoading?.Invoke(this, args);
			return args.Data;
		}
	}
	public class RangeFilterSelection {
		public RangeFilterSelection() { }
		public RangeFilterSelection(object minimum, object maximum) {
			Minimum = minimum;
			Maximum = maximum;
		}
		public object Minimum { get; set; }
		public object Maximum { get; set; }
	}
	public class RangeFilterState {
		public RangeFilterState() {
			Selection = new RangeFilterSelection();
		}
		public string PeriodName { get; set; }
		public RangeFilterSelection Selection { get; set; }
		public bool IsEmpty { get { return string.IsNullOrEmpty(PeriodName) && (Selection == null || Selection.Minimum == null && Selection.Maximum == null); } }
	}
	public class DashboardItemState {
		public DashboardItemState() : this(null) { }
		public DashboardItemState(string itemName) {
			ItemName = itemName;
			MasterFilterValues = new List<object[]>();
			DrillDownValues = new List<object>();
			RangeFilterState = new RangeFilterState();
		}
		public string ItemName { get; set; }
		public List<object[]> MasterFilterValues { get; set; }
		public List<object> DrillDownValues { get; set; }
		public RangeFilterState RangeFilterState { get; set; }
		public int SelectedLayerIndex { get; set; }
		public string TabPageName { get; set; }
	}
	public class DashboardParameterState {
		public DashboardParameterState() { }
		public DashboardParameterState(string name, object value, Type type) {
			Name = name;
			Value = value;
			Type = type;
		}
		public string Name { get; set; }
		public object Value { get; set; }
		public Type Type { get; set; }
	}
	public class DashboardState {
		public DashboardState() {
			Items = new List<DashboardItemState>();
			Parameters = new List<DashboardParameterState>();
		}
		public List<DashboardItemState> Items { get; set; }
		public List<DashboardParameterState> Parameters { get; set; }
	}
	public class DashboardDateTimePeriodLimit {
		public DateTime? Date { get; set; }
		public DateTimeInterval Interval { get; set; }
		public int Offset { get; set; }
		public bool Relative { get; set; }
	}
	public enum DateTimeInterval { Year, Quarter, Month, Day, Hour, Minute, Second }
	public class DashboardDateTimePeriod {
		public string Name { get; set; }
		public DashboardDateTimePeriodLimit LeftLimit { get; set; }
		public DashboardDateTimePeriodLimit RightLimit { get; set; }
	}
	public class DashboardDataRow : IEnumerable<object> {
		readonly object[] values;
		public DashboardDataRow(params object[] values) {
			this.values = values;
		}
		public int Length { get { return values.Length; } }
		public object this[int index] { get { return values[index]; } }
		public IEnumerator<object> GetEnumerator() {
			return ((IEnumerable<object>)values).GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator() {
			return values.GetEnumerator();
		}
	}
	public class DashboardDataSet : List<DashboardDataRow> {
		public DashboardDataSet() { }
		public DashboardDataSet(IEnumerable<DashboardDataRow> rows) : base(rows) { }
	}
	public class DashboardUnderlyingDataSet : List<DashboardDataRow> {
		readonly List<string> columns = new List<string>();
		public IList<string> Columns { get { return columns; } }
		public int RowCount { get { return Count; } }
	}
	public class UnderlyingDataTargetValue {
		public string DimensionId { get; set; }
		public object Value { get; set; }
	}
	public class DXDashboardLicenseProvider : System.ComponentModel.LicenseProvider {
		// No licence, ever: this stand-in grants nothing.
		public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, Type type, object instance, bool allowExceptions) {
			return null;
		}
	}
	public enum DashboardExportFormat { Pdf, Image, Excel }
	public enum DocumentLoadingBehavior { Prompt, LoadAsIs, LoadSafely }
	public class DashboardDisplayNameAttribute : System.ComponentModel.DisplayNameAttribute {
		public DashboardDisplayNameAttribute(DashboardStringId id, string postfix) : this(id, postfix, null) { }
		public DashboardDisplayNameAttribute(DashboardStringId id, string postfix, string prefix) : base(prefix + DashboardLocalizer.GetString(id) + postfix) {
			StringId = id;
		}
		public DashboardStringId StringId { get; private set; }
	}
}
