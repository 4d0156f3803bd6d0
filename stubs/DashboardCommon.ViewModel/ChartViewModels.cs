// Stand-in for DevExpress.DashboardCommon (DevExpress.Dashboard.v18.2.Core.dll): only the members this library calls.
using System;
using System.Collections.Generic;

namespace DevExpress.DashboardCommon.ViewModel {
	public class ChartDashboardItemViewModel : DashboardItemViewModel {
		readonly List<ChartPaneViewModel> panes = new List<ChartPaneViewModel>();
		public List<ChartPaneViewModel> Panes { get { return panes; } }
		public ChartArgumentViewModel Argument { get; set; }
		public ChartAxisViewModel AxisX { get; set; }
		public ChartLegendViewModel Legend { get; set; }
		public bool Rotated { get; set; }
		public ChartSelectionModeViewModel SelectionMode { get; set; }
		public string SummarySeriesMember { get; set; }
		public string ArgumentColorDimension { get; set; }
	}
	public class ScatterChartDashboardItemViewModel : ChartDashboardItemViewModel {
		public string AxisXDataMember { get; set; }
		public bool AxisXPercentValues { get; set; }
		public bool AxisXScientificValues { get; set; }
	}
	public class PieDashboardItemViewModel : DashboardItemViewModel {
		public ChartArgumentViewModel Argument { get; set; }
		public string SummarySeriesMember { get; set; }
		public string[] ValueDataMembers { get; set; }
		public bool ProvideValuesAsArguments { get; set; }
		public PieType PieType { get; set; }
		public PieValueType LabelContentType { get; set; }
		public PieValueType TooltipContentType { get; set; }
		public PointLabelPosition LabelPosition { get; set; }
		public NumericFormatViewModel PercentFormatViewModel { get; set; }
		public ChartSelectionModeViewModel SelectionMode { get; set; }
		public bool ShowPieCaptions { get; set; }
	}
	public class RangeFilterDashboardItemViewModel : DashboardItemViewModel {
		readonly List<ChartSeriesTemplateViewModel> seriesTemplates = new List<ChartSeriesTemplateViewModel>();
		readonly List<DateTimePeriodViewModel> dateTimePeriods = new List<DateTimePeriodViewModel>();
		public List<ChartSeriesTemplateViewModel> SeriesTemplates { get { return seriesTemplates; } }
		public List<DateTimePeriodViewModel> DateTimePeriods { get { return dateTimePeriods; } }
		public RangeFilterArgumentViewModel Argument { get; set; }
		public string SummarySeriesMember { get; set; }
		public bool SupportDateTimePeriods { get; set; }
		public bool IsReady { get; set; }
	}
	public class ChartArgumentViewModel {
		public ChartArgumentType Type { get; set; }
		public string SummaryArgumentMember { get; set; }
		public ValueFormatViewModel AxisXLabelFormat { get; set; }
		public bool IsOrderedDiscrete { get; set; }
		public bool IsContinuousDateTimeScale { get; set; }
		public DateTimePresentationUnit DateTimePresentationUnit { get; set; }
	}
	public class RangeFilterArgumentViewModel : ChartArgumentViewModel {
		public DateTimeGroupInterval DateTimeGroupInterval { get; set; }
	}
	public class ChartAxisViewModel {
		public bool Visible { get; set; }
		public string Title { get; set; }
		public ValueFormatViewModel Format { get; set; }
		public bool Logarithmic { get; set; }
		public int LogarithmicBase { get; set; }
		public bool EnableZooming { get; set; }
		public bool LimitVisiblePoints { get; set; }
		public int VisiblePointsCount { get; set; }
	}
	public class ChartLegendViewModel {
		public bool Visible { get; set; }
		public bool IsInsideDiagram { get; set; }
		public ChartLegendInsidePosition InsidePosition { get; set; }
		public ChartLegendOutsidePosition OutsidePosition { get; set; }
	}
	public class ChartPaneViewModel {
		readonly List<ChartSeriesTemplateViewModel> seriesTemplates = new List<ChartSeriesTemplateViewModel>();
		public string Name { get; set; }
		public ChartAxisViewModel PrimaryAxisY { get; set; }
		public ChartAxisViewModel SecondaryAxisY { get; set; }
		public List<ChartSeriesTemplateViewModel> SeriesTemplates { get { return seriesTemplates; } }
		public bool SpecifySeriesTitlesWithSeriesName { get; set; }
	}
	public class ChartSeriesTemplateViewModel {
		public string Name { get; set; }
		public ChartSeriesViewModelType SeriesType { get; set; }
		public string[] DataMembers { get; set; }
		public bool PlotOnSecondaryAxis { get; set; }
		public bool IgnoreEmptyPoints { get; set; }
		public bool ShowPointMarkers { get; set; }
		public bool OnlyPercentValues { get; set; }
		public bool OnlyScientificValues { get; set; }
		public PointLabelViewModel PointLabel { get; set; }
	}
	public class PointLabelViewModel {
		public bool ShowPointLabels { get; set; }
		public PointLabelContentTypeEx ContentType { get; set; }
		public ScatterPointLabelContentType ScatterContent { get; set; }
		public PointLabelPosition Position { get; set; }
		public PointLabelOrientation Orientation { get; set; }
		public PointLabelOverlappingMode OverlappingMode { get; set; }
		public bool ShowForZeroValues { get; set; }
	}
	public class DateTimePeriodViewModel {
		public string Name { get; set; }
		public DateTimePeriodLimitViewModel Start { get; set; }
		public DateTimePeriodLimitViewModel End { get; set; }
	}
	public class DateTimePeriodLimitViewModel {
		public DateTime? Date { get; set; }
		public DateTimeInterval Interval { get; set; }
		public int Offset { get; set; }
		public bool Relative { get; set; }
	}
}
