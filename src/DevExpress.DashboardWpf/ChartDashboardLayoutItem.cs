/*
 * Chart layout item that overrides its default style key and adds four inheritable attached Style
 * properties: diagram, legend, X axis and secondary Y axis. Each is registered with the Inherits
 * option, so a style set on this item or on any ancestor flows down to descendant elements, which
 * can read it with the static getter. For each property, the instance property and the static
 * Get/Set pair read and write the same dependency property.
 */
using System.Windows;
using DevExpress.Mvvm.UI.Native;
namespace DevExpress.DashboardWpf {
	public class ChartDashboardLayoutItem : DashboardLayoutItem {
		/// <summary>
		/// These four fields are assigned only through the out parameters in the static
		/// constructor, which runs before any instance or getter can use them.
		/// </summary>
		public static readonly DependencyProperty DiagramStyleProperty;
		public static readonly DependencyProperty LegendStyleProperty;
		public static readonly DependencyProperty AxisXStyleProperty;
		public static readonly DependencyProperty SecondaryAxisYStyleProperty;
		/// <summary>
		/// Each lambda points the registrator at the static getter that goes with that attached
		/// property. OverrideDefaultStyleKey makes the item look up a style keyed on
		/// ChartDashboardLayoutItem instead of the base item's style.
		/// </summary>
		static ChartDashboardLayoutItem() {
			DependencyPropertyRegistrator<ChartDashboardLayoutItem>.New()
				.RegisterAttached((DependencyObject d) => GetDiagramStyle(d), out DiagramStyleProperty, null, FrameworkPropertyMetadataOptions.Inherits)
				.RegisterAttached((DependencyObject d) => GetLegendStyle(d), out LegendStyleProperty, null, FrameworkPropertyMetadataOptions.Inherits)
				.RegisterAttached((DependencyObject d) => GetAxisXStyle(d), out AxisXStyleProperty, null, FrameworkPropertyMetadataOptions.Inherits)
				.RegisterAttached((DependencyObject d) => GetSecondaryAxisYStyle(d), out SecondaryAxisYStyleProperty, null, FrameworkPropertyMetadataOptions.Inherits)
				.OverrideDefaultStyleKey();
		}
		/// <summary>
		/// Wrapper over the attached property: setting DiagramStyle on the item equals calling
		/// SetDiagramStyle(item, value), and descendants inherit the value.
		/// </summary>
		public Style DiagramStyle {
			get { return (Style)GetValue(DiagramStyleProperty); }
			set { SetValue(DiagramStyleProperty, value); }
		}
		/// <summary>
		/// Works on any DependencyObject, not only chart items, so an inner element gets the value
		/// inherited from the nearest ancestor that set it.
		/// </summary>
		public static Style GetDiagramStyle(DependencyObject dObj) {
			return (Style)dObj.GetValue(DiagramStyleProperty);
		}
		public static void SetDiagramStyle(DependencyObject dObj, Style value) {
			dObj.SetValue(DiagramStyleProperty, value);
		}
		public Style LegendStyle {
			get { return (Style)GetValue(LegendStyleProperty); }
			set { SetValue(LegendStyleProperty, value); }
		}
		public static Style GetLegendStyle(DependencyObject dObj) {
			return (Style)dObj.GetValue(LegendStyleProperty);
		}
		public static void SetLegendStyle(DependencyObject dObj, Style value) {
			dObj.SetValue(LegendStyleProperty, value);
		}
		public Style AxisXStyle {
			get { return (Style)GetValue(AxisXStyleProperty); }
			set { SetValue(AxisXStyleProperty, value); }
		}
		public static Style GetAxisXStyle(DependencyObject dObj) {
			return (Style)dObj.GetValue(AxisXStyleProperty);
		}
		public static void SetAxisXStyle(DependencyObject dObj, Style value) {
			dObj.SetValue(AxisXStyleProperty, value);
		}
		/// <summary>
		/// Same pattern as DiagramStyle; only the secondary Y axis gets a property here, with no
		/// matching primary Y axis style.
		/// </summary>
		public Style SecondaryAxisYStyle {
			get { return (Style)GetValue(SecondaryAxisYStyleProperty); }
			set { SetValue(SecondaryAxisYStyleProperty, value); }
		}
		public static Style GetSecondaryAxisYStyle(DependencyObject dObj) {
			return (Style)dObj.GetValue(SecondaryAxisYStyleProperty);
		}
		public static void SetSecondaryAxisYStyle(DependencyObject dObj, Style value) {
			dObj.SetValue(SecondaryAxisYStyleProperty, value);
		}
		public ChartDashboardLayoutItem() { }
	}
}
