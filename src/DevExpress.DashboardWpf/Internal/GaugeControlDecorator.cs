/*
 * Measures its child against a constraint trimmed by fixed width and height amounts chosen by
 * ViewType, after replacing any unbounded constraint with 250 by 250. ViewType is registered with
 * AffectsMeasure, so changing it remeasures the decorator. Arranging passes straight through to
 * the base.
 */
using System.Linq.Expressions;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.DashboardWpf;
using DevExpress.Mvvm.UI.Native;
using DevExpress.XtraGauges.Core.Base;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.DashboardWpf.Internal {
    public class GaugeControlDecorator : Decorator {
        readonly Size DefaultSize = new Size(250, 250);
        public static readonly DependencyProperty ViewTypeProperty;
        static GaugeControlDecorator() {
            DependencyPropertyRegistrator<GaugeControlDecorator>.New()
                .Register(d => d.ViewType, out ViewTypeProperty, GaugeViewType.CircularFull, FrameworkPropertyMetadataOptions.AffectsMeasure);
        }
        public GaugeViewType ViewType
        {
            get { return (GaugeViewType)GetValue(ViewTypeProperty); }
            set { SetValue(ViewTypeProperty, value); }
        }

        protected override Size ArrangeOverride(Size arrangeSize) {
            Size res =  base.ArrangeOverride(arrangeSize);
            return res;
        }
        protected override Size MeasureOverride(Size constraint) {
            // If either side is infinite, both are replaced: a width of 300 with infinite height
            // becomes 250 by 250.
            if(double.IsInfinity(constraint.Width) || double.IsInfinity(constraint.Height))
                constraint = DefaultSize;
            int heightDeviation = 0;
            int widthDeviation = 0;

            switch(ViewType) {
                case GaugeViewType.CircularHalf: heightDeviation = 121; break;
                case GaugeViewType.CircularThreeFourth: heightDeviation = 15; break;
                case GaugeViewType.LinearHorizontal: widthDeviation = -150; heightDeviation = 150; break;
                case GaugeViewType.LinearVertical: widthDeviation = 120; break;
            }
            // The amounts are subtracted and the results clamped at zero; view types without a
            // case, such as the default CircularFull, subtract nothing. Example: LinearHorizontal
            // on 400 by 300 gives 550 by 150, since the negative width amount widens it.
            constraint = new Size(System.Math.Max(0, constraint.Width - widthDeviation), System.Math.Max(0, constraint.Height - heightDeviation));
            return base.MeasureOverride(constraint);
        }
    }
}
