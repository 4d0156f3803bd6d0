/*
 * Builds a WPF storyboard that zooms the fullscreen layout between the bounds of one dashboard
 * item and the full layout root. A new ScaleTransform is attached to the fullscreen layout manager
 * and registered by name in the control's name scope. The returned storyboard animates that
 * transform's ScaleX and ScaleY by that name, so it can only resolve its target against the
 * control's name scope.
 */
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Docking;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace DevExpress.DashboardWpf.Internal {
    public class DashboardAnimator {
        /// <summary>
        /// Registration and storyboard targeting share this one name, so each new call replaces the
        /// transform that the name points to.
        /// </summary>
        const string ScaleTransformName = "DashboardTranslateName";

        /// <summary>
        /// Returns null when the item has no provider service. The cast is a direct cast, so a
        /// service of another type throws rather than yielding null.
        /// </summary>
        public Storyboard GetMaximizeItemAnimation(DashboardControl control, string itemName, Duration duration, bool isMaximize) {
            LayoutItemProviderService service = (LayoutItemProviderService)control.DashboardViewModel.GetItemModel(itemName).GetItemProviderService();
            if (service == null) {
                return null;
            }
            FrameworkElement element = service.AssociatedObject as FrameworkElement;
            FrameworkElement rootElement = control.GetLayoutManager().LayoutRoot;
            FrameworkElement animatedElement = control.GetFullscreenLayoutManager();
            ScaleTransform transform = GetScaleTransform(control, animatedElement);
            if (transform == null) return null;

            // Both rectangles are in the layout root's coordinates, and the target rectangle is
            // the root itself.
            Rect sourceBounds = DevExpress.Xpf.Editors.Flyout.Native.TranslateHelper.TranslateBounds(rootElement, element);
            Rect targetBounds = DevExpress.Xpf.Editors.Flyout.Native.TranslateHelper.TranslateBounds(rootElement, rootElement);
            double centerX, centerY;
            // The scale origin is tied to the item's nearer horizontal edge. Example: root from 0
            // to 1000, item at X 100 with width 200: the left gap 100 is less than the right gap
            // 700, so centerX = 100 + 100 * (200 / 1000) = 120. Otherwise the right edges are used
            // with the same width ratio.
            if (sourceBounds.X - targetBounds.X < targetBounds.Right - sourceBounds.Right) {
                centerX = sourceBounds.X + (sourceBounds.X - targetBounds.X) * (sourceBounds.Width / targetBounds.Width);
            }
            else {
                centerX = sourceBounds.Right + (sourceBounds.Right - targetBounds.Right) * (sourceBounds.Width / targetBounds.Width);
            }

            // The vertical origin follows the same rule, using the top and bottom gaps and the
            // height ratio.
            if (sourceBounds.Y - targetBounds.Y < targetBounds.Bottom - sourceBounds.Bottom) {
                centerY = sourceBounds.Y + (sourceBounds.Y - targetBounds.Y) * (sourceBounds.Height / targetBounds.Height);
            }
            else {
                centerY = sourceBounds.Bottom + (sourceBounds.Bottom - targetBounds.Bottom) * (sourceBounds.Height / targetBounds.Height);
            }


            transform.CenterX = centerX;
            transform.CenterY = centerY;
            // Maximizing scales from the item-to-root ratio up to 1, and restoring runs from 1
            // down to that ratio. The ratios divide by the root's size, so a zero-width or
            // zero-height root gives a non-finite value.
            Timeline scaleXAnimation = GetAnimation(isMaximize ? sourceBounds.Width / targetBounds.Width : 1, isMaximize ? 1 : sourceBounds.Width / targetBounds.Width, duration);
            Timeline scaleYAnimation = GetAnimation(isMaximize ? sourceBounds.Height / targetBounds.Height : 1, isMaximize ? 1 : sourceBounds.Height / targetBounds.Height, duration);
            Storyboard storyboard = CreateStoryboard(scaleXAnimation, scaleYAnimation);
            // With Stop, once the storyboard ends the animated scales fall back to the transform's
            // own values instead of holding the last frame.
            storyboard.FillBehavior = FillBehavior.Stop;

            Storyboard.SetTargetProperty(scaleXAnimation, new PropertyPath(ScaleTransform.ScaleXProperty));
            Storyboard.SetTargetProperty(scaleYAnimation, new PropertyPath(ScaleTransform.ScaleYProperty));
            Storyboard.SetTargetName(scaleXAnimation, ScaleTransformName);
            Storyboard.SetTargetName(scaleYAnimation, ScaleTransformName);
            return storyboard;
        }

        /// <summary>
        /// Creates a name scope on the control when it has none. It then removes any earlier
        /// registration of the name, because registering a name that is already in the scope
        /// throws.
        /// </summary>
        private ScaleTransform GetScaleTransform(DashboardControl control, FrameworkElement animatedElement) {
            ScaleTransform transform = new ScaleTransform();
            INameScope nameScope = NameScope.GetNameScope(control);
            if (nameScope == null) {
                nameScope = new NameScope();
                NameScope.SetNameScope(control, nameScope);
            }
            if (nameScope.FindName(ScaleTransformName) != null)
                nameScope.UnregisterName(ScaleTransformName);
            control.RegisterName(ScaleTransformName, transform);
            // Replaces whatever render transform the animated element had before.
            animatedElement.RenderTransform = transform;
            return transform;
        }

        private Timeline GetAnimation(double from, double to, Duration duration) {
            return new DoubleAnimation() { From = from, To = to, Duration = duration };
        }
        private Storyboard CreateStoryboard(params Timeline[] timelines) {
            Storyboard storyboard = new Storyboard();
            // Adds the timelines as storyboard children in the order given.
            timelines.Do(x => Array.ForEach(x, t => storyboard.Children.Add(t)));
            return storyboard;
        }
    }
}
