/*
 * Chooses WPF DataTemplates for dashboard grid columns, gauge views, map layers, map legends and
 * chart series. Each selector derives from DashboardDataTemplateSelector with a theme key
 * extension and its matching keys enum, obtains a DashboardResourceProvider for the element being
 * templated, and maps the item's type enum to one theme key. The provider receives that key plus a
 * getter and a setter over the selector's own template property of the same kind, so it can read
 * and assign that property while resolving the key. Gauge and map selectors return null for items
 * lacking the expected interface or with an unmapped enum value, while the chart selector falls
 * back to the bar template.
 */
using System.Windows;
using System.Windows.Markup;
using DevExpress.DashboardWpf.Internal;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Map;
namespace DevExpress.Xpf.Dashboard.Themes {
    /// <summary>
    /// The selector passes itself and its resource provider to the column view model, so every
    /// template property below can be reached from IGridColumnViewModel.SelectColumnTemplate as
    /// well as from XAML.
    /// </summary>
    [MarkupExtensionReturnType(typeof(DataTemplate))]
    public class GridColumnGeneratorTemplateSelector : DashboardDataTemplateSelector<GridItemThemeKeyExtension, GridItemThemeKeys> {
        public DataTemplate DeltaTemplate { get; set; }
        public DataTemplate SparklineTemplate { get; set; }
        public DataTemplate StartEndSparklineTemplate { get; set; }
        public DataTemplate DefaultDashboardColumnTemplate { get; set; }
        public DataTemplate HiddenColumnTemplate { get; set; }
        public DataTemplate HyperlinkColumnTemplate { get; set; }
        /// <summary>
        /// The item is cast directly rather than with 'as', so an item that is not an
        /// IGridColumnViewModel throws InvalidCastException instead of yielding null as in the
        /// other selectors.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container) {
            DashboardResourceProvider<GridItemThemeKeyExtension, GridItemThemeKeys> resourceProvider = GetResourceProvider(container as FrameworkElement);
            // The column view model decides first; a null result means it has no specific template
            // and the default column template is used.
            DataTemplate result = ((IGridColumnViewModel) item).SelectColumnTemplate(this, resourceProvider);
            if (result != null)
                return result;
            // Resolves the default column template by its theme key, with the getter and setter
            // letting the provider read or assign DefaultDashboardColumnTemplate.
            return resourceProvider.GetResource(GridItemThemeKeys.DefaultDashboardColumnTemplate,
                () => DefaultDashboardColumnTemplate, x => { DefaultDashboardColumnTemplate = x; });
        }
    }
    
    [MarkupExtensionReturnType(typeof(DataTemplate))]
    public class GaugeViewTypeTemplateSelector : DashboardDataTemplateSelector<GaugeItemThemeKeyExtension, GaugeItemThemeKeys> {
        public DataTemplate CircularFullTemplate { get; set; }
        public DataTemplate CircularHalfTemplate { get; set; }
        public DataTemplate CircularQuarterRightTemplate { get; set; }
        public DataTemplate CircularQuarterLeftTemplate { get; set; }
        public DataTemplate CircularThreeFourthTemplate { get; set; }
        public DataTemplate LinearHorizontalTemplate { get; set; }
        public DataTemplate LinearVerticalTemplate { get; set; }
        public override DataTemplate SelectTemplate(object item, DependencyObject container) {
            // Items that do not report a gauge view type get no template; the null return happens
            // before any resource provider is created.
            IGaugeViewTypeProvider viewTypeProvider = item as IGaugeViewTypeProvider;
            if (viewTypeProvider == null) return null;
            DashboardResourceProvider<GaugeItemThemeKeyExtension, GaugeItemThemeKeys> resourceProvider = GetResourceProvider(container as FrameworkElement);
            // Example: a provider reporting GaugeViewType.LinearVertical resolves the key
            // ViewTypeLinearVerticalTemplate and pairs it with the LinearVerticalTemplate
            // property. Adding a view type needs a new property, a key and a case here.
            switch (viewTypeProvider.ViewType) {
                case GaugeViewType.CircularFull:
                    return resourceProvider.GetResource(GaugeItemThemeKeys.ViewTypeCircularFullTemplate,
                        () => CircularFullTemplate, x => { CircularFullTemplate = x; });
                case GaugeViewType.CircularHalf:
                    return resourceProvider.GetResource(GaugeItemThemeKeys.ViewTypeCircularHalfTemplate,
                        () => CircularHalfTemplate, x => { CircularHalfTemplate = x; });
                case GaugeViewType.CircularQuarterLeft:
                    return resourceProvider.GetResource(GaugeItemThemeKeys.ViewTypeCircularQuarterLeftTemplate,
                        () => CircularQuarterLeftTemplate, x => { CircularQuarterLeftTemplate = x; });
                case GaugeViewType.CircularQuarterRight:
                    return resourceProvider.GetResource(GaugeItemThemeKeys.ViewTypeCircularQuarterRightTemplate,
                        () => CircularQuarterRightTemplate, x => { CircularQuarterRightTemplate = x; });
                case GaugeViewType.CircularThreeFourth:
                    return resourceProvider.GetResource(GaugeItemThemeKeys.ViewTypeCircularThreeFourthTemplate,
                        () => CircularThreeFourthTemplate, x => { CircularThreeFourthTemplate = x; });
                case GaugeViewType.LinearHorizontal:
                    return resourceProvider.GetResource(GaugeItemThemeKeys.ViewTypeLinearHorizontalTemplate,
                        () => LinearHorizontalTemplate, x => { LinearHorizontalTemplate = x; });                    
                case GaugeViewType.LinearVertical:
                    return resourceProvider.GetResource(GaugeItemThemeKeys.ViewTypeLinearVerticalTemplate,
                        () => LinearVerticalTemplate, x => { LinearVerticalTemplate = x; });                    
                // An unlisted view type returns null rather than a fallback template.
                default: return null;
            }
        }
    }
    [MarkupExtensionReturnType(typeof(DataTemplate))]
    public class MapLayerTemplateSelector : DashboardDataTemplateSelector<MapItemThemeKeyExtension, MapItemThemeKeys> {
        public DataTemplate DashboardsLayerTemplate { get; set; }
        public DataTemplate GeoPointLayerTemplate { get; set; }
        public DataTemplate ClusteredGeoPointLayerTemplate { get; set; }
        public DataTemplate BubbleLayerTemplate { get; set; }
        public DataTemplate PieLayerTemplate { get; set; }
        public override DataTemplate SelectTemplate(object item, DependencyObject container) {
            IMapLayerTypeProvider mapLayerTypeProvider = item as IMapLayerTypeProvider;
            if (mapLayerTypeProvider == null) return null;
            // The container is expected to be a Behavior attached to a MapControl; any other
            // container or associated object throws InvalidCastException. Resources are then
            // looked up from the map control rather than from the container itself.
            MapControl mapControl = (MapControl)((Behavior)container).AssociatedObject;
            DashboardResourceProvider<MapItemThemeKeyExtension, MapItemThemeKeys> resourceProvider = GetResourceProvider(mapControl);
            // Layer types and template properties match by name, for example
            // MapLayerType.ClusteredGeoPoint resolves ClusteredGeoPointLayerTemplate through both
            // the key and the property.
            switch (mapLayerTypeProvider.LayerType) {
                case MapLayerType.Dashboards:
                    return resourceProvider.GetResource(MapItemThemeKeys.DashboardsLayerTemplate,
                        () => DashboardsLayerTemplate, x => { DashboardsLayerTemplate = x; });
                case MapLayerType.GeoPoint:
                    return resourceProvider.GetResource(MapItemThemeKeys.GeoPointLayerTemplate,
                        () => GeoPointLayerTemplate, x => { GeoPointLayerTemplate = x; });
                case MapLayerType.ClusteredGeoPoint:
                    return resourceProvider.GetResource(MapItemThemeKeys.ClusteredGeoPointLayerTemplate,
                        () => ClusteredGeoPointLayerTemplate, x => { ClusteredGeoPointLayerTemplate = x; });
                case MapLayerType.Bubble:
                    return resourceProvider.GetResource(MapItemThemeKeys.BubbleLayerTemplate,
                        () => BubbleLayerTemplate, x => { BubbleLayerTemplate = x; });
                case MapLayerType.Pie:
                    return resourceProvider.GetResource(MapItemThemeKeys.PieLayerTemplate,
                        () => PieLayerTemplate, x => { PieLayerTemplate = x; });
                // An unlisted layer type returns null, so no template is applied for it.
                default: return null;
            }
        }
    }
    [MarkupExtensionReturnType(typeof(DataTemplate))]
    public class MapLegendTemplateSelector : DashboardDataTemplateSelector<MapItemThemeKeyExtension, MapItemThemeKeys> {
        public DataTemplate DashboardColorListTemplate { get; set; }
        public DataTemplate DashboardColorScaleTemplate { get; set; }
        public DataTemplate BubbleColorListTemplate { get; set; }
        public DataTemplate BubbleColorScaleTemplate { get; set; }
        public DataTemplate BubbleSizeTemplate { get; set; }
        public DataTemplate PieColorListTemplate { get; set; }
        public DataTemplate PieColorScaleTemplate { get; set; }
        public DataTemplate PieSizeTemplate { get; set; }
        public override DataTemplate SelectTemplate(object item, DependencyObject container) {
            IMapLegendTypeProvider mapLegendTypeProvider = item as IMapLegendTypeProvider;
            if (mapLegendTypeProvider == null) return null;
            // Uses the same Behavior to MapControl cast as the layer selector, so this selector
            // must also be assigned where the container is a Behavior on a MapControl.
            MapControl mapControl = (MapControl)((Behavior)container).AssociatedObject;
            DashboardResourceProvider<MapItemThemeKeyExtension, MapItemThemeKeys> resourceProvider = GetResourceProvider(mapControl);
            // Each MapLegendType value selects exactly one key and property pair; cases must keep
            // the key and the lambdas on the same property, or the provider would read one
            // template and write another.
            switch (mapLegendTypeProvider.LegendType) {
                case MapLegendType.DashboardColorList:
                    return resourceProvider.GetResource(MapItemThemeKeys.DashboardColorListLegendTemplate,
                        () => DashboardColorListTemplate, x => { DashboardColorListTemplate = x; });
                case MapLegendType.DashboardColorScale:
                    return resourceProvider.GetResource(MapItemThemeKeys.DashboardColorScaleLegendTemplate,
                        () => DashboardColorScaleTemplate, x => { DashboardColorScaleTemplate = x; });
                case MapLegendType.BubbleColorList:
                    return resourceProvider.GetResource(MapItemThemeKeys.BubbleColorListLegendTemplate,
                        () => BubbleColorListTemplate, x => { BubbleColorListTemplate = x; });
                case MapLegendType.BubbleColorScale:
                    return resourceProvider.GetResource(MapItemThemeKeys.BubbleColorScaleLegendTemplate,
                        () => BubbleColorScaleTemplate, x => { BubbleColorScaleTemplate = x; });
                case MapLegendType.BubbleSize:
                    return resourceProvider.GetResource(MapItemThemeKeys.BubbleSizeLegendTemplate,
                        () => BubbleSizeTemplate, x => { BubbleSizeTemplate = x; });
                case MapLegendType.PieColorList:
                    return resourceProvider.GetResource(MapItemThemeKeys.PieColorListLegendTemplate,
                        () => PieColorListTemplate, x => { PieColorListTemplate = x; });
                case MapLegendType.PieColorScale:
                    return resourceProvider.GetResource(MapItemThemeKeys.PieColorScaleLegendTemplate,
                        () => PieColorScaleTemplate, x => { PieColorScaleTemplate = x; });
                case MapLegendType.PieSize:
                    return resourceProvider.GetResource(MapItemThemeKeys.PieSizeLegendTemplate,
                        () => PieSizeTemplate, x => { PieSizeTemplate = x; });
                // An unlisted legend type returns null.
                default: return null;
            }
        }
    }
    
    [MarkupExtensionReturnType(typeof(DataTemplate))]
    public class SeriesTemplateSelector : DashboardDataTemplateSelector<ChartItemThemeKeyExtension, ChartItemThemeKeys> {
        public DataTemplate BarSeriesTemplate { get; set; }
        public DataTemplate StackedBarSeriesTemplate { get; set; }
        public DataTemplate FullStackedBarSeriesTemplate { get; set; }
        public DataTemplate PointSeriesTemplate { get; set; }
        public DataTemplate LineSeriesTemplate { get; set; }
        public DataTemplate StackedLineSeriesTemplate { get; set; }
        public DataTemplate FullStackedLineSeriesTemplate { get; set; }
        public DataTemplate StepLineSeriesTemplate { get; set; }
        public DataTemplate SplineSeriesTemplate { get; set; }
        public DataTemplate AreaSeriesTemplate { get; set; }
        public DataTemplate StackedAreaSeriesTemplate { get; set; }
        public DataTemplate FullStackedAreaSeriesTemplate { get; set; }
        public DataTemplate StepAreaSeriesTemplate { get; set; }
        public DataTemplate SplineAreaSeriesTemplate { get; set; }
        public DataTemplate StackedSplineAreaSeriesTemplate { get; set; }
        public DataTemplate FullStackedSplineAreaSeriesTemplate { get; set; }
        public DataTemplate RangeAreaSeriesTemplate { get; set; }
        public DataTemplate RangeBarSeriesTemplate { get; set; }
        public DataTemplate BubbleSeriesTemplate { get; set; }
        public DataTemplate StockSeriesTemplate { get; set; }
        public DataTemplate CandleStickTemplate { get; set; }
        public override DataTemplate SelectTemplate(object item, DependencyObject container) {
            IChartSeriesItem seriesItem = item as IChartSeriesItem;
            // The resource provider is obtained before the null check, so GetResourceProvider runs
            // even for items that are not chart series.
            DashboardResourceProvider<ChartItemThemeKeyExtension, ChartItemThemeKeys> resourceProvider = GetResourceProvider(container as FrameworkElement);
            if (seriesItem == null) return null;
            switch (seriesItem.SeriesType) {
                case ChartSeriesType.Bar:
                    return resourceProvider.GetResource(ChartItemThemeKeys.BarSeriesTemplate,
                        () => BarSeriesTemplate, x => { BarSeriesTemplate = x; });                    
                case ChartSeriesType.StackedBar:
                    return resourceProvider.GetResource(ChartItemThemeKeys.StackedBarSeriesTemplate,
                        () => StackedBarSeriesTemplate, x => { StackedBarSeriesTemplate = x; });                    
                case ChartSeriesType.FullStackedBar:
                    return resourceProvider.GetResource(ChartItemThemeKeys.FullStackedBarSeriesTemplate,
                        () => FullStackedBarSeriesTemplate, x => { FullStackedBarSeriesTemplate = x; });                    
                case ChartSeriesType.Point:
                    return resourceProvider.GetResource(ChartItemThemeKeys.PointSeriesTemplate,
                        () => PointSeriesTemplate, x => { PointSeriesTemplate = x; });
                case ChartSeriesType.Line:
                    return resourceProvider.GetResource(ChartItemThemeKeys.LineSeriesTemplate,
                        () => LineSeriesTemplate, x => { LineSeriesTemplate = x; });                    
                case ChartSeriesType.StackedLine:
                    return resourceProvider.GetResource(ChartItemThemeKeys.StackedLineSeriesTemplate,
                        () => StackedLineSeriesTemplate, x => { StackedLineSeriesTemplate = x; });                    
                case ChartSeriesType.FullStackedLine:
                    return resourceProvider.GetResource(ChartItemThemeKeys.FullStackedLineSeriesTemplate,
                        () => FullStackedLineSeriesTemplate, x => { FullStackedLineSeriesTemplate = x; });                    
                case ChartSeriesType.StepLine:
                    return resourceProvider.GetResource(ChartItemThemeKeys.StepLineSeriesTemplate,
                        () => StepLineSeriesTemplate, x => { StepLineSeriesTemplate = x; });                    
                case ChartSeriesType.Spline:
                    return resourceProvider.GetResource(ChartItemThemeKeys.SplineSeriesTemplate,
                        () => SplineSeriesTemplate, x => { SplineSeriesTemplate = x; });                    
                case ChartSeriesType.Area:
                    return resourceProvider.GetResource(ChartItemThemeKeys.AreaSeriesTemplate,
                        () => AreaSeriesTemplate, x => { AreaSeriesTemplate = x; });                   
                case ChartSeriesType.StackedArea:
                    return resourceProvider.GetResource(ChartItemThemeKeys.StackedAreaSeriesTemplate,
                        () => StackedAreaSeriesTemplate, x => { StackedAreaSeriesTemplate = x; });
                case ChartSeriesType.FullStackedArea:
                    return resourceProvider.GetResource(ChartItemThemeKeys.FullStackedAreaSeriesTemplate,
                        () => FullStackedAreaSeriesTemplate, x => { FullStackedAreaSeriesTemplate = x; });                    
                case ChartSeriesType.StepArea:
                    return resourceProvider.GetResource(ChartItemThemeKeys.StepAreaSeriesTemplate,
                        () => StepAreaSeriesTemplate, x => { StepAreaSeriesTemplate = x; });                    
                case ChartSeriesType.SplineArea:
                    return resourceProvider.GetResource(ChartItemThemeKeys.SplineAreaSeriesTemplate,
                        () => SplineAreaSeriesTemplate, x => { SplineAreaSeriesTemplate = x; });                    
                case ChartSeriesType.StackedSplineArea:
                    return resourceProvider.GetResource(ChartItemThemeKeys.StackedSplineAreaSeriesTemplate,
                        () => StackedSplineAreaSeriesTemplate, x => { StackedSplineAreaSeriesTemplate = x; });                    
                case ChartSeriesType.FullStackedSplineArea:
                    return resourceProvider.GetResource(ChartItemThemeKeys.FullStackedSplineAreaSeriesTemplate,
                        () => FullStackedSplineAreaSeriesTemplate, x => { FullStackedSplineAreaSeriesTemplate = x; });                    
                case ChartSeriesType.RangeArea:
                    return resourceProvider.GetResource(ChartItemThemeKeys.RangeAreaSeriesTemplate,
                        () => RangeAreaSeriesTemplate, x => { RangeAreaSeriesTemplate = x; });                    
                // SideBySideRangeBar has no key of its own and uses RangeBarSeriesTemplate.
                case ChartSeriesType.SideBySideRangeBar:
                    return resourceProvider.GetResource(ChartItemThemeKeys.RangeBarSeriesTemplate,
                        () => RangeBarSeriesTemplate, x => { RangeBarSeriesTemplate = x; });                    
                // Weighted series are shown with the bubble template.
                case ChartSeriesType.Weighted:
                    return resourceProvider.GetResource(ChartItemThemeKeys.BubbleSeriesTemplate,
                        () => BubbleSeriesTemplate, x => { BubbleSeriesTemplate = x; });                    
                // HighLowClose and Stock fall through to the same stock template, while
                // CandleStick has its own.
                case ChartSeriesType.HighLowClose:
                case ChartSeriesType.Stock:
                    return resourceProvider.GetResource(ChartItemThemeKeys.StockSeriesTemplate,
                        () => StockSeriesTemplate, x => { StockSeriesTemplate = x; });
                case ChartSeriesType.CandleStick:
                    return resourceProvider.GetResource(ChartItemThemeKeys.CandleStickTemplate,
                        () => CandleStickTemplate, x => { CandleStickTemplate = x; });
                // Unlike the gauge and map selectors, an unmapped series type does not return null
                // but falls back to the bar template, so every chart series item gets a template.
                default:
                    return resourceProvider.GetResource(ChartItemThemeKeys.BarSeriesTemplate,
                        () => BarSeriesTemplate, x => { BarSeriesTemplate = x; });
            }
        }
    }
}
