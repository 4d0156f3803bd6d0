// Stand-in for DevExpress.Xpf.Charts (DevExpress.Xpf.Charts.v18.2.dll): the series views and the pie model that the library's theme makes
// from its series templates. They keep their values and draw nothing.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Charts {
	public abstract class XYSeries2D : Series {
	}
	public abstract class BarSeries2D : XYSeries2D {
	}
	public class BarSideBySideSeries2D : BarSeries2D {
	}
	public class BarStackedSeries2D : BarSeries2D {
	}
	public class BarFullStackedSeries2D : BarStackedSeries2D {
	}
	public class PointSeries2D : XYSeries2D {
	}
	public class LineSeries2D : XYSeries2D {
		public static readonly DependencyProperty MarkerVisibleProperty = DependencyProperty.Register("MarkerVisible", typeof(bool), typeof(LineSeries2D));
		public bool MarkerVisible {
			get { return (bool)GetValue(MarkerVisibleProperty); }
			set { SetValue(MarkerVisibleProperty, value); }
		}
	}
	public class LineStackedSeries2D : LineSeries2D {
	}
	public class LineFullStackedSeries2D : LineStackedSeries2D {
	}
	public class LineStepSeries2D : LineSeries2D {
	}
	public class SplineSeries2D : LineSeries2D {
	}
	public class AreaSeries2D : XYSeries2D {
	}
	public class AreaStackedSeries2D : AreaSeries2D {
	}
	public class AreaFullStackedSeries2D : AreaStackedSeries2D {
	}
	public class AreaStepSeries2D : AreaSeries2D {
	}
	public class SplineAreaSeries2D : AreaSeries2D {
	}
	public class SplineAreaStackedSeries2D : AreaStackedSeries2D {
	}
	public class SplineAreaFullStackedSeries2D : AreaFullStackedSeries2D {
	}
	public class RangeAreaSeries2D : AreaSeries2D {
		public static readonly DependencyProperty Value2DataMemberProperty = DependencyProperty.Register("Value2DataMember", typeof(string), typeof(RangeAreaSeries2D));
		public string Value2DataMember {
			get { return (string)GetValue(Value2DataMemberProperty); }
			set { SetValue(Value2DataMemberProperty, value); }
		}
	}
	public class RangeBarSideBySideSeries2D : BarSeries2D {
		public static readonly DependencyProperty Value2DataMemberProperty = DependencyProperty.Register("Value2DataMember", typeof(string), typeof(RangeBarSideBySideSeries2D));
		public string Value2DataMember {
			get { return (string)GetValue(Value2DataMemberProperty); }
			set { SetValue(Value2DataMemberProperty, value); }
		}
	}
	public class BubbleSeries2D : XYSeries2D {
		public static readonly DependencyProperty WeightDataMemberProperty = DependencyProperty.Register("WeightDataMember", typeof(string), typeof(BubbleSeries2D));
		public string WeightDataMember {
			get { return (string)GetValue(WeightDataMemberProperty); }
			set { SetValue(WeightDataMemberProperty, value); }
		}
	}
	public abstract class FinancialSeries2D : XYSeries2D {
		public static readonly DependencyProperty OpenValueDataMemberProperty = DependencyProperty.Register("OpenValueDataMember", typeof(string), typeof(FinancialSeries2D));
		public static readonly DependencyProperty HighValueDataMemberProperty = DependencyProperty.Register("HighValueDataMember", typeof(string), typeof(FinancialSeries2D));
		public static readonly DependencyProperty LowValueDataMemberProperty = DependencyProperty.Register("LowValueDataMember", typeof(string), typeof(FinancialSeries2D));
		public static readonly DependencyProperty CloseValueDataMemberProperty = DependencyProperty.Register("CloseValueDataMember", typeof(string), typeof(FinancialSeries2D));
		public string OpenValueDataMember {
			get { return (string)GetValue(OpenValueDataMemberProperty); }
			set { SetValue(OpenValueDataMemberProperty, value); }
		}
		public string HighValueDataMember {
			get { return (string)GetValue(HighValueDataMemberProperty); }
			set { SetValue(HighValueDataMemberProperty, value); }
		}
		public string LowValueDataMember {
			get { return (string)GetValue(LowValueDataMemberProperty); }
			set { SetValue(LowValueDataMemberProperty, value); }
		}
		public string CloseValueDataMember {
			get { return (string)GetValue(CloseValueDataMemberProperty); }
			set { SetValue(CloseValueDataMemberProperty, value); }
		}
	}
	public class StockSeries2D : FinancialSeries2D {
		public static readonly DependencyProperty ShowOpenCloseProperty = DependencyProperty.Register("ShowOpenClose", typeof(StockType), typeof(StockSeries2D));
		public StockType ShowOpenClose {
			get { return (StockType)GetValue(ShowOpenCloseProperty); }
			set { SetValue(ShowOpenCloseProperty, value); }
		}
	}
	public class CandleStickSeries2D : FinancialSeries2D {
	}
	public abstract class PieSeries : Series {
		public static readonly DependencyProperty LabelPositionProperty = DependencyProperty.RegisterAttached("LabelPosition", typeof(PieLabelPosition), typeof(PieSeries));
		public static PieLabelPosition GetLabelPosition(SeriesLabel label) {
			return (PieLabelPosition)label.GetValue(LabelPositionProperty);
		}
		public static void SetLabelPosition(SeriesLabel label, PieLabelPosition value) {
			label.SetValue(LabelPositionProperty, value);
		}
	}
	public class PieSeries2D : PieSeries {
		public static readonly DependencyProperty HoleRadiusPercentProperty = DependencyProperty.Register("HoleRadiusPercent", typeof(double), typeof(PieSeries2D));
		public static readonly DependencyProperty ModelProperty = DependencyProperty.Register("Model", typeof(Pie2DModel), typeof(PieSeries2D));
		public double HoleRadiusPercent {
			get { return (double)GetValue(HoleRadiusPercentProperty); }
			set { SetValue(HoleRadiusPercentProperty, value); }
		}
		public Pie2DModel Model {
			get { return (Pie2DModel)GetValue(ModelProperty); }
			set { SetValue(ModelProperty, value); }
		}
	}
	public abstract class Pie2DModel : ChartDependencyObject {
	}
	public class CustomPie2DModel : Pie2DModel {
		public static readonly DependencyProperty PointTemplateProperty = DependencyProperty.Register("PointTemplate", typeof(ControlTemplate), typeof(CustomPie2DModel));
		// The real pie draws each slice with this template, its data the slice's SeriesPointPresentationData; this one draws none.
		public ControlTemplate PointTemplate {
			get { return (ControlTemplate)GetValue(PointTemplateProperty); }
			set { SetValue(PointTemplateProperty, value); }
		}
	}
}
