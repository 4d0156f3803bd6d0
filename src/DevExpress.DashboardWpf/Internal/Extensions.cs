/*
 * Converts dashboard model values to their WPF equivalents. Enums are mapped either by member name
 * or by explicit switches, GDI+ fonts become WPF typefaces and sizes, and chart view-model series
 * types become chart series types.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.ViewModel;
using FontFamily = System.Windows.Media.FontFamily;
using Orientation = System.Windows.Controls.Orientation;

namespace DevExpress.DashboardWpf.Internal {
    public static class Extensions {
        /// <summary>
        /// Maps by member name, not by numeric value. A value with no name in TSource makes
        /// Enum.GetName return null, so Enum.Parse throws; a name that is absent from TTarget also
        /// throws.
        /// </summary>
        public static TTarget ToEnum<TSource, TTarget>(this TSource source) {
            return (TTarget)Enum.Parse(typeof(TTarget), Enum.GetName(typeof(TSource), source));
        }
        public static Orientation ToOrientation(this DashboardLayoutGroupOrientation orientation) {
            // Every value other than Horizontal becomes Vertical.
            return orientation == DashboardLayoutGroupOrientation.Horizontal ? Orientation.Horizontal : Orientation.Vertical;
        }
        public static HorizontalAlignment ToHorizontalAlignment(this ImageHorizontalAlignment alignment) {
            switch (alignment) {
                case ImageHorizontalAlignment.Center:
                    return HorizontalAlignment.Center;
                case ImageHorizontalAlignment.Left:
                    return HorizontalAlignment.Left;
                case ImageHorizontalAlignment.Right:
                    return HorizontalAlignment.Right;
                // Values that are not listed fall back to Stretch, and the vertical mapping below
                // does the same.
                default:
                    return HorizontalAlignment.Stretch;
            }
        }
        public static VerticalAlignment ToVerticalAlignment(this ImageVerticalAlignment alignment) {
            switch (alignment) {
                case ImageVerticalAlignment.Bottom:
                    return VerticalAlignment.Bottom;
                case ImageVerticalAlignment.Center:
                    return VerticalAlignment.Center;
                case ImageVerticalAlignment.Top:
                    return VerticalAlignment.Top;
                default:
                    return VerticalAlignment.Stretch;
            }
        }
        public static Stretch ToStretch(this ImageSizeMode sizeMode) {
            switch (sizeMode) {
                case ImageSizeMode.Clip:
                    return Stretch.None;
                case ImageSizeMode.Zoom:
                    return Stretch.Uniform;
                case ImageSizeMode.Stretch:
                    return Stretch.Fill;
                // Squeeze and Zoom both map to Uniform, and any mode not listed throws.
                case ImageSizeMode.Squeeze:
                    return Stretch.Uniform;
                default:
                    throw new NotSupportedException("sizeMode");
            }
        }
        /// <summary>
        /// Only the family name, italic and bold carry over; underline, strikeout and stretch do
        /// not.
        /// </summary>
        public static Typeface ToTypeface(this Font f) {
            var ff = new FontFamily(f.Name);
            var tf = new Typeface(ff, f.Italic ? FontStyles.Italic : FontStyles.Normal, f.Bold ? FontWeights.Bold : FontWeights.Normal, FontStretches.Normal);
            return tf;
        }
        public static double ToFontSize(this Font font) {
            // Treats Size as points and converts it to WPF units of 1/96 inch: 12 pt gives 12 * 96
            // / 72 = 16.
            return font.Size * 96f / 72d;
        }
        public static ChartSeriesType ToChartSeriesType(this ChartSeriesViewModelType seriesType) {
            string name = Enum.GetName(typeof(ChartSeriesViewModelType), seriesType);
            ChartSeriesType result;
            // The TryParse result is ignored, so a name with no match yields the default
            // ChartSeriesType value.
            Enum.TryParse(name, out result);
            return result;
        }
    }
}
