/*
 * Range layout item with its own default style key and an inheritable attached
 * RangeControlClientStyle. A style set on the item or on any ancestor flows down to descendant
 * elements, which read it with GetRangeControlClientStyle.
 */
using System.Windows;
using DevExpress.Mvvm.UI.Native;
namespace DevExpress.DashboardWpf {
	public class RangeDashboardLayoutItem : DashboardLayoutItem {
		public static readonly DependencyProperty RangeControlClientStyleProperty;
		static RangeDashboardLayoutItem() {
			DependencyPropertyRegistrator<RangeDashboardLayoutItem>.New()
				.OverrideDefaultStyleKey()
				.RegisterAttached((DependencyObject d) => GetRangeControlClientStyle(d), out RangeControlClientStyleProperty, null, FrameworkPropertyMetadataOptions.Inherits);
		}
		/// <summary>
		/// Instance wrapper over the attached property; it holds the same value as
		/// GetRangeControlClientStyle(this).
		/// </summary>
		public Style RangeControlClientStyle {
			get { return (Style)GetValue(RangeControlClientStyleProperty); }
			set { SetValue(RangeControlClientStyleProperty, value); }
		}
		public static Style GetRangeControlClientStyle(DependencyObject dObj) {
			return (Style)dObj.GetValue(RangeControlClientStyleProperty);
		}
		public static void SetRangeControlClientStyle(DependencyObject dObj, Style value) {
			dObj.SetValue(RangeControlClientStyleProperty, value);
		}
		public RangeDashboardLayoutItem() { }
	}
}
