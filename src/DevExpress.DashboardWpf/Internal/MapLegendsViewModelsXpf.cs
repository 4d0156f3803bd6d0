/*
 * Supplies legend view models for the map, one subclass per layer and legend kind. The base class
 * keeps the visibility flags for every legend variant, the alignments and size mode, and two
 * formatters, one for color legends and one for size legends. Every visibility flag starts
 * collapsed; the subclasses do not change them, so a legend shows only once another caller sets
 * its flag. Each subclass only fixes which layer type and legend type it reports.
 */
#pragma warning disable 1591

namespace DevExpress.DashboardWpf.Internal {
	using System.Windows;
	using DevExpress.DashboardCommon.Viewer;
	using DevExpress.Xpf.Map;
	/// <summary>
	/// One type carries the settings for every legend kind, so a subclass exposes flags for kinds
	/// it does not report.
	/// </summary>
	public abstract class MapLegendViewModelXpf : IMapLayerTypeProvider, IMapLegendTypeProvider {
		/// <summary>
		/// Created once per instance and exposed without a setter, so callers configure it in place
		/// and cannot replace it.
		/// </summary>
		readonly MapFormatter _colorLegendFormatter = new MapFormatter();
		readonly MapFormatter _sizeLegendFormatter = new MapFormatter();
		/// <summary>
		/// All eight visibility flags start collapsed, so a new legend shows nothing until a caller
		/// makes a part visible.
		/// </summary>
		public MapLegendViewModelXpf() {
			ColorListLegendVisibility = Visibility.Collapsed;
			ColorScaleLegendVisibility = Visibility.Collapsed;
			BubbleColorListLegendVisibility = Visibility.Collapsed;
			BubbleColorScaleLegendVisibility = Visibility.Collapsed;
			BubbleSizeVisibility = Visibility.Collapsed;
			PieColorListLegendVisibility = Visibility.Collapsed;
			PieColorScaleLegendVisibility = Visibility.Collapsed;
			PieSizeVisibility = Visibility.Collapsed;
		}
		public abstract MapLayerType LayerType { get; }
		public abstract MapLegendType LegendType { get; }
		public virtual Visibility BubbleColorListLegendVisibility { get; set; }
		public virtual Visibility BubbleColorScaleLegendVisibility { get; set; }
		public virtual Visibility BubbleSizeVisibility { get; set; }
		public virtual LegendAlignment ColorLegendAlignment { get; set; }
		public MapFormatter ColorLegendFormatter { get { return _colorLegendFormatter; } }
		public virtual Visibility ColorListLegendVisibility { get; set; }
		public virtual Visibility ColorScaleLegendVisibility { get; set; }
		public virtual Visibility PieColorListLegendVisibility { get; set; }
		public virtual Visibility PieColorScaleLegendVisibility { get; set; }
		public virtual Visibility PieSizeVisibility { get; set; }
		public virtual LegendAlignment SizeLegendAlignment { get; set; }
		public MapFormatter SizeLegendFormatter { get { return _sizeLegendFormatter; } }
		public virtual SizeLegendType SizeLegendMode { get; set; }
	}
	/// <summary>
	/// Pairs the bubble layer with the bubble color list legend.
	/// </summary>
	public class BubbleColorListLegend : MapLegendViewModelXpf {
		public override MapLayerType LayerType { get { return MapLayerType.Bubble; } }
		public override MapLegendType LegendType { get { return MapLegendType.BubbleColorList; } }
		public BubbleColorListLegend()
			: base() {
		}
	}
	/// <summary>
	/// Pairs the bubble layer with the bubble color scale legend.
	/// </summary>
	public class BubbleColorScaleLegend : MapLegendViewModelXpf {
		public override MapLayerType LayerType { get { return MapLayerType.Bubble; } }
		public override MapLegendType LegendType { get { return MapLegendType.BubbleColorScale; } }
		public BubbleColorScaleLegend() : base() {
		}
	}
	/// <summary>
	/// Pairs the bubble layer with the bubble size legend.
	/// </summary>
	public class BubbleSizeLegend : MapLegendViewModelXpf {
		public override MapLayerType LayerType { get { return MapLayerType.Bubble; } }
		public override MapLegendType LegendType { get { return MapLegendType.BubbleSize; } }
		public BubbleSizeLegend() : base() {
		}
	}
	/// <summary>
	/// Pairs the dashboards layer with its color list legend.
	/// </summary>
	public class DashboardColorListLegend : MapLegendViewModelXpf {
		public override MapLayerType LayerType { get { return MapLayerType.Dashboards; } }
		public override MapLegendType LegendType { get { return MapLegendType.DashboardColorList; } }
		public DashboardColorListLegend() : base() {
		}
	}
	/// <summary>
	/// Pairs the dashboards layer with its color scale legend.
	/// </summary>
	public class DashboardColorScaleLegend : MapLegendViewModelXpf {
		public override MapLayerType LayerType { get { return MapLayerType.Dashboards; } }
		public override MapLegendType LegendType { get { return MapLegendType.DashboardColorScale; } }
		public DashboardColorScaleLegend() : base() {
		}
	}
	/// <summary>
	/// Pairs the pie layer with the pie color list legend.
	/// </summary>
	public class PieColorListLegend : MapLegendViewModelXpf {
		public override MapLayerType LayerType { get { return MapLayerType.Pie; } }
		public override MapLegendType LegendType { get { return MapLegendType.PieColorList; } }
		public PieColorListLegend()
			: base() {
		}
	}
	/// <summary>
	/// Pairs the pie layer with the pie color scale legend; its name lacks the Legend suffix the
	/// other classes carry.
	/// </summary>
	public class PieColorScale : MapLegendViewModelXpf {
		public override MapLayerType LayerType { get { return MapLayerType.Pie; } }
		public override MapLegendType LegendType { get { return MapLegendType.PieColorScale; } }
		public PieColorScale() : base() {
		}
	}
	/// <summary>
	/// Pairs the pie layer with the pie size legend.
	/// </summary>
	public class PieSizeLegend : MapLegendViewModelXpf {
		public override MapLayerType LayerType { get { return MapLayerType.Pie; } }
		public override MapLegendType LegendType { get { return MapLegendType.PieSize; } }
		public PieSizeLegend() : base() {
		}
	}
}

#pragma warning restore 1591
