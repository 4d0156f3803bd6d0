/*
 * Adapts dashboard item data and services for WPF data binding. A read-only descriptor adds a
 * color column computed from a chart source's ARGB value. A service decorator narrows another
 * IXPFService's layout to a single pane for fullscreen display. Two typed lists present
 * multidimensional data sources through ITypedList and IList, and their paired descriptors read
 * column values back through the list. The grid list hands out row indexes as its items and
 * resolves values by column position, while the pie list hands out point items built by its Owner
 * and cached per source row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Layout;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using DevExpress.DataAccess.Native.Data;
using DevExpress.Mvvm.Native;
using DevExpress.XtraPrinting;
using DevExpress.DataProcessing;
using DevExpress.DashboardCommon.Service;
using DevExpress.DashboardCommon.Viewer;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.Mvvm.POCO;
using DevExpress.Utils;
using DevExpress.XtraPrinting.Native;
using DevExpress.XtraPrinting.UI;

#region INTERNAL
namespace DevExpress.DashboardWpf.Internal {
    /// <summary>
    /// Read-only descriptor that exposes a WPF Color column named XPFColor, computed for each row
    /// from the source's Color property.
    /// </summary>
    public class ChartColorXPFPropertyDescriptor : ReadOnlyPropertyDescriptor {
        public ChartColorXPFPropertyDescriptor(ChartMultiDimensionalDataSourceBase data) : base(ColorMember) {
            this.data = data;
        }
        public override Type PropertyType { get { return typeof(Color); } }
        public const string ColorMember = "XPFColor";
        readonly ChartMultiDimensionalDataSourceBase data;
        public override object GetValue(object component) {
            // The Color property holds a boxed ARGB int. A null value gives a null color, and a
            // boxed value of any other type makes the cast throw.
            var argb = data.Properties["Color"].GetValue(component);
            if(argb != null)
                return ColorHelper.FromARGB((int)argb);
            return null;
        }
    }
    /// <summary>
    /// Decorator over another IXPFService for fullscreen display. Every call is forwarded unchanged
    /// except GetLayout, which narrows the layout to the pane of the item named at construction.
    /// </summary>
    public class FullscreenModeDataService : IXPFService {
        readonly IXPFService dataService;
        readonly string itemName;
        public FullscreenModeDataService(IXPFService dataService, string itemName) {
            this.dataService = dataService;
            this.itemName = itemName;
        }

        public Dashboard Dashboard { get { return dataService.Dashboard; } }
        public void ReloadDataSource(string dataSourceName) {
            dataService.ReloadDataSource(dataSourceName);
        }
        /// <summary>
        /// The parameter shadows the field, so this forwards the caller's name, not the fullscreen
        /// item's name; PerformExport and GetReportInfo do the same.
        /// </summary>
        public XpfItemModel GetItemModel(string itemName) {
            return dataService.GetItemModel(itemName);
        }
        public DashboardPane GetLayout() {
            // Returns null when no pane in the layout carries the item's name.
            return GetItemPane(dataService.GetLayout());
        }
        /// <summary>
        /// Depth-first, pre-order search: the pane itself is tested before its children, and the
        /// first match in child order wins. A null or empty Panes collection ends that branch. The
        /// matching pane is returned together with its whole subtree.
        /// </summary>
        DashboardPane GetItemPane(DashboardPane parent) {
            if(parent.Name == itemName)
                return parent;
            if(parent.Panes != null && parent.Panes.Count > 0) {
                foreach(var child in parent.Panes) {
                    var subPane = GetItemPane(child);
                    if(subPane != null)
                        return subPane;
                }
            }
            return null;
        }
        public DashboardItemDataInfo GetDashboardItemData(XpfItemState state) {
            return dataService.GetDashboardItemData(state);
        }

        public DashboardUnderlyingDataSet GetUnderlyingData(XpfItemState state, IList columnValues, IList rowValues, IList untypedColumnNames) {
            return dataService.GetUnderlyingData(state, columnValues, rowValues, untypedColumnNames);
        }

        public DashboardItemDataInfo GetGridData(XpfItemState state) {
            return dataService.GetGridData(state);
        }

        public DashboardItemDataInfo GetFilterInfo(XpfItemState state) {
            return dataService.GetFilterInfo(state);
        }

        public IPrintable GetPrintableComponent(string dashboardItemName, DashboardState state) {
            return dataService.GetPrintableComponent(dashboardItemName, state);
        }

        public IEnumerable<ParameterValueViewModel> GetParameterValues(string dataSourceId, Type parameterType, DynamicListLookUpSettings lookUpSettings) {
            return dataService.GetParameterValues(dataSourceId, parameterType, lookUpSettings);
        }

        public void PerformExport(Stream stream, string itemName, string title, DashboardExportFormat format, DashboardExportMode exportMode, DashboardState state, ViewerState viewerState, IDashboardExportOptions options) {
            dataService.PerformExport(stream, itemName, title, format, exportMode, state, viewerState, options);
        }

        public Tuple<IReportHolder, ExportInfo> GetReportInfo(DashboardPrintPreviewOptions printPreviewOptions, DashboardState state, ViewerState viewerState, DashboardExportMode mode, string itemName, string title) {
            return dataService.GetReportInfo(printPreviewOptions, state, viewerState, mode, itemName, title);
        }
    }
    /// <summary>
    /// Virtual list over a grid's multidimensional source, used for ITypedList binding. Each item
    /// is just its row index, and the column descriptors use that index to read values from the
    /// source. It also answers per-column bar, delta and sparkline queries.
    /// </summary>
    public class GridDataTypedList : ITypedList, IList, IBarInfoProvider {
        private ReadOnlyTypedList _dataSource;
        private GridMultiDimensionalDataSource mdDataSource;
        /// <summary>
        /// Column names in the order of the source properties at construction. A descriptor's
        /// position indexes into this list.
        /// </summary>
        private IList<string> _columns = new List<string>();

        public GridDataTypedList(DashboardItemDataInfo info) {
            MdData = info.MDData;
            // info.Data must be a GridMultiDimensionalDataSource, otherwise the cast throws. Both
            // fields then refer to the same object.
            _dataSource = mdDataSource = (GridMultiDimensionalDataSource)info.Data;
            for(int i = 0; i < _dataSource.Properties.Count; i++) {
                _columns.Add(_dataSource.Properties[i].Name);
            }
            CreateColumnsCollection();
        }

        public MultiDimensionalData MdData { get; private set; }
        private PropertyDescriptorCollection ColumnCollection { get; set; }

        private void CreateColumnsCollection() {
            PropertyDescriptor[] propertyDescriptors = _columns.Select(x => _dataSource.Properties[x]).ToArray();
            PropertyDescriptor[] descriptors = new PropertyDescriptor[propertyDescriptors.Length];
            for(int i = 0; i < propertyDescriptors.Length; i++) {
                descriptors[i] = new GridDataTypedListPropertyDescriptor(this, propertyDescriptors[i], i);
            }
            // Built only in the constructor, so the columns do not follow later changes to the
            // source's properties.
            ColumnCollection = new PropertyDescriptorCollection(descriptors.ToArray());
        }

        #region ITypedList Members
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) {
            return ColumnCollection;
        }

        public string GetListName(PropertyDescriptor[] listAccessors) {
            return string.Empty;
        }
        #endregion

        #region IList Members
        public int Count { get { return _dataSource.Count; } }
        public bool IsFixedSize { get { return true; } }
        public bool IsReadOnly { get { return false; } }
        public bool IsSynchronized { get { return true; } }
        public object SyncRoot { get { return true; } }

        public object this[int index] {
            // No row is fetched here. The descriptors cast this boxed index back to int and read
            // through GetPropertyValue.
            get { return index; }
            set { throw new NotImplementedException(); }
        }
        public int Add(object value) {
            throw new NotImplementedException();
        }
        public void Clear() {
            throw new NotImplementedException();
        }
        public bool Contains(object value) {
            throw new NotImplementedException();
        }
        public void CopyTo(Array array, int index) {
            throw new NotImplementedException();
        }
        public IEnumerator GetEnumerator() {
            return null;
        }
        /// <summary>
        /// Finds the column name by position, then the source property by that name, and reads that
        /// property from the source row at rowIndex.
        /// </summary>
        public object GetPropertyValue(int rowIndex, int columnIndex) {
            var name = _columns[columnIndex];
            return _dataSource.Properties[name].GetValue(_dataSource[rowIndex]);
        }
        public int IndexOf(object value) {
            throw new NotImplementedException();
        }
        public void Insert(int index, object value) {
            throw new NotImplementedException();
        }
        public void Remove(object value) {
            throw new NotImplementedException();
        }
        public void RemoveAt(int index) {
            throw new NotImplementedException();
        }
        public void SetPropertyValue(int value, int index, object val) {
            throw new NotImplementedException();
        }
        #endregion
        /// <summary>
        /// Delegates to the bar calculator that the grid source keeps for the column.
        /// </summary>
        public decimal GetZeroPosition(string columnId) {
            return mdDataSource.GetBarCalculator(columnId).AbsoluteZeroPosition;
        }
        public decimal NormalizeValue(string columnId, object value) {
            var calc = mdDataSource.GetBarCalculator(columnId);
            decimal result;
            // Any value that Convert.ToDecimal cannot handle is treated as 0 before normalizing; a
            // null also converts to 0.
            try {
                result = Convert.ToDecimal(value);
            }
            catch {
                result = default(decimal);
            }
            return calc.NormalizeValue(result);
        }
        /// <summary>
        /// Reads a companion property whose name is a column id plus a suffix. A stored value of
        /// another reference type makes the cast throw, and a null comes back as null.
        /// </summary>
        T GetValueBase<T>(string columnId, int rowIndex) where T : class {
            PropertyDescriptor descriptor = _dataSource.Properties[columnId];
            return (T)descriptor.GetValue(_dataSource[rowIndex]);
        }

        public DeltaValue GetDeltaValue(string columnId, int rowIndex) {
            // Example: for column id C, the delta is read from the property named C followed by
            // the grid source's delta postfix.
            return GetValueBase<DeltaValue>(columnId + GridMultiDimensionalDataSource.DeltaDescriptorPostFix, rowIndex);
        }

        public string GetSparklineTextValue(string columnId, int rowIndex, bool isStartValue) {
            // isStartValue chooses between the start and end display-text suffixes.
            string suffix = isStartValue ? GridMultiDimensionalDataSource.SparklineStartDisplayText : GridMultiDimensionalDataSource.SparklineEndDisplayText;
            return GetValueBase<string>(columnId + suffix, rowIndex);
        }
    }
    /// <summary>
    /// Column descriptor for GridDataTypedList. Its metadata is copied from the source descriptor
    /// at construction, and values are read from the list by row index and column position.
    /// </summary>
    public class GridDataTypedListPropertyDescriptor : PropertyDescriptor {
        int _index;
        bool _isReadOnly;
        GridDataTypedList _list;
        string _propertyName;
        Type _propertyType;
        public GridDataTypedListPropertyDescriptor(GridDataTypedList list, PropertyDescriptor dp, int index)
            : base(dp.Name, null) {
            _list = list;
            _propertyName = dp.Name;
            _isReadOnly = dp.IsReadOnly;
            _index = index;
            _propertyType = dp.PropertyType;
        }
        #region PropertyDescriptor Members
        public override bool CanResetValue(object component) { return false; }
        public override Type ComponentType { get { return _list.GetType(); } }
        /// <summary>
        /// component must be a boxed int row index, as the list's indexer hands out.
        /// </summary>
        public override object GetValue(object component) { return _list.GetPropertyValue((int)component, _index); }
        public override bool IsReadOnly { get { return _isReadOnly; } }
        public override string Name { get { return _propertyName; } }
        public override Type PropertyType { get { return _propertyType; } }
        public override void ResetValue(object component) { }
        public override void SetValue(object component, object val) { _list.SetPropertyValue((int)component, _index, val); }
        public override bool ShouldSerializeValue(object component) { return true; }
        #endregion
    }
    /// <summary>
    /// Typed list for pie data. Each item is a pie point built by Owner from a source row and then
    /// cached. The column descriptors read values from the point's Argument, or from the object
    /// itself when it is not a point.
    /// </summary>
    public class PieDataTypedList : ITypedList, IList {
        private readonly PieItem _pie;
        private readonly ChartMultiDimensionalDataSourceBase _dataSource;
        /// <summary>
        /// Keyed by the source row object, so rows that are equal by Equals share one point item.
        /// Entries are never removed.
        /// </summary>
        private readonly Dictionary<object, object> itemCache = new Dictionary<object, object>();

        public PieDataTypedList(PieItem pie, ChartMultiDimensionalDataSourceBase dataSource) {
            _dataSource = dataSource;
            _pie = pie;
            CreateColumnsCollection();
        }
        /// <summary>
        /// Must be set before the indexer is used, because the indexer calls it to build point
        /// items.
        /// </summary>
        public PieItemViewModelXpf Owner { get; set; }
        private PropertyDescriptorCollection ColumnCollection { get; set; }

        #region ITypedList Members
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) {
            return ColumnCollection;
        }

        public string GetListName(PropertyDescriptor[] listAccessors) {
            throw new NotImplementedException();
        }
        #endregion
        #region IList Members
        public int Count { get { return _dataSource.Count; } }
        public bool IsFixedSize { get { throw new NotImplementedException(); } }
        public bool IsReadOnly { get { throw new NotImplementedException(); } }
        public bool IsSynchronized { get { throw new NotImplementedException(); } }
        public object SyncRoot { get { throw new NotImplementedException(); } }

        public object this[int index] {
            get {
                object result = null;
                object row = _dataSource[index];
                // Builds a point only on the first access for a row; later reads return the same
                // object.
                if (!itemCache.TryGetValue(row, out result)) {
                    itemCache[row] = result = Owner.GetPiePointItem(_pie, row);
                }
                return result;
            }
            set { throw new NotImplementedException(); }
        }
        public int Add(object value) {
            throw new NotImplementedException();
        }
        public void Clear() {
            throw new NotImplementedException();
        }
        public bool Contains(object value) {
            throw new NotImplementedException();
        }
        public void CopyTo(Array array, int index) {
            throw new NotImplementedException();
        }
        public IEnumerator GetEnumerator() {
            return null;
        }
        /// <summary>
        /// A PiePointItem is read through its Argument, and any other object is read directly.
        /// index is the property's position in the source.
        /// </summary>
        public object GetPropertyValue(object value, int index) {
            PropertiesRepository properties = _dataSource.Properties;
            PiePointItem piePointItem = value as PiePointItem;
            if (piePointItem != null) {
                return properties[index].GetValue(piePointItem.Argument);
            }
            return properties[index].GetValue(value);
        }
        public int IndexOf(object value) {
            throw new NotImplementedException();
        }
        public void Insert(int index, object value) {
            throw new NotImplementedException();
        }
        public void Remove(object value) {
            throw new NotImplementedException();
        }
        public void RemoveAt(int index) {
            throw new NotImplementedException();
        }
        public void SetPropertyValue(int value, int index, object val) {
            throw new NotImplementedException();
        }
        #endregion
        /// <summary>
        /// Creates one descriptor per source property, keyed by its position rather than its name.
        /// </summary>
        private void CreateColumnsCollection() {
            PropertiesRepository properties = _dataSource.Properties;
            PropertyDescriptor[] descriptors = new PropertyDescriptor[properties.Count];
            for (int i = 0; i < properties.Count; i++) {
                descriptors[i] = new PieDataTypedListPropertyDescriptor(this, properties[i], i);
            }
            ColumnCollection = new PropertyDescriptorCollection(descriptors.ToArray());
        }
    }
    /// <summary>
    /// Column descriptor for PieDataTypedList. Unlike the grid descriptor, it passes the component
    /// to the list unchanged instead of casting it to an index.
    /// </summary>
    public class PieDataTypedListPropertyDescriptor : PropertyDescriptor {
        int _index;
        bool _isReadOnly;
        PieDataTypedList _list;
        string _propertyName;
        Type _propertyType;
        public PieDataTypedListPropertyDescriptor(PieDataTypedList list, PropertyDescriptor dp, int index)
            : base(dp.Name, null) {
            _list = list;
            _propertyName = dp.Name;
            _isReadOnly = dp.IsReadOnly;
            _index = index;
            _propertyType = dp.PropertyType;
        }
        #region PropertyDescriptor Members
        public override bool CanResetValue(object component) { return false; }
        public override Type ComponentType { get { return _list.GetType(); } }
        public override object GetValue(object component) { return _list.GetPropertyValue(component, _index); }
        public override bool IsReadOnly { get { return _isReadOnly; } }
        public override string Name { get { return _propertyName; } }
        public override Type PropertyType { get { return _propertyType; } }
        public override void ResetValue(object component) { }
        public override void SetValue(object component, object val) { _list.SetPropertyValue((int)component, _index, val); }
        public override bool ShouldSerializeValue(object component) { return true; }
        #endregion
    }
}
#endregion
