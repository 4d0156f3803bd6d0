/*
 * Connects a range control to a chart and hands every conversion, label and selection check to an
 * IRangeItemViewModelXpf. A ViewModel or Data change queues a scale update and a chart rebuild, a
 * ChangeToken change only rebuilds the chart, and a width change only updates the scale. Each
 * rebuild starts from an empty series list.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.Editors;

namespace DevExpress.DashboardWpf.Internal {
	// The range filter's client of the range control: a chart (its template's PART_Chart) of the item view model's series behind the
	// selection, whose argument axis is the view model's scale with the labels that the view model formats. The view model makes its scale
	// for the client's width as the data or the width change; a selection that the user drags is taken only where the view model accepts it.
	public class RangeControlClient : Control, IRangeControlClient, IAxisFormatter {
		/// <summary>
		/// Stands in for a missing view model: it is the default, and the coerce callback swaps
		/// null for it, so ViewModel is never null below.
		/// </summary>
		static readonly IRangeItemViewModelXpf EmptyViewModel = new EmptyRangeItemViewModelXpf();
		public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(IRangeItemViewModelXpf), typeof(RangeControlClient),
			new PropertyMetadata(EmptyViewModel, OnDataChanged, (d, value) => value ?? EmptyViewModel));
		public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data", typeof(object), typeof(RangeControlClient), new PropertyMetadata(null, OnDataChanged));
		public static readonly DependencyProperty ChangeTokenProperty = DependencyProperty.Register("ChangeToken", typeof(object), typeof(RangeControlClient),
			new PropertyMetadata(null, (d, e) => ((RangeControlClient)d).UpdateChart()));
		ChartControl chart;
		public IRangeItemViewModelXpf ViewModel {
			get { return (IRangeItemViewModelXpf)GetValue(ViewModelProperty); }
			set { SetValue(ViewModelProperty, value); }
		}
		public object Data {
			get { return GetValue(DataProperty); }
			set { SetValue(DataProperty, value); }
		}
		public object ChangeToken {
			get { return GetValue(ChangeTokenProperty); }
			set { SetValue(ChangeTokenProperty, value); }
		}
		static void OnDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			RangeControlClient client = (RangeControlClient)d;
			// Queued on the dispatcher rather than run inside the property callback; each change
			// queues its own update, so setting both properties runs it twice. The scale is
			// updated first, so the chart reads the view model after its UpdateScale.
			client.Dispatcher.BeginInvoke(new Action(() => {
				client.UpdateScale();
				client.UpdateChart();
			}));
		}
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			// Without a PART_Chart ChartControl in the template, chart stays null and UpdateChart
			// does nothing.
			chart = GetTemplateChild("PART_Chart") as ChartControl;
			UpdateChart();
		}
		protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo) {
			base.OnRenderSizeChanged(sizeInfo);
			// Only the width matters, since the scale is made for ActualWidth; the chart is not
			// rebuilt here.
			if(sizeInfo.WidthChanged)
				UpdateScale();
		}
		void UpdateScale() {
			// Before the view model is ready the width is ignored; the next data change calls this
			// again.
			if(ViewModel.IsReady)
				ViewModel.UpdateScale(ActualWidth);
		}
		void UpdateChart() {
			XYDiagram2D diagram = chart != null ? chart.Diagram as XYDiagram2D : null;
			if(diagram == null)
				return;
			// Series are cleared before the readiness check, so a view model that is not ready
			// leaves an empty chart rather than stale series.
			diagram.Series.Clear();
			IRangeItemViewModelXpf viewModel = ViewModel;
			if(!viewModel.IsReady)
				return;
			AxisX2D axisX = diagram.AxisX;
			axisX.Tag = this;
			// The argument scale is qualitative, continuous date-time, or manual date-time with
			// the view model's measure unit, checked in that order.
			if(viewModel.IsQualitativeScale)
				axisX.QualitativeScaleOptions = new QualitativeScaleOptions();
			else if(viewModel.IsContinuousDateTimeScale)
				axisX.DateTimeScaleOptions = new ContinuousDateTimeScaleOptions();
			else
				axisX.DateTimeScaleOptions = new ManualDateTimeScaleOptions() { MeasureUnit = viewModel.MeasureUnit };
			// Without a valid range the axis keeps the visual range it already had.
			if(viewModel.IsValid)
				axisX.VisualRange = new Range() { MinValue = viewModel.Start, MaxValue = viewModel.End };
			// One series per point object, all sharing the view model's argument member, each with
			// its own value and colour members and a solid brush.
			foreach(IRangeControlSeriesPoint point in viewModel.GetSeriesPoints(diagram.AxisY)) {
				Series series = CreateSeries(point.SeriesType);
				series.DataSource = point.DataSource;
				series.ArgumentDataMember = viewModel.ArgumentDataMember;
				series.ValueDataMember = point.ValueDataMember;
				series.ColorDataMember = point.ColorDataMember;
				series.Brush = new SolidColorBrush(point.ArgumentColor);
				diagram.Series.Add(series);
			}
		}
		static Series CreateSeries(ChartSeriesType seriesType) {
			// Any type not listed falls back to a side-by-side bar series.
			switch(seriesType) {
				case ChartSeriesType.StackedBar: return new BarStackedSeries2D();
				case ChartSeriesType.FullStackedBar: return new BarFullStackedSeries2D();
				case ChartSeriesType.Point: return new PointSeries2D();
				case ChartSeriesType.Line: return new LineSeries2D();
				case ChartSeriesType.StackedLine: return new LineStackedSeries2D();
				case ChartSeriesType.FullStackedLine: return new LineFullStackedSeries2D();
				case ChartSeriesType.StepLine: return new LineStepSeries2D();
				case ChartSeriesType.Spline: return new SplineSeries2D();
				case ChartSeriesType.Area: return new AreaSeries2D();
				case ChartSeriesType.StackedArea: return new AreaStackedSeries2D();
				case ChartSeriesType.FullStackedArea: return new AreaFullStackedSeries2D();
				case ChartSeriesType.StepArea: return new AreaStepSeries2D();
				case ChartSeriesType.SplineArea: return new SplineAreaSeries2D();
				case ChartSeriesType.StackedSplineArea: return new SplineAreaStackedSeries2D();
				case ChartSeriesType.FullStackedSplineArea: return new SplineAreaFullStackedSeries2D();
				default: return new BarSideBySideSeries2D();
			}
		}
		string IAxisFormatter.Format(object value, Axis2D axis) {
			return ViewModel.FormatText(value);
		}
		double IRangeControlClient.GetComparableValue(object realValue) {
			return ViewModel.GetComparableValue(realValue);
		}
		object IRangeControlClient.GetRealValue(double comparable) {
			return ViewModel.GetRealValue(comparable);
		}
		bool IRangeControlClient.ValidateSelection(ref object selectionStart, ref object selectionEnd) {
			// A rejected drag returns false; an accepted one has both ends overwritten with the
			// view model's Min and Max, so the range control takes those instead of the dragged
			// values.
			if(!ViewModel.ValidateSelectionRange(selectionStart, selectionEnd))
				return false;
			selectionStart = ViewModel.Min;
			selectionEnd = ViewModel.Max;
			return true;
		}
	}
}
