// Stand-in for DevExpress.Xpf.Charts (DevExpress.Xpf.Charts.v18.2.dll): series, points, scales and custom-draw arguments.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using DevExpress.Xpf.Charts.Native;

namespace DevExpress.Xpf.Charts {
	public class Series : ChartElement {
		public static readonly DependencyProperty DataSourceProperty = DependencyProperty.Register("DataSource", typeof(object), typeof(Series));
		public static readonly DependencyProperty ArgumentDataMemberProperty = DependencyProperty.Register("ArgumentDataMember", typeof(string), typeof(Series));
		public static readonly DependencyProperty ValueDataMemberProperty = DependencyProperty.Register("ValueDataMember", typeof(string), typeof(Series));
		public static readonly DependencyProperty ColorDataMemberProperty = DependencyProperty.Register("ColorDataMember", typeof(string), typeof(Series));
		public static readonly DependencyProperty DisplayNameProperty = DependencyProperty.Register("DisplayName", typeof(string), typeof(Series));
		public static readonly DependencyProperty ShowInLegendProperty = DependencyProperty.Register("ShowInLegend", typeof(bool), typeof(Series));
		public static readonly DependencyProperty LabelsVisibilityProperty = DependencyProperty.Register("LabelsVisibility", typeof(bool), typeof(Series));
		public static readonly DependencyProperty BrushProperty = DependencyProperty.Register("Brush", typeof(Brush), typeof(Series));
		readonly SeriesPointCollection points = new SeriesPointCollection();
		SeriesLabel label;
		// The real series makes its points from DataSource (each point's Tag the data row); this one makes none.
		public object DataSource {
			get { return GetValue(DataSourceProperty); }
			set { SetValue(DataSourceProperty, value); }
		}
		public string ArgumentDataMember {
			get { return (string)GetValue(ArgumentDataMemberProperty); }
			set { SetValue(ArgumentDataMemberProperty, value); }
		}
		public string ValueDataMember {
			get { return (string)GetValue(ValueDataMemberProperty); }
			set { SetValue(ValueDataMemberProperty, value); }
		}
		public string ColorDataMember {
			get { return (string)GetValue(ColorDataMemberProperty); }
			set { SetValue(ColorDataMemberProperty, value); }
		}
		public string DisplayName {
			get { return (string)GetValue(DisplayNameProperty); }
			set { SetValue(DisplayNameProperty, value); }
		}
		public bool ShowInLegend {
			get { return (bool)GetValue(ShowInLegendProperty); }
			set { SetValue(ShowInLegendProperty, value); }
		}
		public bool LabelsVisibility {
			get { return (bool)GetValue(LabelsVisibilityProperty); }
			set { SetValue(LabelsVisibilityProperty, value); }
		}
		public Brush Brush {
			get { return (Brush)GetValue(BrushProperty); }
			set { SetValue(BrushProperty, value); }
		}
		public SeriesPointCollection Points { get { return points; } }
		public SeriesLabel Label {
			get { return label; }
			set {
				label = value;
				if(label != null)
					label.Owner = this;
			}
		}
	}
	public class SeriesLabel : ChartElement {
	}
	public class SeriesPointCollection : ObservableCollection<SeriesPoint> {
	}
	public class SeriesPoint : ChartDependencyObject {
		public object Tag { get; set; }
		/// <summary>
		/// This stub's point properties are plain CLR properties, so they send no change notice and
		/// cannot be binding targets. In DevExpress charts, Argument and Value are dependency
		/// properties.
		/// </summary>
		public string Argument { get; set; }
		public DateTime DateTimeArgument { get; set; }
		public double NumericalArgument { get; set; }
		public double Value { get; set; }
	}
	public class SeriesPointPresentationData : INotifyPropertyChanged {
		SeriesPoint seriesPoint;
		Color pointColor;
		public event PropertyChangedEventHandler PropertyChanged;
		public SeriesPoint SeriesPoint {
			get { return seriesPoint; }
			set { seriesPoint = value; OnPropertyChanged("SeriesPoint"); }
		}
		public Color PointColor {
			get { return pointColor; }
			set { pointColor = value; OnPropertyChanged("PointColor"); }
		}
		void OnPropertyChanged(string name) {
			PropertyChangedEventHandler handler = PropertyChanged;
			if(handler != null)
				handler(this, new PropertyChangedEventArgs(name));
		}
	}
	public class DrawOptions {
		public Color Color { get; set; }
	}
	public abstract class CustomDrawSeriesEventArgsBase : EventArgs, IInteractiveElement {
		protected CustomDrawSeriesEventArgsBase(Series series, DrawOptions drawOptions) {
			Series = series;
			DrawOptions = drawOptions;
		}
		public Series Series { get; private set; }
		public DrawOptions DrawOptions { get; private set; }
		bool IInteractiveElement.IsSelected { get; set; }
	}
	public class CustomDrawSeriesEventArgs : CustomDrawSeriesEventArgsBase {
		public CustomDrawSeriesEventArgs(Series series, DrawOptions drawOptions) : base(series, drawOptions) {
		}
	}
	public class CustomDrawSeriesPointEventArgs : CustomDrawSeriesEventArgsBase {
		public CustomDrawSeriesPointEventArgs(Series series, SeriesPoint seriesPoint, DrawOptions drawOptions, double percentValue, string[] labelsTexts) : base(series, drawOptions) {
			SeriesPoint = seriesPoint;
			PercentValue = percentValue;
			LabelsTexts = labelsTexts;
		}
		public SeriesPoint SeriesPoint { get; private set; }
		public double PercentValue { get; private set; }
		public string[] LabelsTexts { get; private set; }
		public string LabelText {
			get { return LabelsTexts[0]; }
			set { LabelsTexts[0] = value; }
		}
	}
	public class ChartToolTipEventArgs : EventArgs {
		public ChartToolTipEventArgs(Series series, SeriesPoint seriesPoint) {
			Series = series;
			SeriesPoint = seriesPoint;
		}
		public Series Series { get; private set; }
		public SeriesPoint SeriesPoint { get; private set; }
		public string Hint { get; set; }
		public string Pattern { get; set; }
		public bool Cancel { get; set; }
	}
	public class CrosshairSeriesLabelElement {
		public string HeaderText { get; set; }
		public string Text { get; set; }
		public Brush MarkerBrush { get; set; }
	}
	public abstract class CrosshairElementBase {
		protected CrosshairElementBase(Series series, SeriesPoint seriesPoint) {
			Series = series;
			SeriesPoint = seriesPoint;
			Visible = true;
		}
		public Series Series { get; private set; }
		public SeriesPoint SeriesPoint { get; private set; }
		public bool Visible { get; set; }
	}
	public class CrosshairElement : CrosshairElementBase {
		readonly CrosshairSeriesLabelElement labelElement = new CrosshairSeriesLabelElement();
		public CrosshairElement(Series series, SeriesPoint seriesPoint) : base(series, seriesPoint) {
		}
		public CrosshairSeriesLabelElement LabelElement { get { return labelElement; } }
	}
	public class CrosshairElementGroup {
		readonly Collection<CrosshairElement> crosshairElements = new Collection<CrosshairElement>();
		public Collection<CrosshairElement> CrosshairElements { get { return crosshairElements; } }
	}
	public class CustomDrawCrosshairEventArgs : EventArgs {
		readonly Collection<CrosshairElementGroup> crosshairElementGroups = new Collection<CrosshairElementGroup>();
		public Collection<CrosshairElementGroup> CrosshairElementGroups { get { return crosshairElementGroups; } }
	}
	/// <summary>
	/// This stub's enum has only NotEqual, while the DevExpress enum also has Equal and the
	/// greater-than and less-than conditions.
	/// </summary>
	public enum DataFilterCondition { NotEqual }
	public class DataFilter : ChartDependencyObject {
		public DataFilterCondition Condition { get; set; }
		public string ColumnName { get; set; }
		public Type DataType { get; set; }
		public object Value { get; set; }
	}
	public class DataFilterCollection : ChartDependencyObjectCollection<DataFilter> {
	}
	public abstract class ScaleOptionsBase : ChartDependencyObject {
		public double MinGridSpacingLength { get; set; }
		public bool AutoGrid { get; set; }
	}
	public abstract class DateTimeScaleOptionsBase : ScaleOptionsBase {
	}
	public class AutomaticDateTimeScaleOptions : DateTimeScaleOptionsBase {
	}
	public class ContinuousDateTimeScaleOptions : DateTimeScaleOptionsBase {
	}
	public class ManualDateTimeScaleOptions : DateTimeScaleOptionsBase {
		public DateTimeMeasureUnit MeasureUnit { get; set; }
		public AggregateFunction AggregateFunction { get; set; }
	}
	public class ContinuousNumericScaleOptions : ScaleOptionsBase {
	}
	public class QualitativeScaleOptions : ScaleOptionsBase {
	}
	/// <summary>
	/// This stub's enum has only None, while the DevExpress enum also has aggregates such as
	/// Average, Sum, Count, Minimum and Maximum.
	/// </summary>
	public enum AggregateFunction { None }
	/// <summary>
	/// This stub's enum lacks Millisecond and Week, which the DevExpress enum has, so its member
	/// values differ too.
	/// </summary>
	public enum DateTimeMeasureUnit { Second, Minute, Hour, Day, Month, Quarter, Year }
	public enum ResolveOverlappingMode { None, Default, HideOverlapped }
	public enum TextOrientation { Horizontal, TopToBottom, BottomToTop }
	public enum Bar2DLabelPosition { Center, Outside }
	public enum Bubble2DLabelPosition { Center, Outside }
	/// <summary>
	/// This stub's enum lacks the Outside position that the DevExpress enum has.
	/// </summary>
	public enum PieLabelPosition { Inside, TwoColumns }
	/// <summary>
	/// This stub's enum lacks the Open type that the DevExpress enum has.
	/// </summary>
	public enum StockType { Both, Close }
}
