/*
 * Pie layout item with its own default style key and an inheritable attached ChartStyle. A style
 * set on the item or on an ancestor reaches descendant elements, which read it with GetChartStyle.
 */
using System.Windows;
using DevExpress.Mvvm.UI.Native;
namespace DevExpress.DashboardWpf {
	public class PieDashboardLayoutItem : DashboardLayoutItem {
		public static readonly DependencyProperty ChartStyleProperty;
		static PieDashboardLayoutItem() {
			DependencyPropertyRegistrator<PieDashboardLayoutItem>.New()
				.OverrideDefaultStyleKey()
				.RegisterAttached((DependencyObject d) => GetChartStyle(d), out ChartStyleProperty, null, FrameworkPropertyMetadataOptions.Inherits);
		}
		/// <summary>
		/// Instance wrapper; it shares the value with GetChartStyle and SetChartStyle called on
		/// this item.
		/// </summary>
		public Style ChartStyle {
			get { return (Style)GetValue(ChartStyleProperty); }
			set { SetValue(ChartStyleProperty, value); }
		}
		public static Style GetChartStyle(DependencyObject dObj) {
			return (Style)dObj.GetValue(ChartStyleProperty);
		}
		public static void SetChartStyle(DependencyObject dObj, Style value) {
			dObj.SetValue(ChartStyleProperty, value);
		}
		public PieDashboardLayoutItem() { }
	}
}
