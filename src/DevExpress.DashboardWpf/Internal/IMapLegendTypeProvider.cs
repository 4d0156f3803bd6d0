/*
 * Lists map legend kinds (color list and color scale per map kind, plus size legends for bubble
 * and pie) that a provider reports.
 */
using System.Windows;
using DevExpress.DashboardCommon.ViewModel;

namespace DevExpress.DashboardWpf.Internal {
	public enum MapLegendType {
		DashboardColorList,
		DashboardColorScale,
		BubbleColorList,
		BubbleColorScale,
		BubbleSize,
		PieColorList,
		PieColorScale,
		PieSize
	}

	public interface IMapLegendTypeProvider {
		MapLegendType LegendType { get; }
	}
}
