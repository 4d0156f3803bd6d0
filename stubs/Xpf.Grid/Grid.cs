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
		public GridColumnCollection Columns { get { return columns; } }
		public ObservableCollection<GridSortInfo> SortInfo { get { return sortInfo; } }
		public IList SelectedItems { get; set; }
		public object CurrentItem { get; set; }
		public string FilterString { get; set; }
		IList Rows { get { return ItemsSource as IList; } }
		public bool IsValidRowHandle(int rowHandle) {
			return Rows != null && rowHandle >= 0 && rowHandle < Rows.Count;
		}
		// The stand-in neither sorts nor groups rows: a row handle is the row's index in the source list.
		public int GetRowHandleByListIndex(int listIndex) {
			return IsValidRowHandle(listIndex) ? listIndex : InvalidRowHandle;
		}
		public int GetListIndexByRowHandle(int rowHandle) {
			return IsValidRowHandle(rowHandle) ? rowHandle : -1;
		}
		public object GetCellValue(int rowHandle, string fieldName) {
			if(!IsValidRowHandle(rowHandle))
				return null;
			object row = Rows[rowHandle];
			ITypedList typedList = Rows as ITypedList;
			PropertyDescriptorCollection properties = typedList != null ? typedList.GetItemProperties(null) : TypeDescriptor.GetProperties(row);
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
		public GridColumn() {
			Visible = true;
		}
		public string FieldName { get; set; }
		public bool Visible { get; set; }
		public int VisibleIndex { get; set; }
		public GridColumnWidth Width { get; set; }
		public double MinWidth { get; set; }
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
	public class GridSummaryItem {
		public object Tag { get; set; }
	}
	public class GridColumnData {
		public GridColumn Column { get; set; }
	}
	public class EditGridCellData : GridColumnData {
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
	public class CustomSummaryEventArgs : EventArgs {
		public CustomSummaryEventArgs(object item) {
			Item = item;
		}
		public object Item { get; private set; }
		public object TotalValue { get; set; }
		public bool TotalValueReady { get; set; }
	}
}
