/*
 * Stacks its children in one line, horizontally or vertically, with ChildSpacing between
 * neighbours. Measuring gives each child unbounded space along the stacking axis and sums their
 * lengths plus the gaps, taking the largest child across; arranging then places the children one
 * after another at their desired lengths, each given the full cross size of the bounds. Changing
 * either property calls Changed.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;

namespace DevExpress.DashboardWpf.Internal {
    public class SplitPanel : PanelBase {
        /// <summary>
        /// Default gap, in layout units, between adjacent children.
        /// </summary>
        public const double DefaultChildSpacing = 5.0;
        public static readonly DependencyProperty ChildSpacingProperty;
        public static readonly DependencyProperty OrientationProperty;

        static SplitPanel() {
            DependencyPropertyRegistrator<SplitPanel>.New()
                .Register(d => d.ChildSpacing, out ChildSpacingProperty, DefaultChildSpacing,
                    (d, e) => d.OnChildSpacingChanged())
                .Register(d => d.Orientation, out OrientationProperty, Orientation.Horizontal,
                    (d, e) => d.OnOrientationChanged());
        }

        public double ChildSpacing {
            get { return (double)GetValue(ChildSpacingProperty); }
            set { SetValue(ChildSpacingProperty, value); }
        }
        public Orientation Orientation {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }
        /// <summary>
        /// Only the length along the orientation comes from the child's DesiredSize; the cross size
        /// stays that of bounds. Example: horizontal, bounds starting at x 0, widths 40 and 60,
        /// spacing 5: the children start at x 0 and x 45.
        /// </summary>
        protected override Size OnArrange(Rect bounds) {
            Rect childBounds = bounds;
            foreach(FrameworkElement child in GetLogicalChildren(true)) {
                if(Orientation == Orientation.Horizontal)
                    childBounds.Width = child.DesiredSize.Width;
                else
                    childBounds.Height = child.DesiredSize.Height;
                child.Arrange(childBounds);
                if(Orientation == Orientation.Horizontal)
                    childBounds.X = childBounds.Right + ChildSpacing;
                else
                    childBounds.Y = childBounds.Bottom + ChildSpacing;
            }
            return base.OnArrange(bounds);
        }
        protected virtual void OnChildSpacingChanged() {
            Changed();
        }
        protected override Size OnMeasure(Size availableSize) {
            // The base result is a floor: the final size is never smaller than it on either axis.
            Size resultSize = base.OnMeasure(availableSize);
            // Unlimited space along the stacking axis lets each child report its natural length
            // there.
            if(Orientation == Orientation.Horizontal)
                availableSize.Width = double.PositiveInfinity;
            else
                availableSize.Height = double.PositiveInfinity;
            Size maxSize = SizeHelper.Zero;
            Size sum = SizeHelper.Zero;
            foreach(FrameworkElement child in GetLogicalChildren(false)) {
                child.Measure(availableSize);
                sum.Width += child.DesiredSize.Width;
                sum.Height += child.DesiredSize.Height;
                SizeHelper.UpdateMaxSize(ref maxSize, child.DesiredSize);
            }
            // (n - 1) gaps separate n children. Example: horizontal, widths 40 and 60, heights 20
            // and 30, spacing 5 gives 105 by 30, unless the base result is larger.
            int n = GetLogicalChildren(true).Count;
            if(Orientation == System.Windows.Controls.Orientation.Horizontal) {
                resultSize.Width = System.Math.Max(resultSize.Width, sum.Width + (n - 1) * ChildSpacing);
                resultSize.Height = System.Math.Max(resultSize.Height, maxSize.Height);
            }
            else {
                resultSize.Width = System.Math.Max(resultSize.Width, maxSize.Width);
                resultSize.Height = System.Math.Max(resultSize.Height, sum.Height + (n - 1) * ChildSpacing);
            }
            return resultSize;
        }
        protected virtual void OnOrientationChanged() {
            Changed();
        }
    }
}
