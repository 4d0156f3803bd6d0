/*
 * Chooses the chart data controller for a dashboard item view model by its runtime type, passing
 * the same data, configurator cache, drill-down state and design flag to each controller. Pie
 * items choose among four controllers by their settings, and any unmatched item type gets null.
 */
using System.Collections;
using System.Collections.Generic;
using DevExpress.DashboardCommon.Viewer;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.DashboardCommon.ViewModel;

namespace DevExpress.DashboardWpf.Internal {
	public static class ChartViewerDataControllerFactory  {
		public static ChartViewerDataControllerBase CreateInstance(DashboardItemViewModel viewModel, MultiDimensionalData data, ChartSeriesConfiguratorCache configuratorCache, IDictionary<string, IList> drillDownState, bool isDesignMode) {
			// The scatter check comes before the chart check, so a model that matches both casts
			// gets the scatter controller.
			ScatterChartDashboardItemViewModel scatterModel = viewModel as ScatterChartDashboardItemViewModel;
			if(scatterModel != null) {
				return new ScatterChartViewerDataController(scatterModel, data, configuratorCache, drillDownState, isDesignMode);
			}
			ChartDashboardItemViewModel chartModel = viewModel as ChartDashboardItemViewModel;
			if(chartModel != null) {
				return new ChartViewerDataController(chartModel, data, configuratorCache, drillDownState, isDesignMode);
			}
			PieDashboardItemViewModel pieModel = viewModel as PieDashboardItemViewModel;
			if(pieModel != null) {
				// Pie checks run in order: values provided as arguments win first, then a missing
				// summary series member, then enabled element selection, and otherwise the
				// arguments-and-series controller is used.
				if(pieModel.ProvideValuesAsArguments) {
					return new PieViewerOnlySeriesDataController(pieModel, data, configuratorCache, drillDownState, isDesignMode);
				}
				if(pieModel.SummarySeriesMember == null) {
					return new PieViewerOnlyArgumentsDataController(pieModel, data, configuratorCache, drillDownState, isDesignMode);
				}
				ContentDescriptionViewModel contentDescriptionModel = pieModel.ContentDescription;
				// A null content description counts as selection disabled.
				if(contentDescriptionModel != null && contentDescriptionModel.ElementSelectionEnabled) {
					return new PieViewerElementSelectionEnabledDataController(pieModel, data, configuratorCache, drillDownState, isDesignMode);
				}
				return new PieViewerArgumentsAndSeriesDataController(pieModel, data, configuratorCache, drillDownState, isDesignMode);
			}
			RangeFilterDashboardItemViewModel rangeModel = viewModel as RangeFilterDashboardItemViewModel;
			if(rangeModel != null) {
				return new RangeFilterViewerDataController(rangeModel, data, configuratorCache, drillDownState, isDesignMode);
			}
			return null;
		}
	}


}
