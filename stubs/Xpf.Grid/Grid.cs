// Stand-in for DevExpress.Xpf.Grid (DevExpress.Xpf.Grid.v18.2.dll, DevExpress.Xpf.Grid.v18.2.Core.dll): only the members this library calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid")]

namespace DevExpress.Xpf.Grid {
	public class GridControl : Control {
		public const int InvalidRowHandle = int.MinValue;
		public static readonly DependencyProperty ViewProperty = DependencyProperty.Register("View", typeof(DataViewBase), typeof(GridControl), new PropertyMetadata(null, (d, e) => ((GridControl)d).OnViewChanged((DataViewBase)e.OldValue, (DataViewBase)e.NewValue)));
		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(object), typeof(GridControl), new PropertyMetadata(null));
		public static readonly DependencyProperty ColumnsSourceProperty = DependencyProperty.Register("ColumnsSource", typeof(IEnumerable), typeof(GridControl));
		public static readonly DependencyProperty ColumnGeneratorTemplateSelectorProperty = DependencyProperty.Register("ColumnGeneratorTemplateSelector", typeof(DataTemplateSelector), typeof(GridControl));
		public static readonly DependencyProperty TotalSummarySourceProperty = DependencyProperty.Register("TotalSummarySource", typeof(IEnumerable), typeof(GridControl));
		public static readonly DependencyProperty TotalSummaryGeneratorTemplateProperty = DependencyProperty.Register("TotalSummaryGeneratorTemplate", typeof(DataTemplate), typeof(GridControl));
		public static readonly DependencyProperty SelectedItemsProperty = DependencyProperty.Register("SelectedItems", typeof(IList), typeof(GridControl));
		public static readonly DependencyProperty CurrentItemProperty = DependencyProperty.Register("CurrentItem", typeof(object), typeof(GridControl));
		public static readonly DependencyProperty SelectionModeProperty = DependencyProperty.Register("SelectionMode", typeof(MultiSelectMode), typeof(GridControl), new PropertyMetadata(MultiSelectMode.None));
		readonly GridColumnCollection columns = new GridColumnCollection();
		readonly ObservableCollection<GridSortInfo> sortInfo = new ObservableCollection<GridSortInfo>();
		public DataViewBase View {
			get { return (DataViewBase)GetValue(ViewProperty); }
			set { SetValue(ViewProperty, value); }
		}
		public object ItemsSource {
			get { return GetValue(ItemsSourceProperty); }
			set { SetValue(ItemsSourceProperty, value); }
		}
		// The real grid makes its columns and total summaries from these sources through the templates; the stand-in keeps them.
		public IEnumerable ColumnsSource {
			get { return (IEnumerable)GetValue(ColumnsSourceProperty); }
			set { SetValue(ColumnsSourceProperty, value); }
		}
		public DataTemplateSelector ColumnGeneratorTemplateSelector {
			get { return (DataTemplateSelector)GetValue(ColumnGeneratorTemplateSelectorProperty); }
			set { SetValue(ColumnGeneratorTemplateSelectorProperty, value); }
		}
		public IEnumerable TotalSummarySource {
			get { return (IEnumerable)GetValue(TotalSummarySourceProperty); }
			set { SetValue(TotalSummarySourceProperty, value); }
		}
		public DataTemplate TotalSummaryGeneratorTemplate {
			get { return (DataTemplate)GetValue(TotalSummaryGeneratorTemplateProperty); }
			set { SetValue(TotalSummaryGeneratorTemplateProperty, value); }
		}
		public GridColumnCollection Columns { get { return columns; } }
		public ObservableCollection<GridSortInfo> SortInfo { get { return sortInfo; } }
		public IList SelectedItems {
			get { return (IList)GetValue(SelectedItemsProperty); }
			set { SetValue(SelectedItemsProperty, value); }
		}
		public object CurrentItem {
			get { return GetValue(CurrentItemProperty); }
			set { SetValue(CurrentItemProperty, value); }
		}
		public MultiSelectMode SelectionMode {
			get { return (MultiSelectMode)GetValue(SelectionModeProperty); }
			set { SetValue(SelectionModeProperty, value); }
		}
		// Raised by the real grid while it shows cells and computes custom totals; the stand-in shows none.
		public event EventHandler<CustomColumnDisplayTextEventArgs> CustomColumnDisplayText;
		public event EventHandler<DevExpress.Data.CustomSummaryEventArgs> CustomSummary;
		/// <summary>
		/// Only kept here: rows are not filtered by it, while DevExpress filters the grid's rows by
		/// this criteria string.
		/// </summary>
		public string FilterString { get; set; }
		/// <summary>
		/// Only an IList source has rows here. A DataTable is an IListSource but not an IList, so
		/// it gives no rows and every row handle is invalid; DevExpress binds a DataTable through
		/// its default view.
		/// </summary>
		IList Rows { get { return ItemsSource as IList; } }
		public bool IsValidRowHandle(int rowHandle) {
			return Rows != null && rowHandle >= 0 && rowHandle < Rows.Count;
		}
		// The stand-in neither sorts nor groups rows: a row handle is the row's index in the source list and in the view.
		public int GetRowHandleByListIndex(int listIndex) {
			return IsValidRowHandle(listIndex) ? listIndex : InvalidRowHandle;
		}
		public int GetListIndexByRowHandle(int rowHandle) {
			return IsValidRowHandle(rowHandle) ? rowHandle : -1;
		}
		public int GetRowHandleByVisibleIndex(int visibleIndex) {
			return GetRowHandleByListIndex(visibleIndex);
		}
		public object GetCellValue(int rowHandle, string fieldName) {
			if(!IsValidRowHandle(rowHandle))
				return null;
			object row = Rows[rowHandle];
			ITypedList typedList = Rows as ITypedList;
			PropertyDescriptorCollection properties = typedList != null ? typedList.GetItemProperties(null) : TypeDescriptor.GetProperties(row);
			// Only a top-level property of the row is looked up, so a dotted field name such as
			// A.B gives null here; DevExpress resolves nested field names.
			PropertyDescriptor property = properties[fieldName];
			return property == null ? null : property.GetValue(row);
		}
		void OnViewChanged(DataViewBase oldView, DataViewBase newView) {
			if(oldView != null)
				oldView.DataControl = null;
			if(newView != null)
				newView.DataControl = this;
		}
	}
	public class GridColumnCollection : ObservableCollection<GridColumn> {
		int updateCount;
		bool changedWhileUpdating;
		public void BeginUpdate() {
			updateCount++;
		}
		public void EndUpdate() {
			if(--updateCount == 0 && changedWhileUpdating) {
				changedWhileUpdating = false;
				OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
			}
		}
		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e) {
			if(updateCount > 0)
				changedWhileUpdating = true;
			else
				base.OnCollectionChanged(e);
		}
	}
	public abstract class DataViewBase : Control {
		public GridControl DataControl { get; internal set; }
		// Rows are not rendered by the stand-in, so no row lies under the mouse.
		public int GetRowHandleByMouseEventArgs(MouseEventArgs e) {
			return GridControl.InvalidRowHandle;
		}
	}
	public class TableView : DataViewBase {
		/// <summary>
		/// Row is the default here, and the enum has no Cell member; in DevExpress the default
		/// navigation style is Cell.
		/// </summary>
		public static readonly DependencyProperty NavigationStyleProperty = DependencyProperty.Register("NavigationStyle", typeof(GridViewNavigationStyle), typeof(TableView), new PropertyMetadata(GridViewNavigationStyle.Row));
		public static readonly DependencyProperty AllowInitiallyFocusedRowProperty = DependencyProperty.Register("AllowInitiallyFocusedRow", typeof(bool), typeof(TableView), new PropertyMetadata(true));
		public static readonly DependencyProperty ShowTotalSummaryProperty = DependencyProperty.Register("ShowTotalSummary", typeof(bool), typeof(TableView));
		public static readonly DependencyProperty FormatConditionsSourceProperty = DependencyProperty.Register("FormatConditionsSource", typeof(IEnumerable), typeof(TableView));
		public static readonly DependencyProperty FormatConditionGeneratorTemplateSelectorProperty = DependencyProperty.Register("FormatConditionGeneratorTemplateSelector", typeof(DataTemplateSelector), typeof(TableView));
		public GridViewNavigationStyle NavigationStyle {
			get { return (GridViewNavigationStyle)GetValue(NavigationStyleProperty); }
			set { SetValue(NavigationStyleProperty, value); }
		}
		public bool AllowInitiallyFocusedRow {
			get { return (bool)GetValue(AllowInitiallyFocusedRowProperty); }
			set { SetValue(AllowInitiallyFocusedRowProperty, value); }
		}
		public bool ShowTotalSummary {
			get { return (bool)GetValue(ShowTotalSummaryProperty); }
			set { SetValue(ShowTotalSummaryProperty, value); }
		}
		public IEnumerable FormatConditionsSource {
			get { return (IEnumerable)GetValue(FormatConditionsSourceProperty); }
			set { SetValue(FormatConditionsSourceProperty, value); }
		}
		public DataTemplateSelector FormatConditionGeneratorTemplateSelector {
			get { return (DataTemplateSelector)GetValue(FormatConditionGeneratorTemplateSelectorProperty); }
			set { SetValue(FormatConditionGeneratorTemplateSelectorProperty, value); }
		}
		/// <summary>
		/// These are plain properties that start at false here; in DevExpress both are dependency
		/// properties that default to true.
		/// </summary>
		public bool AllowEditing { get; set; }
		public bool ShowGroupPanel { get; set; }
		public string FilterPanelText { get; set; }
		public int TopRowIndex { get; set; }
		public IList<GridColumn> VisibleColumns {
			get {
				if(DataControl == null)
					return new List<GridColumn>();
				return DataControl.Columns.Where(x => x.Visible).OrderBy(x => x.VisibleIndex).ToList();
			}
		}
		// Column widths are measured from rendered cells by the real grid; the stand-in renders none.
		public void BestFitColumns() {
		}
	}
	public class GridColumn : FrameworkContentElement {
		public static readonly DependencyProperty FieldNameProperty = DependencyProperty.Register("FieldName", typeof(string), typeof(GridColumn));
		public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(object), typeof(GridColumn));
		public static readonly DependencyProperty WidthProperty = DependencyProperty.Register("Width", typeof(GridColumnWidth), typeof(GridColumn));
		public static readonly DependencyProperty EditSettingsProperty = DependencyProperty.Register("EditSettings", typeof(DevExpress.Xpf.Editors.Settings.BaseEditSettings), typeof(GridColumn));
		public static readonly DependencyProperty CellTemplateProperty = DependencyProperty.Register("CellTemplate", typeof(DataTemplate), typeof(GridColumn));
		public GridColumn() {
			Visible = true;
		}
		public string FieldName {
			get { return (string)GetValue(FieldNameProperty); }
			set { SetValue(FieldNameProperty, value); }
		}
		public object Header {
			get { return GetValue(HeaderProperty); }
			set { SetValue(HeaderProperty, value); }
		}
		public DevExpress.Xpf.Editors.Settings.BaseEditSettings EditSettings {
			get { return (DevExpress.Xpf.Editors.Settings.BaseEditSettings)GetValue(EditSettingsProperty); }
			set { SetValue(EditSettingsProperty, value); }
		}
		public DataTemplate CellTemplate {
			get { return (DataTemplate)GetValue(CellTemplateProperty); }
			set { SetValue(CellTemplateProperty, value); }
		}
		public bool Visible { get; set; }
		public int VisibleIndex { get; set; }
		public GridColumnWidth Width {
			get { return (GridColumnWidth)GetValue(WidthProperty); }
			set { SetValue(WidthProperty, value); }
		}
		public double MinWidth { get; set; }
		/// <summary>
		/// Stays 0 unless set, since nothing here lays out columns; in DevExpress it is read-only
		/// and comes from the column layout.
		/// </summary>
		public double ActualWidth { get; set; }
		public BindingBase CellToolTipBinding { get; set; }
	}
	public enum GridColumnUnitType {
		Pixel,
		Star
	}
	public struct GridColumnWidth {
		public GridColumnWidth(double value, GridColumnUnitType unitType) {
			Value = value;
			UnitType = unitType;
		}
		public double Value { get; private set; }
		public GridColumnUnitType UnitType { get; private set; }
	}
	public class GridSortInfo {
		public string FieldName { get; set; }
		public ListSortDirection SortOrder { get; set; }
	}
	// Tag is FrameworkContentElement's.
	public class GridSummaryItem : FrameworkContentElement {
		public static readonly DependencyProperty FieldNameProperty = DependencyProperty.Register("FieldName", typeof(string), typeof(GridSummaryItem));
		public string FieldName {
			get { return (string)GetValue(FieldNameProperty); }
			set { SetValue(FieldNameProperty, value); }
		}
		public DevExpress.Data.SummaryItemType SummaryType { get; set; }
	}
	// What a cell template of the real grid is bound to: the row, the column and the cell's display text.
	public class GridColumnData {
		public GridColumn Column { get; set; }
		public RowData RowData { get; set; }
		public DataViewBase View { get; set; }
	}
	public class EditGridCellData : GridColumnData {
		public string DisplayText { get; set; }
	}
	public class RowData {
		public object Row { get; set; }
		public RowHandle RowHandle { get; set; }
	}
	public class RowHandle {
		public int Value { get; set; }
	}
	public class CustomColumnDisplayTextEventArgs : EventArgs {
		public CustomColumnDisplayTextEventArgs(GridColumn column, int listSourceIndex, object value, string displayText) {
			Column = column;
			ListSourceIndex = listSourceIndex;
			Value = value;
			DisplayText = displayText;
		}
		public GridColumn Column { get; private set; }
		public int ListSourceIndex { get; private set; }
		public object Value { get; private set; }
		public string DisplayText { get; set; }
	}
	public enum GridViewNavigationStyle {
		None,
		Row
	}
	public enum MultiSelectMode {
		None,
		Row,
		MultipleRow
	}
}
// CustomSummaryEventArgs stands in for the type of DevExpress.Data.v18.2.dll that the grid's CustomSummary event passes.
namespace DevExpress.Data {
	/// <summary>
	/// Custom is the only member and is 0 here; DevExpress's enum also has Sum, Min, Max, Count,
	/// Average and None, so its numbers differ.
	/// </summary>
	public enum SummaryItemType {
		Custom
	}
	public class CustomSummaryEventArgs : EventArgs {
		public CustomSummaryEventArgs(object item) {
			Item = item;
		}
		public object Item { get; private set; }
		public object TotalValue { get; set; }
		public bool TotalValueReady { get; set; }
	}
}
