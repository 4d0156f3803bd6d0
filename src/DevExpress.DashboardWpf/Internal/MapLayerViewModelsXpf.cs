/*
 * Supplies view models for the map layers, one subclass per layer kind, each reporting its fixed
 * layer type and keeping its own collections. Every layer is created with an owning map item view
 * model, reads its colorizer from that owner and forwards viewport changes back to it. Each
 * subclass creates its selection collection when constructed and lets a caller swap it through a
 * setter. The geo point layer also keeps each point's Selected flag in step with its selection
 * collection.
 */
#pragma warning disable 1591

namespace DevExpress.DashboardWpf.Internal {
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Collections.ObjectModel;
	using System.Windows;
	using System.Windows.Media;
	using DevExpress.DashboardCommon.Viewer;
	using DevExpress.Xpf.Map;
	using DevExpress.Xpf.Utils;
	/// <summary>
	/// Base for all layer view models; it stores no colorizer or viewport state of its own and
	/// delegates both to the owner.
	/// </summary>
	public abstract class MapLayerViewModelXpf : IMapLayerTypeProvider {
		public abstract MapLayerType LayerType { get; }
		public MapLayerViewModelXpf(MapItemViewModelXpf owner) {
			Owner = owner;
		}
		/// <summary>
		/// Read from the owner on every access, so it follows later changes to the owner's
		/// colorizer and is null whenever the owner's is.
		/// </summary>
		public MapColorizerViewModelXpf Colorizer { get { return Owner.Colorizer; } }
		public MapItemViewModelXpf Owner { get; private set; }
		public void OnViewportChanged(ViewportChangedEventArgs args) {
			Owner.OnViewportChanged(args);
		}
	}
	public class BubbleLayerViewModelXpf : MapLayerViewModelXpf {
		/// <summary>
		/// Created empty with each instance, so the getter returns a usable collection before any
		/// caller assigns one.
		/// </summary>
		ObservableCollection<DashboardMapBubble> bubbleSelection = new ObservableCollection<DashboardMapBubble>();
		public BubbleLayerViewModelXpf(MapItemViewModelXpf owner)
			: base(owner) {
			// Default largest bubble size until a caller overrides it.
			BubbleMaxSize = 20;
		}
		public virtual int BubbleMaxSize { get; set; }
		public virtual DoubleCollection BubbleRangeStops { get; set; }
		public virtual IList<DashboardMapBubble> Bubbles { get; set; }
		public virtual ObservableCollection<DashboardMapBubble> BubblesSelection {
			get { return bubbleSelection; }
			set { bubbleSelection = value; }
		}
		public override MapLayerType LayerType { get { return MapLayerType.Bubble; } }
	}
	public class ClusteredGeoPointLayerViewModelXpf : MapLayerViewModelXpf {
		ObservableCollection<GeoPointDataXpf> geoPointClusteredSelection = new ObservableCollection<GeoPointDataXpf>();
		public ClusteredGeoPointLayerViewModelXpf(MapItemViewModelXpf owner)
			: base(owner) {
			// Default largest clustered point size; it differs from the bubble layer's default of
			// 20.
			ClusteredGeoPointMaxSize = 30;
		}
		public virtual int ClusteredGeoPointMaxSize { get; set; }
		public virtual DoubleCollection ClusteredGeoPointRangeStops { get; set; }
		public virtual IList<GeoPointDataXpf> ClusteredGeoPoints { get; set; }
		public ObservableCollection<GeoPointDataXpf> GeoPointClusteredSelection {
			get { return geoPointClusteredSelection; }
			set { geoPointClusteredSelection = value; }
		}
		public override MapLayerType LayerType { get { return MapLayerType.ClusteredGeoPoint; } }
	}
	public class DashboardsLayerViewModelXpf : MapLayerViewModelXpf {
		ObservableCollection<MapItem> selectedItems = new ObservableCollection<MapItem>();
		public DashboardsLayerViewModelXpf(MapItemViewModelXpf owner)
			: base(owner) {
		}
		public virtual List<MapItem> Items { get; set; }
		public override MapLayerType LayerType { get { return MapLayerType.Dashboards; } }
		public virtual ObservableCollection<MapItem> SelectedItems {
			get { return selectedItems; }
			set { selectedItems = value; }
		}
		public virtual string ShapeTitlesPattern { get; set; }
		public virtual VisibilityMode ShapeTitlesVisibility { get; set; }
	}
	public class GeoPointLayerViewModelXpf : MapLayerViewModelXpf {
		ObservableCollection<GeoPointDataXpf> geoPointSelection = new ObservableCollection<GeoPointDataXpf>();
		public GeoPointLayerViewModelXpf(MapItemViewModelXpf owner)
			: base(owner) {
			// The handler is attached only to the collection created on this line.
			geoPointSelection.CollectionChanged += GeoPointSelection_CollectionChanged;
		}
		/// <summary>
		/// Sets each point's Selected flag to whether the selection contains it; for points {A, B,
		/// C} and selection {B}, A and C become false and B true.
		/// </summary>
		void GeoPointSelection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			// With no points there is nothing to update, and while Shift is held the flags are
			// left as they were.
			if(GeoPoints != null && !KeyboardHelper.IsShiftPressed) {
				foreach(GeoPointDataXpf item in GeoPoints) {
					// Contains is a linear search, so each change costs the number of points times
					// the size of the selection.
					item.Selected = geoPointSelection.Contains(item);
				}
			}
		}
		public virtual IList<GeoPointDataXpf> GeoPoints { get; set; }
		public ObservableCollection<GeoPointDataXpf> GeoPointSelection {
			get { return geoPointSelection; }
			set { geoPointSelection = value; }
		}
		public override MapLayerType LayerType { get { return MapLayerType.GeoPoint; } }
	}
	public class PieLayerViewModelXpf : MapLayerViewModelXpf {
		/// <summary>
		/// Holds plain objects, so the selection is not limited to one item type.
		/// </summary>
		ObservableCollection<object> pieSelection = new ObservableCollection<object>();
		public PieLayerViewModelXpf(MapItemViewModelXpf owner)
			: base(owner) {
		}
		public override MapLayerType LayerType { get { return MapLayerType.Pie; } }
		public virtual DevExpress.Xpf.Map.ColorCollection PieColorizerColors { get; set; }
		public virtual DevExpress.Xpf.Map.ColorizerKeyItemCollection PieColorizerKeys { get; set; }
		public virtual DoubleCollection PieRangeStops { get; set; }
		public virtual List<DashboardMapPieSegment> PieSegmentData { get; set; }
		public virtual IList<MapPie> PieData { get; set; }
		public ObservableCollection<object> PieSelection {
			get { return pieSelection; }
			set { pieSelection = value; }
		}
		public virtual bool WeightedPies { get; set; }
	}
}

#pragma warning restore 1591
