/*
 * Builds pie chart label texts from the multidimensional data behind a pie view model. Series and
 * point tags are first resolved to axis points: a PiePointItem yields its AxisPoint, a raw
 * AxisPoint is used as is, and a series may also carry a PieSeriesItem whose Tag holds the axis
 * point. The base class slices the data by the series axis point, then by the point axis point,
 * and reads the value of the measure the series binds to. Three subclasses only pass the view
 * model on. The series-only variant treats each point as one measure, chosen by index, and labels
 * the point with that measure's name.
 */
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.DashboardCommon.Viewer;
using DevExpress.Xpf.Charts;
using DevExpress.Mvvm.Native;
using System.Windows;

namespace DevExpress.DashboardWpf.Internal
{
    public class PieLabelControllerBase
    {
        protected PieItemViewModelXpf PieViewModel { get; private set; }
        protected MultiDimensionalData Data { get { return PieViewModel.DataInfo.MDData; } }
        /// <summary>
        /// A PiePointItem gives its AxisPoint; any other value is cast to AxisPoint, so an
        /// unrelated type or null gives null.
        /// </summary>
        AxisPoint GetAxisPoint(object value) =>
             MayBe.Return(value as PiePointItem, x => x.AxisPoint, () => value as AxisPoint);
        public PieLabelControllerBase(PieItemViewModelXpf viewModel)
        {
            PieViewModel = viewModel;
        }
        public virtual string GetSeriesPointArgumentText(object component, string separator)
        {
            var axisPoint = GetAxisPoint(component);
            return PieViewModel.DataController.GetSeriesPointArgumentText(axisPoint, separator);
        }
        protected AxisPoint GetAxisPointFromSeries(Series series)
        {
            // The tag is first read as a point item or axis point, and only then as a
            // PieSeriesItem carrying its own axis point; the result is null if neither applies.
            return GetAxisPoint(series.Tag) ?? MayBe.Return(series.Tag as PieSeriesItem, x => x.Tag, () => { return null; });
        }
        public virtual string[] GetSeriesPointDisplayTexts(Series series, SeriesPoint seriesPoint)
        {
            var seriesTag = GetAxisPointFromSeries(series);
            // A series with no resolvable axis point gets no label text at all.
            if(seriesTag == null) return new string[0];
            var pointTag = GetAxisPoint(seriesPoint.Tag);
            // The data is narrowed twice: first to the series member, then to the point member
            // inside it.
            var data = Data.GetSlice(seriesTag).GetSlice(pointTag);
            // The measure is looked up by the series' ValueDataMember, so each series shows the
            // value it is bound to.
            var measure = data.GetMeasureDescriptorByID(series.ValueDataMember);
            return new string[] { data.GetValue(measure).DisplayText };
        }
    }

    public class PieArgumentsAndSeriesLabelController : PieLabelControllerBase
    {
        public PieArgumentsAndSeriesLabelController(PieItemViewModelXpf viewModel) : base(viewModel) { }
    }
    public class PieElementSelectionEnabledLabelController : PieLabelControllerBase
    {
        public PieElementSelectionEnabledLabelController(PieItemViewModelXpf viewModel) : base(viewModel) { }
    }
    public class PieOnlyArgumentsLabelController : PieLabelControllerBase
    {
        public PieOnlyArgumentsLabelController(PieItemViewModelXpf viewModel) : base(viewModel) { }
    }
    public class PieOnlySeriesLabelController : PieLabelControllerBase
    {
        public PieOnlySeriesLabelController(PieItemViewModelXpf viewModel) : base(viewModel) { }
        /// <summary>
        /// Here each point represents a measure rather than an argument: the point's Argument is
        /// cast to int and used as an index into ValueDataMembers. For example, Argument 1 selects
        /// ValueDataMembers[1], and the value is read from the series slice alone, without a point
        /// slice.
        /// </summary>
        public override string[] GetSeriesPointDisplayTexts(Series series, SeriesPoint seriesPoint)
        {
            var seriesTag = GetAxisPointFromSeries(series);
            var pointTag = seriesPoint.Tag as PiePointItem;
            // If either tag is missing, no text is returned.
            if (seriesTag == null || pointTag == null) return new string[0];

            var measure = Data.GetMeasureDescriptorByID(PieViewModel.ViewModel.ValueDataMembers[(int)pointTag.Argument]);
            return new string[] { Data.GetSlice(seriesTag).GetValue(measure).DisplayText };
        }
        public override string GetSeriesPointArgumentText(object component, string separator)
        {
            var pointTag = component as PiePointItem;
            if (pointTag == null) return string.Empty;
            // The argument text is the indexed measure's Name; a component that is not a
            // PiePointItem gives an empty string.
            return Data.GetMeasureDescriptorByID(PieViewModel.ViewModel.ValueDataMembers[(int)pointTag.Argument]).Name;
        }
    }
}
