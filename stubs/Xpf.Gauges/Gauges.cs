// Stand-in for DevExpress.Xpf.Gauges (DevExpress.Xpf.Gauges.v18.2.dll): the circular and linear gauge controls and the scale parts that the
// library's theme sets. They keep their values and draw nothing.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/gauges", "DevExpress.Xpf.Gauges")]

namespace DevExpress.Xpf.Gauges {
	public class CircularGaugeControl : Control {
		readonly ArcScaleCollection scales = new ArcScaleCollection();
		public ArcScaleCollection Scales { get { return scales; } }
	}
	public class LinearGaugeControl : Control {
		readonly LinearScaleCollection scales = new LinearScaleCollection();
		public LinearScaleCollection Scales { get { return scales; } }
	}
	public abstract class Scale : DependencyObject {
		public static readonly DependencyProperty StartValueProperty = DependencyProperty.Register("StartValue", typeof(double), typeof(Scale));
		/// <summary>
		/// Both ends start at 0 here, so a scale that is not set has no span; in DevExpress the end
		/// value defaults to 100.
		/// </summary>
		public static readonly DependencyProperty EndValueProperty = DependencyProperty.Register("EndValue", typeof(double), typeof(Scale));
		public double StartValue {
			get { return (double)GetValue(StartValueProperty); }
			set { SetValue(StartValueProperty, value); }
		}
		public double EndValue {
			get { return (double)GetValue(EndValueProperty); }
			set { SetValue(EndValueProperty, value); }
		}
	}
	public class ArcScale : Scale {
		public static readonly DependencyProperty StartAngleProperty = DependencyProperty.Register("StartAngle", typeof(double), typeof(ArcScale));
		public static readonly DependencyProperty EndAngleProperty = DependencyProperty.Register("EndAngle", typeof(double), typeof(ArcScale));
		readonly ArcScaleNeedleCollection needles = new ArcScaleNeedleCollection();
		readonly ArcScaleMarkerCollection markers = new ArcScaleMarkerCollection();
		public double StartAngle {
			get { return (double)GetValue(StartAngleProperty); }
			set { SetValue(StartAngleProperty, value); }
		}
		public double EndAngle {
			get { return (double)GetValue(EndAngleProperty); }
			set { SetValue(EndAngleProperty, value); }
		}
		public ArcScaleNeedleCollection Needles { get { return needles; } }
		public ArcScaleMarkerCollection Markers { get { return markers; } }
	}
	/// <summary>
	/// Two of the layout modes that DevExpress offers; its enum also has TopToBottom and
	/// RightToLeft.
	/// </summary>
	public enum LinearScaleLayoutMode { BottomToTop, LeftToRight }
	public class LinearScale : Scale {
		public static readonly DependencyProperty LayoutModeProperty = DependencyProperty.Register("LayoutMode", typeof(LinearScaleLayoutMode), typeof(LinearScale));
		readonly LinearScaleLevelBarCollection levelBars = new LinearScaleLevelBarCollection();
		readonly LinearScaleMarkerCollection markers = new LinearScaleMarkerCollection();
		public LinearScaleLayoutMode LayoutMode {
			get { return (LinearScaleLayoutMode)GetValue(LayoutModeProperty); }
			set { SetValue(LayoutModeProperty, value); }
		}
		public LinearScaleLevelBarCollection LevelBars { get { return levelBars; } }
		public LinearScaleMarkerCollection Markers { get { return markers; } }
	}
	public abstract class ValueIndicatorBase : DependencyObject {
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(ValueIndicatorBase));
		public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register("Visible", typeof(bool), typeof(ValueIndicatorBase), new PropertyMetadata(true));
		public double Value {
			get { return (double)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}
		public bool Visible {
			get { return (bool)GetValue(VisibleProperty); }
			set { SetValue(VisibleProperty, value); }
		}
	}
	public class ArcScaleNeedle : ValueIndicatorBase {
	}
	public class ArcScaleMarker : ValueIndicatorBase {
	}
	public class LinearScaleLevelBar : ValueIndicatorBase {
	}
	public class LinearScaleMarker : ValueIndicatorBase {
	}
	public class ArcScaleCollection : ObservableCollection<ArcScale> {
	}
	public class LinearScaleCollection : ObservableCollection<LinearScale> {
	}
	public class ArcScaleNeedleCollection : ObservableCollection<ArcScaleNeedle> {
	}
	public class ArcScaleMarkerCollection : ObservableCollection<ArcScaleMarker> {
	}
	public class LinearScaleLevelBarCollection : ObservableCollection<LinearScaleLevelBar> {
	}
	public class LinearScaleMarkerCollection : ObservableCollection<LinearScaleMarker> {
	}
}
