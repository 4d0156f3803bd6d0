// Stand-in for DevExpress.Xpf.Charts (DevExpress.Xpf.Charts.v18.2.dll): only the members this library calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Charts.Native;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/charts", "DevExpress.Xpf.Charts")]

namespace DevExpress.Xpf.Charts.Native {
	public interface IOwnedElement {
		object Owner { get; }
	}
	public interface IInteractiveElement {
		bool IsSelected { get; set; }
	}
}
namespace DevExpress.Xpf.Charts {
	public class ChartElement : Control, IOwnedElement {
		public object Owner { get; internal set; }
		// A chart part set as a property of another knows that one as its owner.
		internal static void OnChildChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			ChartElement element = e.NewValue as ChartElement;
			if(element != null)
				element.Owner = d;
		}
	}
	// A FrameworkContentElement: ChartItemBehavior loads a Range and CrosshairOptions from DataTemplates, whose root is a framework element.
	public class ChartDependencyObject : FrameworkContentElement {
	}
	public class ChartDependencyObjectCollection<T> : ObservableCollection<T> {
		public void AddRange(IEnumerable<T> items) {
			foreach(T item in items)
				Add(item);
		}
	}
	public class ChartControl : Control {
		public static readonly DependencyProperty DiagramProperty = DependencyProperty.Register("Diagram", typeof(Diagram), typeof(ChartControl), new PropertyMetadata(null, ChartElement.OnChildChanged));
		public static readonly DependencyProperty LegendProperty = DependencyProperty.Register("Legend", typeof(Legend), typeof(ChartControl), new PropertyMetadata(null, ChartElement.OnChildChanged));
		public static readonly DependencyProperty CrosshairOptionsProperty = DependencyProperty.Register("CrosshairOptions", typeof(CrosshairOptions), typeof(ChartControl));
		public static readonly DependencyProperty ToolTipEnabledProperty = DependencyProperty.Register("ToolTipEnabled", typeof(bool), typeof(ChartControl));
		public Diagram Diagram {
			get { return (Diagram)GetValue(DiagramProperty); }
			set { SetValue(DiagramProperty, value); }
		}
		public Legend Legend {
			get { return (Legend)GetValue(LegendProperty); }
			set { SetValue(LegendProperty, value); }
		}
		public CrosshairOptions CrosshairOptions {
			get { return (CrosshairOptions)GetValue(CrosshairOptionsProperty); }
			set { SetValue(CrosshairOptionsProperty, value); }
		}
		public bool ToolTipEnabled {
			get { return (bool)GetValue(ToolTipEnabledProperty); }
			set { SetValue(ToolTipEnabledProperty, value); }
		}
		// Raised by the real control as it binds its series' data and draws them; this one draws nothing and raises none.
		public event RoutedEventHandler BoundDataChanged;
		/// <summary>
		/// Like BoundDataChanged, these events and ToolTipOpening are never raised here, unlike the
		/// real control, which raises the custom-draw events as it draws series, points and the
		/// crosshair, and ToolTipOpening as a tooltip is about to show.
		/// </summary>
		public event EventHandler<CustomDrawSeriesEventArgs> CustomDrawSeries;
		public event EventHandler<CustomDrawSeriesPointEventArgs> CustomDrawSeriesPoint;
		public event EventHandler<CustomDrawCrosshairEventArgs> CustomDrawCrosshair;
		public new event EventHandler<ChartToolTipEventArgs> ToolTipOpening;
		public ChartHitInfo CalcHitInfo(Point point) {
			// Hit-testing needs the rendered chart, which only the real control lays out: nothing is hit here.
			return new ChartHitInfo(null, null);
		}
	}
	public class ChartHitInfo {
		public ChartHitInfo(Series series, SeriesPoint seriesPoint) {
			Series = series;
			SeriesPoint = seriesPoint;
		}
		public Series Series { get; private set; }
		public SeriesPoint SeriesPoint { get; private set; }
	}
	public class Legend : ChartElement {
		public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register("Visible", typeof(bool?), typeof(Legend));
		public static readonly DependencyProperty HorizontalPositionProperty = DependencyProperty.Register("HorizontalPosition", typeof(HorizontalPosition), typeof(Legend));
		public static readonly DependencyProperty VerticalPositionProperty = DependencyProperty.Register("VerticalPosition", typeof(VerticalPosition), typeof(Legend));
		public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(Legend));
		public static readonly DependencyProperty CustomItemsSourceProperty = DependencyProperty.Register("CustomItemsSource", typeof(System.Collections.IEnumerable), typeof(Legend));
		public static readonly DependencyProperty CustomItemTemplateProperty = DependencyProperty.Register("CustomItemTemplate", typeof(DataTemplate), typeof(Legend));
		public bool? Visible {
			get { return (bool?)GetValue(VisibleProperty); }
			set { SetValue(VisibleProperty, value); }
		}
		public HorizontalPosition HorizontalPosition {
			get { return (HorizontalPosition)GetValue(HorizontalPositionProperty); }
			set { SetValue(HorizontalPositionProperty, value); }
		}
		public VerticalPosition VerticalPosition {
			get { return (VerticalPosition)GetValue(VerticalPositionProperty); }
			set { SetValue(VerticalPositionProperty, value); }
		}
		public Orientation Orientation {
			get { return (Orientation)GetValue(OrientationProperty); }
			set { SetValue(OrientationProperty, value); }
		}
		// The real legend makes a CustomLegendItem of each item from the item template; this one keeps them only.
		public System.Collections.IEnumerable CustomItemsSource {
			get { return (System.Collections.IEnumerable)GetValue(CustomItemsSourceProperty); }
			set { SetValue(CustomItemsSourceProperty, value); }
		}
		public DataTemplate CustomItemTemplate {
			get { return (DataTemplate)GetValue(CustomItemTemplateProperty); }
			set { SetValue(CustomItemTemplateProperty, value); }
		}
	}
	public class CustomLegendItem : ChartElement {
		public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(CustomLegendItem));
		public static readonly DependencyProperty MarkerBrushProperty = DependencyProperty.Register("MarkerBrush", typeof(System.Windows.Media.Brush), typeof(CustomLegendItem));
		public string Text {
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}
		public System.Windows.Media.Brush MarkerBrush {
			get { return (System.Windows.Media.Brush)GetValue(MarkerBrushProperty); }
			set { SetValue(MarkerBrushProperty, value); }
		}
	}
	public class Pane : ChartElement {
	}
	public class SeriesCollection : ObservableCollection<Series> {
	}
	public abstract class Diagram : ChartElement {
		public static readonly DependencyProperty SeriesItemsSourceProperty = DependencyProperty.Register("SeriesItemsSource", typeof(System.Collections.IEnumerable), typeof(Diagram));
		public static readonly DependencyProperty SeriesItemTemplateProperty = DependencyProperty.Register("SeriesItemTemplate", typeof(DataTemplate), typeof(Diagram));
		public static readonly DependencyProperty SeriesItemTemplateSelectorProperty = DependencyProperty.Register("SeriesItemTemplateSelector", typeof(DataTemplateSelector), typeof(Diagram));
		readonly SeriesCollection series = new SeriesCollection();
		public SeriesCollection Series { get { return series; } }
		// The real diagram makes a series of each item of SeriesItemsSource from the item's template; this one keeps them only.
		public System.Collections.IEnumerable SeriesItemsSource {
			get { return (System.Collections.IEnumerable)GetValue(SeriesItemsSourceProperty); }
			set { SetValue(SeriesItemsSourceProperty, value); }
		}
		public DataTemplate SeriesItemTemplate {
			get { return (DataTemplate)GetValue(SeriesItemTemplateProperty); }
			set { SetValue(SeriesItemTemplateProperty, value); }
		}
		public DataTemplateSelector SeriesItemTemplateSelector {
			get { return (DataTemplateSelector)GetValue(SeriesItemTemplateSelectorProperty); }
			set { SetValue(SeriesItemTemplateSelectorProperty, value); }
		}
	}
	public class SimpleDiagram2D : Diagram {
	}
	public class XYDiagram2D : Diagram {
		public static readonly DependencyProperty DefaultPaneProperty = DependencyProperty.Register("DefaultPane", typeof(Pane), typeof(XYDiagram2D), new PropertyMetadata(null, OnChildChanged));
		public static readonly DependencyProperty AxisXProperty = DependencyProperty.Register("AxisX", typeof(AxisX2D), typeof(XYDiagram2D), new PropertyMetadata(null, OnChildChanged));
		public static readonly DependencyProperty AxisYProperty = DependencyProperty.Register("AxisY", typeof(AxisY2D), typeof(XYDiagram2D), new PropertyMetadata(null, OnChildChanged));
		public static readonly DependencyProperty EnableAxisXNavigationProperty = DependencyProperty.Register("EnableAxisXNavigation", typeof(bool), typeof(XYDiagram2D), new PropertyMetadata(false));
		public static readonly DependencyProperty RotatedProperty = DependencyProperty.Register("Rotated", typeof(bool), typeof(XYDiagram2D));
		public static readonly DependencyProperty PaneOrientationProperty = DependencyProperty.Register("PaneOrientation", typeof(Orientation), typeof(XYDiagram2D));
		public static readonly DependencyProperty SecondaryAxisYItemsSourceProperty = DependencyProperty.Register("SecondaryAxisYItemsSource", typeof(System.Collections.IEnumerable), typeof(XYDiagram2D));
		public static readonly DependencyProperty SecondaryAxisYItemTemplateProperty = DependencyProperty.Register("SecondaryAxisYItemTemplate", typeof(DataTemplate), typeof(XYDiagram2D));
		public static readonly DependencyProperty SeriesAxisYProperty = DependencyProperty.RegisterAttached("SeriesAxisY", typeof(object), typeof(XYDiagram2D));
		public static object GetSeriesAxisY(DependencyObject series) {
			return series.GetValue(SeriesAxisYProperty);
		}
		public static void SetSeriesAxisY(DependencyObject series, object value) {
			series.SetValue(SeriesAxisYProperty, value);
		}
		public Pane DefaultPane {
			get { return (Pane)GetValue(DefaultPaneProperty); }
			set { SetValue(DefaultPaneProperty, value); }
		}
		public AxisX2D AxisX {
			get { return (AxisX2D)GetValue(AxisXProperty); }
			set { SetValue(AxisXProperty, value); }
		}
		public AxisY2D AxisY {
			get { return (AxisY2D)GetValue(AxisYProperty); }
			set { SetValue(AxisYProperty, value); }
		}
		/// <summary>
		/// Gives AxisX as it stands, so null when none is set, unlike the real diagram, which gives
		/// the axis it made by default in that case.
		/// </summary>
		public AxisX2D ActualAxisX { get { return AxisX; } }
		public bool EnableAxisXNavigation {
			get { return (bool)GetValue(EnableAxisXNavigationProperty); }
			set { SetValue(EnableAxisXNavigationProperty, value); }
		}
		public bool Rotated {
			get { return (bool)GetValue(RotatedProperty); }
			set { SetValue(RotatedProperty, value); }
		}
		public Orientation PaneOrientation {
			get { return (Orientation)GetValue(PaneOrientationProperty); }
			set { SetValue(PaneOrientationProperty, value); }
		}
		// The real diagram makes a secondary axis of each item from the item template; this one keeps them only.
		public System.Collections.IEnumerable SecondaryAxisYItemsSource {
			get { return (System.Collections.IEnumerable)GetValue(SecondaryAxisYItemsSourceProperty); }
			set { SetValue(SecondaryAxisYItemsSourceProperty, value); }
		}
		public DataTemplate SecondaryAxisYItemTemplate {
			get { return (DataTemplate)GetValue(SecondaryAxisYItemTemplateProperty); }
			set { SetValue(SecondaryAxisYItemTemplateProperty, value); }
		}
		// Raised by the real diagram as the user zooms or scrolls it; this one raises none.
		public event EventHandler<XYDiagram2DZoomEventArgs> Zoom;
	}
	public class XYDiagram2DZoomEventArgs : RoutedEventArgs {
		public XYDiagram2DZoomEventArgs(Range oldXRange, Range oldYRange) {
			OldXRange = oldXRange;
			OldYRange = oldYRange;
		}
		public Range OldXRange { get; private set; }
		public Range OldYRange { get; private set; }
	}
	public class Range : ChartDependencyObject {
		public static readonly DependencyProperty MinValueProperty = DependencyProperty.Register("MinValue", typeof(object), typeof(Range));
		public static readonly DependencyProperty MaxValueProperty = DependencyProperty.Register("MaxValue", typeof(object), typeof(Range));
		public object MinValue {
			get { return GetValue(MinValueProperty); }
			set { SetValue(MinValueProperty, value); }
		}
		public object MaxValue {
			get { return GetValue(MaxValueProperty); }
			set { SetValue(MaxValueProperty, value); }
		}
		// The real chart computes the actual limits from the data when none are set; here they are the set ones.
		public object ActualMinValue { get { return MinValue; } }
		public object ActualMaxValue { get { return MaxValue; } }
		public void SetMinMaxValues(object minValue, object maxValue) {
			MinValue = minValue;
			MaxValue = maxValue;
		}
	}
	public class AxisTitle : ChartElement {
		public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(object), typeof(AxisTitle));
		public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register("Visible", typeof(bool?), typeof(AxisTitle));
		public object Content {
			get { return GetValue(ContentProperty); }
			set { SetValue(ContentProperty, value); }
		}
		public bool? Visible {
			get { return (bool?)GetValue(VisibleProperty); }
			set { SetValue(VisibleProperty, value); }
		}
	}
	public class AxisLabel : ChartElement {
		public static readonly DependencyProperty ElementTemplateProperty = DependencyProperty.Register("ElementTemplate", typeof(DataTemplate), typeof(AxisLabel));
		public static readonly DependencyProperty ResolveOverlappingOptionsProperty = DependencyProperty.Register("ResolveOverlappingOptions", typeof(AxisLabelResolveOverlappingOptions), typeof(AxisLabel));
		// The template of each label the real axis draws, its data an AxisLabelItem; this one draws none.
		public DataTemplate ElementTemplate {
			get { return (DataTemplate)GetValue(ElementTemplateProperty); }
			set { SetValue(ElementTemplateProperty, value); }
		}
		public AxisLabelResolveOverlappingOptions ResolveOverlappingOptions {
			get { return (AxisLabelResolveOverlappingOptions)GetValue(ResolveOverlappingOptionsProperty); }
			set { SetValue(ResolveOverlappingOptionsProperty, value); }
		}
	}
	public class AxisLabelItem {
		public AxisLabelItem(AxisLabel label, object value) {
			Label = label;
			Value = value;
		}
		public AxisLabel Label { get; private set; }
		public object Value { get; private set; }
	}
	public abstract class AxisBase : ChartElement {
		public static readonly DependencyProperty LabelProperty = DependencyProperty.Register("Label", typeof(AxisLabel), typeof(AxisBase), new PropertyMetadata(null, OnChildChanged));
		public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register("Visible", typeof(bool?), typeof(AxisBase));
		public AxisLabel Label {
			get { return (AxisLabel)GetValue(LabelProperty); }
			set { SetValue(LabelProperty, value); }
		}
		public bool? Visible {
			get { return (bool?)GetValue(VisibleProperty); }
			set { SetValue(VisibleProperty, value); }
		}
	}
	public abstract class Axis : AxisBase {
		public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(AxisTitle), typeof(Axis), new PropertyMetadata(null, OnChildChanged));
		public AxisTitle Title {
			get { return (AxisTitle)GetValue(TitleProperty); }
			set { SetValue(TitleProperty, value); }
		}
	}
	public abstract class Axis2D : Axis {
		public static readonly DependencyProperty VisualRangeProperty = DependencyProperty.Register("VisualRange", typeof(Range), typeof(Axis2D));
		public static readonly DependencyProperty AlignmentProperty = DependencyProperty.Register("Alignment", typeof(AxisAlignment), typeof(Axis2D));
		public static readonly DependencyProperty LogarithmicProperty = DependencyProperty.Register("Logarithmic", typeof(bool), typeof(Axis2D));
		/// <summary>
		/// Registered with no default, so an axis never given a base has 0 here, unlike the real
		/// axis, whose default base is 10.
		/// </summary>
		public static readonly DependencyProperty LogarithmicBaseProperty = DependencyProperty.Register("LogarithmicBase", typeof(double), typeof(Axis2D));
		readonly Range wholeRange = new Range();
		public Range VisualRange {
			get { return (Range)GetValue(VisualRangeProperty); }
			set { SetValue(VisualRangeProperty, value); }
		}
		/// <summary>
		/// With no VisualRange set this gives a Range with neither limit set; the same object comes
		/// back on each call for this axis.
		/// </summary>
		public Range ActualVisualRange { get { return VisualRange ?? wholeRange; } }
		public AxisAlignment Alignment {
			get { return (AxisAlignment)GetValue(AlignmentProperty); }
			set { SetValue(AlignmentProperty, value); }
		}
		public bool Logarithmic {
			get { return (bool)GetValue(LogarithmicProperty); }
			set { SetValue(LogarithmicProperty, value); }
		}
		public double LogarithmicBase {
			get { return (double)GetValue(LogarithmicBaseProperty); }
			set { SetValue(LogarithmicBaseProperty, value); }
		}
	}
	public class AxisX2D : Axis2D {
		public static readonly DependencyProperty DateTimeScaleOptionsProperty = DependencyProperty.Register("DateTimeScaleOptions", typeof(DateTimeScaleOptionsBase), typeof(AxisX2D));
		public static readonly DependencyProperty NumericScaleOptionsProperty = DependencyProperty.Register("NumericScaleOptions", typeof(ScaleOptionsBase), typeof(AxisX2D));
		public static readonly DependencyProperty QualitativeScaleOptionsProperty = DependencyProperty.Register("QualitativeScaleOptions", typeof(QualitativeScaleOptions), typeof(AxisX2D));
		public DateTimeScaleOptionsBase DateTimeScaleOptions {
			get { return (DateTimeScaleOptionsBase)GetValue(DateTimeScaleOptionsProperty); }
			set { SetValue(DateTimeScaleOptionsProperty, value); }
		}
		public ScaleOptionsBase NumericScaleOptions {
			get { return (ScaleOptionsBase)GetValue(NumericScaleOptionsProperty); }
			set { SetValue(NumericScaleOptionsProperty, value); }
		}
		public QualitativeScaleOptions QualitativeScaleOptions {
			get { return (QualitativeScaleOptions)GetValue(QualitativeScaleOptionsProperty); }
			set { SetValue(QualitativeScaleOptionsProperty, value); }
		}
	}
	public class AxisY2D : Axis2D {
	}
	public class SecondaryAxisY2D : AxisY2D {
	}
	/// <summary>
	/// AllowStagger and AllowRotate are plain properties here, unlike the real options, where they
	/// are dependency properties, so a binding or style setter on them fails against this stub.
	/// </summary>
	public class AxisLabelResolveOverlappingOptions : ChartDependencyObject {
		public bool AllowStagger { get; set; }
		public bool AllowRotate { get; set; }
	}
	public enum AxisAlignment { Near, Far }
	public enum ScrollBarAlignment { Near, Far }
	public enum HorizontalPosition { LeftOutside, Left, Center, Right, RightOutside }
	public enum VerticalPosition { TopOutside, Top, Bottom, BottomOutside }
	public enum CrosshairLabelMode { ShowCommonForAllSeries, ShowForNearestSeries }
	/// <summary>
	/// These four are plain properties here, unlike the real CrosshairOptions, where they are
	/// dependency properties, so a binding or style setter on them fails against this stub.
	/// </summary>
	public class CrosshairOptions : ChartDependencyObject {
		public bool ShowArgumentLine { get; set; }
		public bool ShowGroupHeaders { get; set; }
		public bool HighlightPoints { get; set; }
		public CrosshairLabelMode CrosshairLabelMode { get; set; }
	}
}
