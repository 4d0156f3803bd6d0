/*
 * Attaches to a ChartControl and, once the chart raises Initialized, fills in the diagram, default
 * pane, axes, axis X range, title and label, legend and crosshair options from the DataTemplates
 * in its own dependency properties, but only where the chart has no value yet. Styles work
 * differently: the diagram, axis X and legend Style properties are bound to this behavior's style
 * properties, so later changes reach the chart, while each template is loaded once. The
 * PropertyExtension helpers apply the "only if not set" rule and take factories, so nothing is
 * loaded for properties that already have a value.
 */
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.Core.Native;
using System;
using System.Windows;
using DevExpress.Mvvm.UI.Native;
using System.Windows.Data;
using DevExpress.Mvvm.Native;

namespace DevExpress.DashboardWpf.Internal {
	/// <summary>
	/// Each template property is loaded as the type the matching chart property takes, through
	/// LoadFromTemplate&lt;T&gt;: DiagramTemplate as Diagram, AxisXVisualRangeTemplate as Range,
	/// LegendTemplate as Legend, and so on.
	/// </summary>
	public class ChartItemBehavior : Behavior<ChartControl> {
		public static readonly DependencyProperty DiagramStyleProperty;
		public static readonly DependencyProperty DiagramTemplateProperty;
		public static readonly DependencyProperty DiagramDefaultPaneTemplateProperty;
		public static readonly DependencyProperty DiagramAxisYTemplateProperty;
		public static readonly DependencyProperty AxisXTemplateProperty;
		public static readonly DependencyProperty AxisXStyleProperty;
		public static readonly DependencyProperty AxisXVisualRangeTemplateProperty;
		public static readonly DependencyProperty AxisXTitleTemplateProperty;
		public static readonly DependencyProperty AxisXLabelTemplateProperty;
		public static readonly DependencyProperty CrosshairOptionsTemplateProperty;
		public static readonly DependencyProperty LegendStyleProperty;
		public static readonly DependencyProperty LegendTemplateProperty; 
		public Style DiagramStyle {
			get { return (Style)GetValue(DiagramStyleProperty); }
			set { SetValue(DiagramStyleProperty, value); }
		}
		public DataTemplate DiagramTemplate {
			get { return (DataTemplate)GetValue(DiagramTemplateProperty); }
			set { SetValue(DiagramTemplateProperty, value); }
		}
		public DataTemplate DiagramDefaultPaneTemplate {
			get { return (DataTemplate)GetValue(DiagramDefaultPaneTemplateProperty); }
			set { SetValue(DiagramDefaultPaneTemplateProperty, value); }
		}
		public DataTemplate DiagramAxisYTemplate {
			get { return (DataTemplate)GetValue(DiagramAxisYTemplateProperty); }
			set { SetValue(DiagramAxisYTemplateProperty, value); }
		}
		public DataTemplate AxisXTemplate {
			get { return (DataTemplate)GetValue(AxisXTemplateProperty); }
			set { SetValue(AxisXTemplateProperty, value); }
		}
		public Style AxisXStyle {
			get { return (Style)GetValue(AxisXStyleProperty); }
			set { SetValue(AxisXStyleProperty, value); }
		}
		public DataTemplate AxisXVisualRangeTemplate {
			get { return (DataTemplate)GetValue(AxisXVisualRangeTemplateProperty); }
			set { SetValue(AxisXVisualRangeTemplateProperty, value); }
		}
		public DataTemplate AxisXTitleTemplate {
			get { return (DataTemplate)GetValue(AxisXTitleTemplateProperty); }
			set { SetValue(AxisXTitleTemplateProperty, value); }
		}
		public DataTemplate AxisXLabelTemplate {
			get { return (DataTemplate)GetValue(AxisXLabelTemplateProperty); }
			set { SetValue(AxisXLabelTemplateProperty, value); }
		}
		public DataTemplate CrosshairOptionsTemplate {
			get { return (DataTemplate)GetValue(CrosshairOptionsTemplateProperty); }
			set { SetValue(CrosshairOptionsTemplateProperty, value); }
		}
		public Style LegendStyle {
			get { return (Style)GetValue(LegendStyleProperty); }
			set { SetValue(LegendStyleProperty, value); }
		}
		public DataTemplate LegendTemplate {
			get { return (DataTemplate)GetValue(LegendTemplateProperty); }
			set { SetValue(LegendTemplateProperty, value); }
		}
		/// <summary>
		/// Every property is registered with a null default, so any template or style left
		/// unassigned stays null.
		/// </summary>
		static ChartItemBehavior() {
			var dProp = DependencyPropertyRegistrator<ChartItemBehavior>.New();
			dProp.Register(x => x.DiagramStyle, out DiagramStyleProperty, null);
			dProp.Register(x => x.DiagramTemplate, out DiagramTemplateProperty, null);
			dProp.Register(x => x.DiagramDefaultPaneTemplate, out DiagramDefaultPaneTemplateProperty, null);
			dProp.Register(x => x.DiagramAxisYTemplate, out DiagramAxisYTemplateProperty, null);
			dProp.Register(x => x.AxisXTemplate, out AxisXTemplateProperty, null);
			dProp.Register(x => x.AxisXStyle, out AxisXStyleProperty, null);
			dProp.Register(x => x.AxisXVisualRangeTemplate, out AxisXVisualRangeTemplateProperty, null);
			dProp.Register(x => x.AxisXTitleTemplate, out AxisXTitleTemplateProperty, null);
			dProp.Register(x => x.AxisXLabelTemplate, out AxisXLabelTemplateProperty, null);
			dProp.Register(x => x.CrosshairOptionsTemplate, out CrosshairOptionsTemplateProperty, null);
			dProp.Register(x => x.LegendStyle, out LegendStyleProperty, null);
			dProp.Register(x => x.LegendTemplate, out LegendTemplateProperty, null);
		}
		/// <summary>
		/// Initialized is raised after the chart's markup properties are applied, so waiting for it
		/// lets the not-set checks see and keep values the chart already has.
		/// </summary>
		protected override void OnAttached() {
			base.OnAttached();
			AssociatedObject.Initialized += AssociatedObject_Initialized;
		}
		/// <summary>
		/// The handler is removed before base.OnDetaching, while AssociatedObject is still
		/// available.
		/// </summary>
		protected override void OnDetaching() {
			AssociatedObject.Initialized -= AssociatedObject_Initialized;
			base.OnDetaching();
		}
		/// <summary>
		/// Virtual so a derived behavior can replace or extend what runs on Initialized.
		/// </summary>
		protected virtual void AssociatedObject_Initialized(object sender, EventArgs e) {
			AssignStyles();
		}
		/// <summary>
		/// Order matters: the diagram is assigned first because the following steps read
		/// AssociatedObject.Diagram, and the legend is assigned before its style binding for the
		/// same reason.
		/// </summary>
		protected virtual void AssignStyles() {
			AssociatedObject.SetCurrentValueIfNotSet(ChartControl.DiagramProperty, () => TemplateHelper.LoadFromTemplate<Diagram>(DiagramTemplate));
			// The pane and both axes are set through XYDiagram2D dependency properties on whatever
			// diagram is now present.
			AssociatedObject.Diagram.SetCurrentValueIfNotSet(XYDiagram2D.DefaultPaneProperty, () => TemplateHelper.LoadFromTemplate<Pane>(DiagramDefaultPaneTemplate));
			AssociatedObject.Diagram.SetCurrentValueIfNotSet(XYDiagram2D.AxisYProperty, () => TemplateHelper.LoadFromTemplate<AxisY2D>(DiagramAxisYTemplate));
			AssociatedObject.Diagram.SetCurrentValueIfNotSet(XYDiagram2D.AxisXProperty, () => TemplateHelper.LoadFromTemplate<AxisX2D>(AxisXTemplate));
			(AssociatedObject.Diagram as XYDiagram2D).Do(xy => {
				// Each binding uses this behavior as Source, so setting DiagramStyle, AxisXStyle
				// or LegendStyle later restyles the chart; a Style already on the element is left
				// alone.
				xy.SetBindingIfNotSet(FrameworkElement.StyleProperty, () => new Binding("DiagramStyle") { Source = this });
				xy.AxisX.SetBindingIfNotSet(FrameworkElement.StyleProperty, () => new Binding("AxisXStyle") { Source = this });
				// These steps act on xy.AxisX, which was taken from AxisXTemplate above unless the
				// chart already had one.
				xy.AxisX.SetCurrentValueIfNotSet(Axis2D.VisualRangeProperty, () => TemplateHelper.LoadFromTemplate<Range>(AxisXVisualRangeTemplate));
				xy.AxisX.SetCurrentValueIfNotSet(Axis.TitleProperty, () => TemplateHelper.LoadFromTemplate<AxisTitle>(AxisXTitleTemplate));
				xy.AxisX.SetCurrentValueIfNotSet(AxisBase.LabelProperty, () => TemplateHelper.LoadFromTemplate<AxisLabel>(AxisXLabelTemplate));
			});
			AssociatedObject.SetCurrentValueIfNotSet(ChartControl.LegendProperty, () => TemplateHelper.LoadFromTemplate<Legend>(LegendTemplate));
			// Do applies the binding only when Legend is non-null after the previous step.
			AssociatedObject.Legend.Do(x => x.SetBindingIfNotSet(FrameworkElement.StyleProperty, () => new Binding("LegendStyle") { Source = this }));
			AssociatedObject.SetCurrentValueIfNotSet(ChartControl.CrosshairOptionsProperty, () => TemplateHelper.LoadFromTemplate<CrosshairOptions>(CrosshairOptionsTemplate));
		}
	}
	/// <summary>
	/// Both helpers act only when IsPropertySet reports the property as unset, and call the factory
	/// only then, so no template is loaded for a property that already has a value.
	/// </summary>
	public static class PropertyExtension {
		/// <summary>
		/// SetCurrentValue changes the effective value without replacing the value source, so
		/// existing bindings or styles on the property keep working.
		/// </summary>
		public static void SetCurrentValueIfNotSet(this DependencyObject o, DependencyProperty property, Func<object> getValue) {
			if(!o.IsPropertySet(property)) 
				o.SetCurrentValue(property, getValue());
		}
		/// <summary>
		/// Unlike the method above, this installs a Binding, which replaces any local value; it is
		/// guarded by the same not-set check.
		/// </summary>
		public static void SetBindingIfNotSet(this FrameworkElement frameworkElement, DependencyProperty property, Func<Binding> getBinding) {
			if(!frameworkElement.IsPropertySet(property)) {
				frameworkElement.SetBinding(property, getBinding());
			}
		} 
	}
}
