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
	}
	public class ChartDependencyObject : DependencyObject {
	}
	public class ChartDependencyObjectCollection<T> : ObservableCollection<T> {
		public void AddRange(IEnumerable<T> items) {
			foreach(T item in items)
				Add(item);
		}
	}
	public class ChartControl : Control {
		public static readonly DependencyProperty DiagramProperty = DependencyProperty.Register("Diagram", typeof(Diagram), typeof(ChartControl), new PropertyMetadata(null, OnChildChanged));
		public static readonly DependencyProperty LegendProperty = DependencyProperty.Register("Legend", typeof(Legend), typeof(ChartControl), new PropertyMetadata(null, OnChildChanged));
		public static readonly DependencyProperty CrosshairOptionsProperty = DependencyProperty.Register("CrosshairOptions", typeof(CrosshairOptions), typeof(ChartControl));
		static void OnChildChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			ChartElement element = e.NewValue as ChartElement;
			if(element != null)
				element.Owner = d;
		}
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
	}
	public class Pane : ChartElement {
	}
	public class SeriesCollection : ObservableCollection<Series> {
	}
	public abstract class Diagram : ChartElement {
		readonly SeriesCollection series = new SeriesCollection();
		public SeriesCollection Series { get { return series; } }
	}
	public class XYDiagram2D : Diagram {
		public static readonly DependencyProperty DefaultPaneProperty = DependencyProperty.Register("DefaultPane", typeof(Pane), typeof(XYDiagram2D), new PropertyMetadata(null, OnChildChanged));
		public static readonly DependencyProperty AxisXProperty = DependencyProperty.Register("AxisX", typeof(AxisX2D), typeof(XYDiagram2D), new PropertyMetadata(null, OnChildChanged));
		public static readonly DependencyProperty AxisYProperty = DependencyProperty.Register("AxisY", typeof(AxisY2D), typeof(XYDiagram2D), new PropertyMetadata(null, OnChildChanged));
		public static readonly DependencyProperty EnableAxisXNavigationProperty = DependencyProperty.Register("EnableAxisXNavigation", typeof(bool), typeof(XYDiagram2D), new PropertyMetadata(false));
		static void OnChildChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			ChartElement element = e.NewValue as ChartElement;
			if(element != null)
				element.Owner = d;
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
		public AxisX2D ActualAxisX { get { return AxisX; } }
		public bool EnableAxisXNavigation {
			get { return (bool)GetValue(EnableAxisXNavigationProperty); }
			set { SetValue(EnableAxisXNavigationProperty, value); }
		}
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
		public object MinValue { get; set; }
		public object MaxValue { get; set; }
		// The real chart computes the actual limits from the data when none are set; here they are the set ones.
		public object ActualMinValue { get { return MinValue; } }
		public object ActualMaxValue { get { return MaxValue; } }
		public void SetMinMaxValues(object minValue, object maxValue) {
			MinValue = minValue;
			MaxValue = maxValue;
		}
	}
	public class AxisTitle : ChartElement {
	}
	public class AxisLabel : ChartElement {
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
		protected static void OnChildChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			ChartElement element = e.NewValue as ChartElement;
			if(element != null)
				element.Owner = d;
		}
		public AxisLabel Label {
			get { return (AxisLabel)GetValue(LabelProperty); }
			set { SetValue(LabelProperty, value); }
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
		readonly Range wholeRange = new Range();
		public Range VisualRange {
			get { return (Range)GetValue(VisualRangeProperty); }
			set { SetValue(VisualRangeProperty, value); }
		}
		public Range ActualVisualRange { get { return VisualRange ?? wholeRange; } }
	}
	public class AxisX2D : Axis2D {
	}
	public class AxisY2D : Axis2D {
	}
	public class AxisLabelResolveOverlappingOptions : ChartDependencyObject {
		public bool AllowStagger { get; set; }
		public bool AllowRotate { get; set; }
	}
	public enum AxisAlignment { Near, Far }
	public enum ScrollBarAlignment { Near, Far }
	public enum HorizontalPosition { LeftOutside, Left, Center, Right, RightOutside }
	public enum VerticalPosition { TopOutside, Top, Bottom, BottomOutside }
	public enum CrosshairLabelMode { ShowCommonForAllSeries, ShowForNearestSeries }
	public class CrosshairOptions : ChartDependencyObject {
		public bool ShowArgumentLine { get; set; }
		public bool ShowGroupHeaders { get; set; }
		public bool HighlightPoints { get; set; }
		public CrosshairLabelMode CrosshairLabelMode { get; set; }
	}
}
