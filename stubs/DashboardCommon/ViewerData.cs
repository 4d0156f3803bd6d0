// Stand-in for DevExpress.DashboardCommon (DevExpress.Dashboard.v18.2.Core.dll): only the members this library calls.
// The viewer data below only carries what it is given; the real engine fills it from aggregated data.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.DashboardCommon.ViewerData {
	public class DimensionDescriptorInternal {
		public DevExpress.DashboardCommon.ViewModel.ValueFormatViewModel Format { get; set; }
	}
	public class DimensionDescriptor {
		public DimensionDescriptor(string id, string name) {
			ID = id;
			Name = name;
			InternalDescriptor = new DimensionDescriptorInternal();
		}
		public string ID { get; private set; }
		public string Name { get; set; }
		public string DataMember { get; set; }
		public int Level { get; set; }
		public DimensionDescriptorInternal InternalDescriptor { get; private set; }
	}
	public class MeasureDescriptorInternal {
		public DevExpress.DashboardCommon.ViewModel.ValueFormatViewModel Format { get; set; }
	}
	public class DeltaDescriptorInternal {
		public DevExpress.DashboardCommon.ViewModel.NumericFormatViewModel DisplayFormat { get; set; }
	}
	public class MeasureDescriptor {
		public MeasureDescriptor(string id, string name) {
			ID = id;
			Name = name;
			InternalDescriptor = new MeasureDescriptorInternal();
		}
		public MeasureDescriptorInternal InternalDescriptor { get; private set; }
		public string ID { get; private set; }
		public string Name { get; set; }
		public string DataMember { get; set; }
	}
	public class DeltaDescriptor {
		public DeltaDescriptor(string id, string name) {
			ID = id;
			Name = name;
			InternalDescriptor = new DeltaDescriptorInternal();
		}
		public DeltaDescriptorInternal InternalDescriptor { get; private set; }
		public string ID { get; private set; }
		public string Name { get; set; }
	}
	public class MeasureValue {
		public object Value { get; set; }
		public string DisplayText { get; set; }
	}
	public class AxisPoint {
		readonly List<AxisPoint> childItems = new List<AxisPoint>();
		public AxisPoint(string axisName, DimensionDescriptor dimension, object value, object uniqueValue, string displayText, AxisPoint parent) {
			AxisName = axisName;
			Dimension = dimension;
			Value = value;
			UniqueValue = uniqueValue;
			DisplayText = displayText;
			Parent = parent;
			if(parent != null)
				parent.childItems.Add(this);
		}
		public string AxisName { get; private set; }
		public DimensionDescriptor Dimension { get; private set; }
		public object Value { get; private set; }
		public object UniqueValue { get; private set; }
		public string DisplayText { get; private set; }
		public AxisPoint Parent { get; private set; }
		public IList<AxisPoint> ChildItems { get { return childItems; } }
		public int Level { get { return Parent == null ? -1 : Parent.Level + 1; } }
		public IList<AxisPoint> RootPath {
			get {
				List<AxisPoint> path = new List<AxisPoint>();
				for(AxisPoint p = this; p != null && p.Dimension != null; p = p.Parent)
					path.Insert(0, p);
				return path;
			}
		}
		public IList<AxisPoint> GetAxisPoints() {
			List<AxisPoint> result = new List<AxisPoint>();
			foreach(AxisPoint child in childItems) {
				result.Add(child);
				result.AddRange(child.GetAxisPoints());
			}
			return result;
		}
		public IList<AxisPoint> GetAxisPointsByDimension(DimensionDescriptor dimension, bool includeParentPoints) {
			return GetAxisPoints().Where(p => p.Dimension == dimension).ToList();
		}
		public IList<DimensionDescriptor> GetChildDimensions() {
			return GetAxisPoints().Select(p => p.Dimension).Where(d => d != null).Distinct().ToList();
		}
		public static AxisPoint GetParent(AxisPoint axisPoint, string dimensionId) {
			for(AxisPoint p = axisPoint; p != null; p = p.Parent)
				if(p.Dimension != null && p.Dimension.ID == dimensionId)
					return p;
			return null;
		}
		// A point of reloaded data is the same point when it stands at the same place of the same axis:
		// master filter values kept from earlier data are found again in the new data (ValidateMasterFilterValues, selections).
		public override bool Equals(object obj) {
			AxisPoint other = obj as AxisPoint;
			if(other == null)
				return false;
			if(ReferenceEquals(this, other))
				return true;
			return other.AxisName == AxisName && object.Equals(other.UniqueValue, UniqueValue)
				&& (other.Dimension == null ? null : other.Dimension.ID) == (Dimension == null ? null : Dimension.ID)
				&& object.Equals(other.Parent, Parent);
		}
		public override int GetHashCode() {
			int hash = (AxisName ?? string.Empty).GetHashCode() ^ (UniqueValue == null ? 0 : UniqueValue.GetHashCode());
			return Parent == null ? hash : hash ^ Parent.GetHashCode() * 31;
		}
		public override string ToString() {
			return DisplayText;
		}
	}
	public class AxisPointCollection : List<AxisPoint> {
		public AxisPointCollection() { }
		public AxisPointCollection(IEnumerable<AxisPoint> points) : base(points) { }
	}
	public class AxisPointTuple {
		readonly List<AxisPoint> axisPoints;
		public AxisPointTuple(AxisPoint axisPoint) : this(new[] { axisPoint }) { }
		public AxisPointTuple(IEnumerable<AxisPoint> axisPoints) {
			this.axisPoints = axisPoints.ToList();
		}
		public IList<AxisPoint> AxisPoints { get { return axisPoints; } }
		public AxisPoint GetAxisPoint() {
			return axisPoints.Count > 0 ? axisPoints[0] : null;
		}
		public AxisPoint GetAxisPoint(string axisName) {
			return axisPoints.FirstOrDefault(p => p.AxisName == axisName);
		}
		public override bool Equals(object obj) {
			AxisPointTuple other = obj as AxisPointTuple;
			return other != null && other.axisPoints.Count == axisPoints.Count && !axisPoints.Except(other.axisPoints).Any();
		}
		public override int GetHashCode() {
			int hash = 0;
			foreach(AxisPoint p in axisPoints)
				hash ^= p.GetHashCode();
			return hash;
		}
	}
	public class DataAxis {
		readonly List<DimensionDescriptor> dimensions;
		public DataAxis(string name, IEnumerable<DimensionDescriptor> dimensions, AxisPoint rootPoint) {
			Name = name;
			this.dimensions = dimensions.ToList();
			RootPoint = rootPoint;
		}
		public string Name { get; private set; }
		public IList<DimensionDescriptor> Dimensions { get { return dimensions; } }
		public AxisPoint RootPoint { get; private set; }
		public AxisPointCollection GetPoints() {
			return new AxisPointCollection(RootPoint.GetAxisPoints());
		}
		public AxisPointCollection GetPointsByDimension(DimensionDescriptor dimension) {
			return new AxisPointCollection(RootPoint.GetAxisPointsByDimension(dimension, false));
		}
	}
	public class MultiDimensionalData {
		readonly Dictionary<string, DataAxis> axes = new Dictionary<string, DataAxis>();
		readonly List<MeasureDescriptor> measures = new List<MeasureDescriptor>();
		readonly List<DeltaDescriptor> deltas = new List<DeltaDescriptor>();
		readonly Dictionary<string, MeasureValue> values = new Dictionary<string, MeasureValue>();
		readonly Dictionary<string, DeltaValue> deltaValues = new Dictionary<string, DeltaValue>();
		readonly MultiDimensionalData owner;
		readonly List<AxisPoint> slice = new List<AxisPoint>();
		public MultiDimensionalData(IEnumerable<DataAxis> axes, IEnumerable<MeasureDescriptor> measures) {
			foreach(DataAxis axis in axes)
				this.axes[axis.Name] = axis;
			this.measures.AddRange(measures);
		}
		MultiDimensionalData(MultiDimensionalData owner, IEnumerable<AxisPoint> slice) {
			this.owner = owner;
			axes = owner.axes;
			measures = owner.measures;
			deltas = owner.deltas;
			this.slice.AddRange(slice);
		}
		public IDictionary<string, DataAxis> Axes { get { return axes; } }
		public IList<MeasureDescriptor> Measures { get { return measures; } }
		public IList<DeltaDescriptor> Deltas { get { return deltas; } }
		public bool IsEmpty { get { return axes.Count == 0; } }
		public DataAxis GetAxis(string axisName) {
			DataAxis axis;
			return axes.TryGetValue(axisName, out axis) ? axis : null;
		}
		public AxisPoint GetAxisRoot(string axisName) {
			DataAxis axis = GetAxis(axisName);
			return axis != null ? axis.RootPoint : null;
		}
		public AxisPointCollection GetAxisPoints(string axisName) {
			DataAxis axis = GetAxis(axisName);
			return axis != null ? axis.GetPoints() : new AxisPointCollection();
		}
		public IList<DimensionDescriptor> GetDimensions(string axisName) {
			DataAxis axis = GetAxis(axisName);
			return axis != null ? axis.Dimensions : new List<DimensionDescriptor>();
		}
		public DimensionDescriptor GetDimensionDescriptorByID(string id) {
			return axes.Values.SelectMany(a => a.Dimensions).FirstOrDefault(d => d.ID == id);
		}
		public MeasureDescriptor GetMeasureDescriptorByID(string id) {
			return measures.FirstOrDefault(m => m.ID == id);
		}
		public DeltaDescriptor GetDeltaDescriptorById(string id) {
			return deltas.FirstOrDefault(d => d.ID == id);
		}
		public IList<AxisPoint> GetAxisPointsByDimensionId(string dimensionId) {
			List<AxisPoint> result = new List<AxisPoint>();
			foreach(DataAxis axis in axes.Values) {
				DimensionDescriptor dimension = axis.Dimensions.FirstOrDefault(d => d.ID == dimensionId);
				if(dimension != null)
					result.AddRange(axis.GetPointsByDimension(dimension));
			}
			return result;
		}
		public AxisPoint GetAxisPointByUniqueValues(string axisName, object[] uniqueValues) {
			AxisPoint point = GetAxisRoot(axisName);
			foreach(object value in uniqueValues) {
				if(point == null)
					return null;
				point = point.ChildItems.FirstOrDefault(p => object.Equals(p.UniqueValue, value));
			}
			return point;
		}
		public AxisPointTuple CreateTuple(IEnumerable<AxisPoint> axisPoints) {
			return new AxisPointTuple(axisPoints);
		}
		public MultiDimensionalData GetSlice(AxisPoint axisPoint) {
			return new MultiDimensionalData(this, slice.Concat(new[] { axisPoint }));
		}
		public MultiDimensionalData GetSlice(AxisPointTuple tuple) {
			return new MultiDimensionalData(this, slice.Concat(tuple.AxisPoints));
		}
		static string Key(IEnumerable<AxisPoint> points, string measureId) {
			return string.Join("|", points.Select(p => p.AxisName + ":" + string.Join("/", p.RootPath.Select(r => r.UniqueValue)))
				.OrderBy(s => s)) + "#" + measureId;
		}
		public void SetValue(IEnumerable<AxisPoint> points, MeasureDescriptor measure, MeasureValue value) {
			(owner ?? this).values[Key(slice.Concat(points), measure.ID)] = value;
		}
		public void SetDeltaValue(IEnumerable<AxisPoint> points, DeltaDescriptor delta, DeltaValue value) {
			(owner ?? this).deltaValues[Key(slice.Concat(points), delta.ID)] = value;
		}
		public DeltaValue GetDeltaValue(string deltaId) {
			DeltaValue value;
			return (owner ?? this).deltaValues.TryGetValue(Key(slice, deltaId), out value) ? value : null;
		}
		public MeasureValue GetValue(string measureId) {
			MeasureDescriptor measure = GetMeasureDescriptorByID(measureId);
			return measure != null ? GetValue(measure) : new MeasureValue();
		}
		public MeasureValue GetValue(MeasureDescriptor measure) {
			MeasureValue value;
			return (owner ?? this).values.TryGetValue(Key(slice, measure.ID), out value) ? value : new MeasureValue();
		}
	}
	public class ClusterDto {
		public ClusterPoint Cluster { get; set; }
		public ClusterPointsDto Points { get; set; }
	}
	public class ClusterPointsDto {
		readonly List<object[]> rows = new List<object[]>();
		public IList<object[]> Rows { get { return rows; } }
		public IEnumerable<IEnumerable<object>> AsSelectionRows() {
			return rows;
		}
	}
	public class ClusterPoint {
		public double Latitude { get; set; }
		public double Longitude { get; set; }
	}
	public interface IElementContainer {
		IList<string> ElementNames { get; }
		int SelectedElementIndex { get; }
		bool ElementSelectionEnabled { get; }
	}
	public class ScrollingState {
		public object[] PositionListSourceRow { get; set; }
		public double PositionRatio { get; set; }
		public int VirtualSize { get; set; }
		public int ScrollBarSize { get; set; }
	}
}
namespace DevExpress.DashboardCommon {
	using DevExpress.DashboardCommon.ViewerData;
	public class DeltaValue {
		public MeasureValue ActualValue { get; set; }
		public MeasureValue TargetValue { get; set; }
		public MeasureValue AbsoluteVariation { get; set; }
		public MeasureValue PercentVariation { get; set; }
		public MeasureValue PercentOfTarget { get; set; }
		public bool IsGood { get; set; }
		public DevExpress.DashboardCommon.IndicatorType IndicatorType { get; set; }
	}
}
