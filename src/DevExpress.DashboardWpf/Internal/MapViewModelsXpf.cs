/*
 * Wraps map dashboard point data and colorizer settings as WPF view-model objects. GeoPointDataXpf
 * reads its data properties from a GeoPointData built from a view model, a data source and an
 * index. It adds hover and selection state, which sets the highlight flag and the marker size.
 * MapColorizerViewModelXpf turns range stops and one of several color sets into WPF collections.
 * Its Prepare methods store a deferred color source, which the Colors property evaluates each time
 * it is read. MapFormatter passes formatting on to whatever FormatterBase has been assigned.
 */
namespace DevExpress.DashboardWpf.Internal {
	using System;
	using System.Linq;
	using System.Windows.Media;
	using System.Collections.Generic;
	using DevExpress.DashboardCommon;
	using DevExpress.DashboardCommon.Native;
	using DevExpress.DashboardCommon.Viewer;
	using DevExpress.Mvvm;
	using DevExpress.Mvvm.DataAnnotations;
	using DevExpress.Xpf.Dashboard.Themes;
	using DevExpress.Xpf.Map;
	using DevExpress.DashboardCommon.ViewModel;

	public class GeoPointDataXpf : ViewModelBase {
		/// <summary>
		/// Every data property below reads through to this instance, which is created once in the
		/// constructor.
		/// </summary>
		private readonly GeoPointData point;
		private bool hovered;
		private bool selected;

		public virtual int ClusteredCount {
			get {
				return point.ClusteredCount;
			}
		}
		public virtual object Latitude {
			get {
				return point.Latitude;
			}
		}
		public virtual object LatitudeSelection {
			get {
				return point.LatitudeSelection;
			}
		}
		public virtual object Longitude {
			get {
				return point.Longitude;
			}
		}
		public virtual object LongitudeSelection {
			get {
				return point.LongitudeSelection;
			}
		}
		public virtual IList<string> MainTooltip {
			get {
				return point.MainTooltip;
			}
		}
		public virtual IList<string> TooltipDimensions {
			get {
				return point.TooltipDimensions;
			}
		}
		public virtual IList<object> TooltipMeasures {
			get {
				return point.TooltipMeasures;
			}
		}
		public virtual string DisplayText {
			get {
				return point.DisplayText;
			}
		}
		public virtual object Value {
			get {
				return point.Value;
			}
		}
		public virtual SolidColorBrush DisplayTextForeground { get; set; }
		public virtual int PointSize { get; set; }
		public bool Hovered {
			get {
				return hovered;
			}
			set {
				// Assigning the current value returns early, so UpdateAppearance runs only on a
				// real change.
				if(hovered != value) {
					hovered = value;
					UpdateAppearance();
				}
			}
		}
		public bool Selected {
			get {
				return selected;
			}
			set {
				if(selected != value) {
					selected = value;
					UpdateAppearance();
				}
			}
		}
		public virtual bool Highlighted { get; set; }

		public GeoPointDataXpf(GeoPointMapDashboardItemViewModel viewModel, GeoPointMapMultiDimensionalDataSource data, int index) {
			point = new GeoPointData(viewModel, data, index);
			DisplayTextForeground = new SolidColorBrush(Colors.Black);
			PointSize = 12;
			// Both flags start false, so this call leaves Highlighted false and PointSize at 12.
			UpdateAppearance();
		}

		void UpdateAppearance() {
			// Highlighted is set when either flag is on. For example, hovered but not selected
			// gives Highlighted true with size 12, while selected gives size 16 whatever the hover
			// state.
			Highlighted = Selected || Hovered;
			PointSize = Selected ? 16 : 12;
		}
	}
	public class MapColorizerViewModelXpf {
		readonly IMapResourceSearcher searcher;
		/// <summary>
		/// Holds a source of colors rather than the colors themselves, so theme resources are
		/// looked up only when Colors is read.
		/// </summary>
		public virtual Func<IEnumerable<Color>> ColorsToGet { get; set; }
		private IEnumerable<Color> GradientColors {
			get {
				// Each resource is unboxed to Color, so a resource of any other type makes
				// enumeration throw.
				yield return (Color)searcher.FindResource(MapItemThemeKeys.GradientColorStart);
				yield return (Color)searcher.FindResource(MapItemThemeKeys.GradientColorEnd);
			}
		}
		private IEnumerable<Color> DeltaColors {
			get {
				yield return (Color)searcher.FindResource(MapItemThemeKeys.DeltaColorizerStartColor);
				yield return (Color)searcher.FindResource(MapItemThemeKeys.DeltaColorizerEndColor);
				yield return (Color)searcher.FindResource(MapItemThemeKeys.DeltaColorizerNeutralColor);
			}
		}
		private IEnumerable<Color> ClusterColors {
			get {
				yield return (Color)searcher.FindResource(MapItemThemeKeys.ClusterColorizerLightColor);
				yield return (Color)searcher.FindResource(MapItemThemeKeys.ClusterColorizerMediumColor);
				yield return (Color)searcher.FindResource(MapItemThemeKeys.ClusterColorizerDarkColor);
				yield return (Color)searcher.FindResource(MapItemThemeKeys.ClusterTitleBackground);
			}
		}
		/// <summary>
		/// The attribute ties Colors to ColorsToGet, so a change notification for ColorsToGet also
		/// covers Colors. Each read builds a fresh collection, and a null ColorsToGet yields an
		/// empty one.
		/// </summary>
		[DependsOnProperties("ColorsToGet")]
		public virtual ColorCollection Colors {
			get {
				ColorCollection colorCollection = new ColorCollection();
				if(ColorsToGet != null) {
					foreach(Color color in ColorsToGet()) {
						colorCollection.Add(color);
					}
				}
				return colorCollection;
			}
		}
		public virtual DoubleCollection RangeStops { get; set; }
		/// <summary>
		/// PrepareDeltaColorizer uses these fixed stops in place of stops supplied by a caller.
		/// </summary>
		List<double> DeltaRangeStops = new List<double>() { 0.5, 1.5, 2.5 };
		public virtual string AttributeName { get; set; }

		public MapColorizerViewModelXpf(IMapResourceSearcher searcher) {
			this.searcher = searcher;
		}
		public void PrepareColorizer(MapColorizerViewModel colorizerViewModel, List<double> rangeStops, string attributeName) {
			PrepareMapColorizer(() => PrepareChoroplethColorizerColors(colorizerViewModel, rangeStops), rangeStops, attributeName);
		}
		public void PrepareDeltaColorizer(string attributeName) {
			PrepareMapColorizer(() => DeltaColors, DeltaRangeStops, attributeName);
		}
		public void PrepareClusterColorizer(List<double> rangeStops, string attributeName) {
			PrepareMapColorizer(() => ClusterColors, rangeStops, attributeName);
		}
		/// <summary>
		/// The stops are copied into a new DoubleCollection, so a null rangeStops list makes the
		/// foreach throw.
		/// </summary>
		void PrepareMapColorizer(Func<IEnumerable<Color>> colors, List<double> rangeStops, string attributeName) {
			DoubleCollection rangeStopsCollection = new DoubleCollection();
			foreach(double rangeStop in rangeStops) {
				rangeStopsCollection.Add(rangeStop);
			}
			ColorsToGet = colors;
			RangeStops = rangeStopsCollection;
			AttributeName = attributeName;
		}
		IEnumerable<Color> PrepareChoroplethColorizerColors(MapColorizerViewModel colorizerViewModel, List<double> rangeStops) {
			// Uses the view model's colors when present, built with FromRgb so they come out fully
			// opaque. Otherwise it falls back to the two theme gradient colors.
			List<Color> colors = colorizerViewModel.Colors != null ? colorizerViewModel.Colors.Select(model => Color.FromRgb(model.R, model.G, model.B)).ToList() : GradientColors.ToList();
			if(rangeStops != null) {
				int rangeStopsCount = rangeStops.Count;
				// Trims trailing colors so there are never more colors than stops. For example, 5
				// colors and 3 stops keep the first 3 colors. Fewer colors than stops are left as
				// they are, and null stops skip trimming.
				if(colors.Count > rangeStopsCount) {
					colors.RemoveRange(rangeStopsCount, colors.Count - rangeStopsCount);
				}
			}
			return colors;
		}
	}
	public class MapFormatter : IMapFormatter {
		public FormatterBase Formatter { get; set; }

		public string Format(object value) {
			// Formatter must be assigned before Format is called, otherwise accessing the null
			// property throws.
			return Formatter.Format(value);
		}
	}
}
