/*
 * Holds a sparkline's value, tooltip values and style settings. CreateStyleSettings picks area,
 * bar or win-loss settings from the options' view type and falls back to line settings for any
 * other type. It then copies one highlight flag onto both the minimum and maximum points and
 * another onto both the start and end points, so those pairs are always highlighted together.
 */
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Data;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.Xpf.Editors;

namespace DevExpress.DashboardWpf.Internal {
    public class SparklineInfo {
        public static SparklineStyleSettings CreateStyleSettings(SparklineOptionsViewModel sparklineOptions) {
            SparklineStyleSettings result = null;
            switch(sparklineOptions.ViewType) {
                case SparklineViewType.Area:
                    result = new AreaSparklineStyleSettings();
                    break;
                case SparklineViewType.Bar:
                    result = new BarSparklineStyleSettings();
                    break;
                case SparklineViewType.WinLoss:
                    result = new WinLossSparklineStyleSettings();
                    break;
                default:
                    result = new LineSparklineStyleSettings();
                    break;
            }
            result.HighlightMinPoint = result.HighlightMaxPoint = sparklineOptions.HighlightMinMaxPoints;
            result.HighlightStartPoint = result.HighlightEndPoint = sparklineOptions.HighlightStartEndPoints;
            return result;
        }
        public object Value { get; set; }
        public SparklineTooltipValues TooltipValues { get; set; }
        public SparklineStyleSettings StyleSettings { get; set; }
    }
}
