using DevExpress.Xpf.Dashboard.Themes;

namespace DevExpress.Xpf.Dashboard.Themes {
	public enum MapItemThemeKeys {
		Template,
		ViewStyle,
		LayerTemplateSelector,
		LegendTemplateSelector,
		GradientColorStart,
		GradientColorEnd,
		DeltaColorGood,
		DeltaColorBad,
		DeltaColorWarning,
		ClusterColorTens,
		ClusterColorHundreds,
		ClusterColorThousands,
		ClusterColorMillions,
		GeoPointBackgroundBrush,
		GeoPointHighLightedBackgroundBrush,
		GeoPointBorderBrush,
		GeoPointDisplayTextFontSize,
		GeoPointDisplayTextFontWeight,
		DashboardColorListLegendTemplate,
		DashboardColorScaleLegendTemplate,
		BubbleColorListLegendTemplate,
		BubbleColorScaleLegendTemplate,
		BubbleSizeLegendTemplate,
		PieColorListLegendTemplate,
		PieColorScaleLegendTemplate,
		PieSizeLegendTemplate,
		DashboardsLayerTemplate,
		GeoPointLayerTemplate,
		ClusteredGeoPointLayerTemplate,
		BubbleLayerTemplate,
		PieLayerTemplate
	}
}
