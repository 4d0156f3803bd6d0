/*
 * Declares the dependency properties that dashboard controls share in WPF. These are a Style and
 * StyleSelector pair for each dashboard item kind, templates and styles for the parameters,
 * export, print preview and title areas, flags for printing, maximizing and filter mode, a
 * read-only visibility for the maximized item, and an inheritable attached view model. Every
 * property is registered once in the static constructor, and its fluent chain writes each
 * DependencyProperty into its static readonly field through an out argument. The CLR properties
 * are thin GetValue/SetValue wrappers, so bindings, styles, inheritance and code all share one
 * value store per property. Changes to the four boolean flags and to ShowParametersButton are
 * forwarded to protected virtual hooks that do nothing here, so derived controls decide how to
 * react.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DevExpress.DashboardCommon;
using DevExpress.DashboardWpf.Internal;
using DevExpress.Utils;
using DevExpress.Xpf.Utils;
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using DevExpress.Images;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Compatibility.System;
using DevExpress.Services;
using DevExpress.Xpf.Core.Native;
namespace DevExpress.DashboardWpf
{
    /// <summary>
    /// Abstract, so only derived controls are instantiated. Derived controls inherit every property
    /// below and can override the change hooks to act on new values.
    /// </summary>
    public abstract class DashboardControlBase : Control
    {
        /// <summary>
        /// The warning text shared by both Obsolete attributes on ShowTitle and ShowTitleProperty,
        /// so the two members point callers to the same replacement.
        /// </summary>
        const string ShowTitleObsoleteMessage = "The ShowTitle property is obsolete. Use the Dashboard.Title.Visible property instead.";
        /// <summary>
        /// Default values passed to the registrations of the four boolean flags. Printing single
        /// items starts off, printing the whole dashboard starts on, maximizing items starts on and
        /// neutral filter mode starts off. Changing a constant changes the default for every
        /// instance that has no local, styled or bound value.
        /// </summary>
        const bool DefaultAllowPrintDashboardItems = false;
        const bool DefaultAllowPrintDashboard = true;
        const bool DefaultAllowMaximizeDashboardItems = true;
        const bool DefaultUseNeutralFilterMode = false;
        /// <summary>
        /// Kept for compatibility but hidden from property grids and IntelliSense by the two
        /// attributes below, and flagged at compile time by Obsolete. It still stores a real value,
        /// defaulting to true, in ShowTitleProperty.
        /// </summary>
        [Obsolete(ShowTitleObsoleteMessage)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShowTitle {
            get { return (bool)GetValue(ShowTitleProperty); }
            set { SetValue(ShowTitleProperty, value); }
        }
        /// <summary>
        /// Like every wrapper below, this getter casts the stored object back to the declared type.
        /// The registration binds the property to the same type, so the cast matches whatever WPF
        /// accepted on set.
        /// </summary>
        public DataTemplate TitleCustomizationsTemplate { get { return (DataTemplate)GetValue(TitleCustomizationsTemplateProperty); } set { SetValue(TitleCustomizationsTemplateProperty, value); } }
        /// <summary>
        /// Setting this from true to false on an instance results in
        /// OnAllowPrintDashboardChanged(true, false), through the callback lambda in the static
        /// constructor.
        /// </summary>
        public bool AllowPrintDashboard { get { return (bool)GetValue(AllowPrintDashboardProperty); } set { SetValue(AllowPrintDashboardProperty, value); } }
        public bool AllowPrintDashboardItems { get { return (bool)GetValue(AllowPrintDashboardItemsProperty); } set { SetValue(AllowPrintDashboardItemsProperty, value); } }
        public bool AllowMaximizeDashboardItems { get { return (bool)GetValue(AllowMaximizeDashboardItemsProperty); } set { SetValue(AllowMaximizeDashboardItemsProperty, value); } }
        /// <summary>
        /// Its change callback forwards old and new values to OnUseNeutralFilterModeChanged.
        /// Nothing in this class reads the flag itself.
        /// </summary>
        public bool UseNeutralFilterMode { get { return (bool)GetValue(UseNeutralFilterModeProperty); } set { SetValue(UseNeutralFilterModeProperty, value); } }
        /// <summary>
        /// Each dashboard item kind gets two independent properties: a Style and a StyleSelector.
        /// This class stores both without choosing between them or validating them, and either may
        /// be null.
        /// </summary>
        public Style BoundImageItemStyle { get { return (Style)GetValue(BoundImageItemStyleProperty); } set { SetValue(BoundImageItemStyleProperty, value); } }
        public StyleSelector BoundImageItemStyleSelector { get { return (StyleSelector)GetValue(BoundImageItemStyleSelectorProperty); } set { SetValue(BoundImageItemStyleSelectorProperty, value); } }
        public Style CardItemStyle { get { return (Style)GetValue(CardItemStyleProperty); } set { SetValue(CardItemStyleProperty, value); } }
        public StyleSelector CardItemStyleSelector { get { return (StyleSelector)GetValue(CardItemStyleSelectorProperty); } set { SetValue(CardItemStyleSelectorProperty, value); } }
        public Style ChartItemStyle { get { return (Style)GetValue(ChartItemStyleProperty); } set { SetValue(ChartItemStyleProperty, value); } }
        public StyleSelector ChartItemStyleSelector { get { return (StyleSelector)GetValue(ChartItemStyleSelectorProperty); } set { SetValue(ChartItemStyleSelectorProperty, value); } }
        public Style ComboBoxItemStyle { get { return (Style)GetValue(ComboBoxItemStyleProperty); } set { SetValue(ComboBoxItemStyleProperty, value); } }
        public StyleSelector ComboBoxItemStyleSelector { get { return (StyleSelector)GetValue(ComboBoxItemStyleSelectorProperty); } set { SetValue(ComboBoxItemStyleSelectorProperty, value); } }
        public Style GaugeItemStyle { get { return (Style)GetValue(GaugeItemStyleProperty); } set { SetValue(GaugeItemStyleProperty, value); } }
        public StyleSelector GaugeItemStyleSelector { get { return (StyleSelector)GetValue(GaugeItemStyleSelectorProperty); } set { SetValue(GaugeItemStyleSelectorProperty, value); } }
        /// <summary>
        /// Hidden from designers and IntelliSense but still a working dependency property, so XAML
        /// or code that names it explicitly can still set it.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Style CustomItemStyle { get { return (Style)GetValue(CustomItemStyleProperty); } set { SetValue(CustomItemStyleProperty, value); } }
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public StyleSelector CustomItemStyleSelector { get { return (StyleSelector)GetValue(CustomItemStyleSelectorProperty); } set { SetValue(CustomItemStyleSelectorProperty, value); } }
        public Style GridItemStyle { get { return (Style)GetValue(GridItemStyleProperty); } set { SetValue(GridItemStyleProperty, value); } }
        public StyleSelector GridItemStyleSelector { get { return (StyleSelector)GetValue(GridItemStyleSelectorProperty); } set { SetValue(GridItemStyleSelectorProperty, value); } }
        public Style ImageItemStyle { get { return (Style)GetValue(ImageItemStyleProperty); } set { SetValue(ImageItemStyleProperty, value); } }
        public StyleSelector ImageItemStyleSelector { get { return (StyleSelector)GetValue(ImageItemStyleSelectorProperty); } set { SetValue(ImageItemStyleSelectorProperty, value); } }
        public Style ListBoxItemStyle { get { return (Style)GetValue(ListBoxItemStyleProperty); } set { SetValue(ListBoxItemStyleProperty, value); } }
        public StyleSelector ListBoxItemStyleSelector { get { return (StyleSelector)GetValue(ListBoxItemStyleSelectorProperty); } set { SetValue(ListBoxItemStyleSelectorProperty, value); } }
        public Style MapItemStyle { get { return (Style)GetValue(MapItemStyleProperty); } set { SetValue(MapItemStyleProperty, value); } }
        public StyleSelector MapItemStyleSelector { get { return (StyleSelector)GetValue(MapItemStyleSelectorProperty); } set { SetValue(MapItemStyleSelectorProperty, value); } }
        public Style PieItemStyle { get { return (Style)GetValue(PieItemStyleProperty); } set { SetValue(PieItemStyleProperty, value); } }
        public StyleSelector PieItemStyleSelector { get { return (StyleSelector)GetValue(PieItemStyleSelectorProperty); } set { SetValue(PieItemStyleSelectorProperty, value); } }
        /// <summary>
        /// The parameters, export, print preview and title members are plain registrations with no
        /// change callback, so assigning them triggers no hook in this class.
        /// </summary>
        public DataTemplate ParametersTemplate { get { return (DataTemplate)GetValue(ParametersTemplateProperty); } set { SetValue(ParametersTemplateProperty, value); } }
        public Style ParametersDialogStyle { get { return (Style)GetValue(ParametersDialogStyleProperty); } set { SetValue(ParametersDialogStyleProperty, value); } }
        public Style TitleStyle { get { return (Style)GetValue(TitleStyleProperty); } set { SetValue(TitleStyleProperty, value); } }
        /// <summary>
        /// Registered with a default of true. Its callback discards the old and new values and only
        /// calls OnShowParametersButtonChanged, so an override has to read the property itself to
        /// learn the current value.
        /// </summary>
        public bool ShowParametersButton { get { return (bool)GetValue(ShowParametersButtonProperty); } set { SetValue(ShowParametersButtonProperty, value); } }
        public DataTemplate ExportTemplate { get { return (DataTemplate)GetValue(ExportTemplateProperty); } set { SetValue(ExportTemplateProperty, value); } }
        public Style ExportDialogStyle { get { return (Style)GetValue(ExportDialogStyleProperty); } set { SetValue(ExportDialogStyleProperty, value); } }
        public DataTemplate PrintPreviewOptionsTemplate { get { return (DataTemplate)GetValue(PrintPreviewOptionsTemplateProperty); } set { SetValue(PrintPreviewOptionsTemplateProperty, value); } }
        public Style PivotItemStyle { get { return (Style)GetValue(PivotItemStyleProperty); } set { SetValue(PivotItemStyleProperty, value); } }
        public StyleSelector PivotItemStyleSelector { get { return (StyleSelector)GetValue(PivotItemStyleSelectorProperty); } set { SetValue(PivotItemStyleSelectorProperty, value); } }
        public Style RangeItemStyle { get { return (Style)GetValue(RangeItemStyleProperty); } set { SetValue(RangeItemStyleProperty, value); } }
        public StyleSelector RangeItemStyleSelector { get { return (StyleSelector)GetValue(RangeItemStyleSelectorProperty); } set { SetValue(RangeItemStyleSelectorProperty, value); } }
        public Style TextBoxItemStyle { get { return (Style)GetValue(TextBoxItemStyleProperty); } set { SetValue(TextBoxItemStyleProperty, value); } }
        public StyleSelector TextBoxItemStyleSelector { get { return (StyleSelector)GetValue(TextBoxItemStyleSelectorProperty); } set { SetValue(TextBoxItemStyleSelectorProperty, value); } }
        public Style TreemapItemStyle { get { return (Style)GetValue(TreemapItemStyleProperty); } set { SetValue(TreemapItemStyleProperty, value); } }
        public StyleSelector TreemapItemStyleSelector { get { return (StyleSelector)GetValue(TreemapItemStyleSelectorProperty); } set { SetValue(TreemapItemStyleSelectorProperty, value); } }
        public Style TreeViewItemStyle { get { return (Style)GetValue(TreeViewItemStyleProperty); } set { SetValue(TreeViewItemStyleProperty, value); } }
        public StyleSelector TreeViewItemStyleSelector { get { return (StyleSelector)GetValue(TreeViewItemStyleSelectorProperty); } set { SetValue(TreeViewItemStyleSelectorProperty, value); } }
        public Style ItemGroupStyle { get { return (Style)GetValue(ItemGroupStyleProperty); } set { SetValue(ItemGroupStyleProperty, value); } }
        public StyleSelector ItemGroupStyleSelector { get { return (StyleSelector)GetValue(ItemGroupStyleSelectorProperty); } set { SetValue(ItemGroupStyleSelectorProperty, value); } }
        public Style DashboardItemStyle { get { return (Style)GetValue(DashboardItemStyleProperty); } set { SetValue(DashboardItemStyleProperty, value); } }
        public StyleSelector DashboardItemStyleSelector { get { return (StyleSelector)GetValue(DashboardItemStyleSelectorProperty); } set { SetValue(DashboardItemStyleSelectorProperty, value); } }
        /// <summary>
        /// The setter is protected and writes through the DependencyPropertyKey, because a
        /// read-only dependency property rejects SetValue with the public DependencyProperty.
        /// Outside code can read or bind to it but cannot change it, and it starts as Collapsed.
        /// </summary>
        public Visibility ActualMaximizedDashboardItemVisibility { get { return (Visibility)GetValue(ActualMaximizedDashboardItemVisibilityProperty); } protected set { SetValue(ActualMaximizedDashboardItemVisibilityPropertyKey, value); } }
        /// <summary>
        /// Wraps the same attached DashboardViewModelProperty that the static accessors use. A
        /// value assigned here on the control is therefore the one its descendants inherit.
        /// </summary>
        internal IBaseDashboardViewModel DashboardViewModel { get { return (IBaseDashboardViewModel)GetValue(DashboardViewModelProperty); } set { SetValue(DashboardViewModelProperty, value); } }

        /// <summary>
        /// Runs before any static field of the class is read and before the first instance is
        /// created. That guarantees each DependencyProperty field below is assigned by the time
        /// instance getters and setters use it.
        /// </summary>
        static DashboardControlBase() {
            // ShowTitle is registered on its own through DependencyPropertyManager rather than in
            // the fluent chain, with a plain PropertyMetadata default of true and no change
            // callback.
            ShowTitleProperty = DependencyPropertyManager.Register("ShowTitle", typeof(bool), typeof(DashboardControlBase), new PropertyMetadata(true));
            // The chain starts with OverrideDefaultStyleKey. It then registers the view model as
            // an attached property whose getter lambda names it, with the Inherits and
            // BindsTwoWayByDefault options. Inherits lets a value set on the control reach every
            // descendant element that has no value of its own, and BindsTwoWayByDefault makes a
            // Binding without an explicit Mode push target changes back to the source. The
            // remaining calls register each wrapper property through a lambda naming it,
            // optionally with a default and a change callback. RegisterReadOnly returns both the
            // key and the public property.
            var dependencyPropertyRegistrator = DependencyPropertyRegistrator<DashboardControlBase>.New()
                .OverrideDefaultStyleKey()
                .RegisterAttached((DependencyObject d) => GetDashboardViewModel(d), out DashboardViewModelProperty, null,
                    FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault)
                .Register(d => d.CustomItemStyle, out CustomItemStyleProperty)
                .Register(d => d.CustomItemStyleSelector, out CustomItemStyleSelectorProperty)
                .Register(d => d.GridItemStyle, out GridItemStyleProperty)
                .Register(d => d.GridItemStyleSelector, out GridItemStyleSelectorProperty)
                .Register(d => d.PivotItemStyle, out PivotItemStyleProperty)
                .Register(d => d.PivotItemStyleSelector, out PivotItemStyleSelectorProperty)
                .Register(d => d.MapItemStyle, out MapItemStyleProperty)
                .Register(d => d.MapItemStyleSelector, out MapItemStyleSelectorProperty)
                .Register(d => d.ChartItemStyle, out ChartItemStyleProperty)
                .Register(d => d.ChartItemStyleSelector, out ChartItemStyleSelectorProperty)
                .Register(d => d.ImageItemStyle, out ImageItemStyleProperty)
                .Register(d => d.ImageItemStyleSelector, out ImageItemStyleSelectorProperty)
                .Register(d => d.ComboBoxItemStyle, out ComboBoxItemStyleProperty)
                .Register(d => d.ComboBoxItemStyleSelector, out ComboBoxItemStyleSelectorProperty)
                .Register(d => d.ListBoxItemStyle, out ListBoxItemStyleProperty)
                .Register(d => d.ListBoxItemStyleSelector, out ListBoxItemStyleSelectorProperty)
                .Register(d => d.TreeViewItemStyle, out TreeViewItemStyleProperty)
                .Register(d => d.TreeViewItemStyleSelector, out TreeViewItemStyleSelectorProperty)
                .Register(d => d.ItemGroupStyle, out ItemGroupStyleProperty)
                .Register(d => d.ItemGroupStyleSelector, out ItemGroupStyleSelectorProperty)
                .Register(d => d.DashboardItemStyle, out DashboardItemStyleProperty)
                .Register(d => d.DashboardItemStyleSelector, out DashboardItemStyleSelectorProperty)
                .Register(d => d.CardItemStyle, out CardItemStyleProperty)
                .Register(d => d.CardItemStyleSelector, out CardItemStyleSelectorProperty)
                .Register(d => d.TextBoxItemStyle, out TextBoxItemStyleProperty)
                .Register(d => d.TextBoxItemStyleSelector, out TextBoxItemStyleSelectorProperty)
                .Register(d => d.RangeItemStyle, out RangeItemStyleProperty)
                .Register(d => d.RangeItemStyleSelector, out RangeItemStyleSelectorProperty)
                .Register(d => d.BoundImageItemStyle, out BoundImageItemStyleProperty)
                .Register(d => d.BoundImageItemStyleSelector, out BoundImageItemStyleSelectorProperty)
                .Register(d => d.TreemapItemStyle, out TreemapItemStyleProperty)
                .Register(d => d.TreemapItemStyleSelector, out TreemapItemStyleSelectorProperty)
                .Register(d => d.GaugeItemStyle, out GaugeItemStyleProperty)
                .Register(d => d.GaugeItemStyleSelector, out GaugeItemStyleSelectorProperty)
                .Register(d => d.PieItemStyle, out PieItemStyleProperty)
                .Register(d => d.PieItemStyleSelector, out PieItemStyleSelectorProperty)
                .Register(d => d.ParametersTemplate, out ParametersTemplateProperty)
                .Register(d => d.ParametersDialogStyle, out ParametersDialogStyleProperty)
                .Register(d => d.TitleStyle, out TitleStyleProperty)
                .Register(d => d.ShowParametersButton, out ShowParametersButtonProperty, true, (d, e) => d.OnShowParametersButtonChanged())
                .Register(d => d.ExportTemplate, out ExportTemplateProperty)
                .Register(d => d.ExportDialogStyle, out ExportDialogStyleProperty)
                .Register(d => d.PrintPreviewOptionsTemplate, out PrintPreviewOptionsTemplateProperty)
                .Register(d => d.AllowPrintDashboard, out AllowPrintDashboardProperty, DefaultAllowPrintDashboard,
                    (DashboardControlBase d, bool oldValue, bool newValue) => d.OnAllowPrintDashboardChanged(oldValue, newValue))
                .Register(d => d.AllowPrintDashboardItems, out AllowPrintDashboardItemsProperty, DefaultAllowPrintDashboardItems,
                    (DashboardControlBase d, bool oldValue, bool newValue) => d.OnAllowPrintDashboardItemsChanged(oldValue, newValue))
                .Register(d => d.AllowMaximizeDashboardItems, out AllowMaximizeDashboardItemsProperty, DefaultAllowMaximizeDashboardItems,
                    (DashboardControlBase d, bool oldValue, bool newValue) => d.OnAllowMaximizeDashboardItemsChanged(oldValue, newValue))
                .Register(d => d.UseNeutralFilterMode, out UseNeutralFilterModeProperty, DefaultUseNeutralFilterMode,
                    (DashboardControlBase d, bool oldValue, bool newValue) => d.OnUseNeutralFilterModeChanged(oldValue, newValue))
                .RegisterReadOnly(d => d.ActualMaximizedDashboardItemVisibility, out ActualMaximizedDashboardItemVisibilityPropertyKey,
                    out ActualMaximizedDashboardItemVisibilityProperty, Visibility.Collapsed)
                .Register(d => d.TitleCustomizationsTemplate, out TitleCustomizationsTemplateProperty);
        }

        
        /// <summary>
        /// Empty extension points invoked from the registration callbacks. An override receives the
        /// values before and after the change, for example oldValue false and newValue true when
        /// AllowPrintDashboardItems is first enabled over its false default.
        /// </summary>
        protected virtual void OnAllowPrintDashboardItemsChanged(bool oldValue, bool newValue) { }
        protected virtual void OnAllowPrintDashboardChanged(bool oldValue, bool newValue) { }
        protected virtual void OnAllowMaximizeDashboardItemsChanged(bool oldValue, bool newValue) { }
        protected virtual void OnUseNeutralFilterModeChanged(bool oldValue, bool newValue) { }
        /// <summary>
        /// The only hook without parameters, matching the callback registered for
        /// ShowParametersButton.
        /// </summary>
        protected virtual void OnShowParametersButtonChanged() { }

        /// <summary>
        /// Protected so that derived controls can also set the read-only value through SetValue
        /// with this key. The public ActualMaximizedDashboardItemVisibilityProperty field only
        /// allows reading.
        /// </summary>
        protected static readonly DependencyPropertyKey ActualMaximizedDashboardItemVisibilityPropertyKey;

        /// <summary>
        /// Like every DependencyProperty field in this class, these have no initializer and receive
        /// their value through an out argument in the static constructor.
        /// </summary>
        public static readonly DependencyProperty AllowPrintDashboardProperty;
        public static readonly DependencyProperty AllowPrintDashboardItemsProperty;
        public static readonly DependencyProperty AllowMaximizeDashboardItemsProperty;
        public static readonly DependencyProperty UseNeutralFilterModeProperty;

        /// <summary>
        /// One Style and one StyleSelector field for each item kind, paired with the CLR wrappers
        /// above. The names are given by the lambdas in the registration chain.
        /// </summary>
        public static readonly DependencyProperty BoundImageItemStyleProperty;
        public static readonly DependencyProperty BoundImageItemStyleSelectorProperty;
        public static readonly DependencyProperty CardItemStyleProperty;
        public static readonly DependencyProperty CardItemStyleSelectorProperty;
        public static readonly DependencyProperty ChartItemStyleProperty;
        public static readonly DependencyProperty ChartItemStyleSelectorProperty;
        public static readonly DependencyProperty ComboBoxItemStyleProperty;
        public static readonly DependencyProperty ComboBoxItemStyleSelectorProperty;
        public static readonly DependencyProperty GaugeItemStyleProperty;
        public static readonly DependencyProperty GaugeItemStyleSelectorProperty;
        /// <summary>
        /// The Custom pair carries the same hiding attributes as its CLR wrappers, plus
        /// IgnoreDependencyPropertiesConsistencyChecker, which the DashboardViewModel field also
        /// carries.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [IgnoreDependencyPropertiesConsistencyChecker]
        public static readonly DependencyProperty CustomItemStyleProperty;
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [IgnoreDependencyPropertiesConsistencyChecker]
        public static readonly DependencyProperty CustomItemStyleSelectorProperty;
        public static readonly DependencyProperty GridItemStyleProperty;
        public static readonly DependencyProperty GridItemStyleSelectorProperty;
        public static readonly DependencyProperty ImageItemStyleProperty;
        public static readonly DependencyProperty ImageItemStyleSelectorProperty;
        public static readonly DependencyProperty ListBoxItemStyleProperty;
        public static readonly DependencyProperty ListBoxItemStyleSelectorProperty;
        public static readonly DependencyProperty MapItemStyleProperty;
        public static readonly DependencyProperty MapItemStyleSelectorProperty;
        public static readonly DependencyProperty PieItemStyleProperty;
        public static readonly DependencyProperty PieItemStyleSelectorProperty;
        public static readonly DependencyProperty PivotItemStyleProperty;
        public static readonly DependencyProperty PivotItemStyleSelectorProperty;
        public static readonly DependencyProperty RangeItemStyleProperty;
        public static readonly DependencyProperty RangeItemStyleSelectorProperty;
        /// <summary>
        /// Also marked Obsolete, so code that refers to the field directly, for example in a
        /// binding path built in code, gets the same compile-time warning as the CLR property.
        /// </summary>
        [Obsolete(ShowTitleObsoleteMessage)]
        public static readonly DependencyProperty ShowTitleProperty;
        public static readonly DependencyProperty TextBoxItemStyleProperty;
        public static readonly DependencyProperty TextBoxItemStyleSelectorProperty;
        public static readonly DependencyProperty TreemapItemStyleProperty;
        public static readonly DependencyProperty TreemapItemStyleSelectorProperty;
        public static readonly DependencyProperty TreeViewItemStyleProperty;
        public static readonly DependencyProperty TreeViewItemStyleSelectorProperty;
        public static readonly DependencyProperty DashboardItemStyleProperty;
        public static readonly DependencyProperty DashboardItemStyleSelectorProperty;
        public static readonly DependencyProperty ItemGroupStyleProperty;
        public static readonly DependencyProperty ItemGroupStyleSelectorProperty;

        /// <summary>
        /// Backs both the internal DashboardViewModel property and the public static Get/Set pair,
        /// making it usable as an attached property on any DependencyObject, not only on dashboard
        /// controls.
        /// </summary>
        [IgnoreDependencyPropertiesConsistencyChecker]
        public static readonly DependencyProperty DashboardViewModelProperty;

        /// <summary>
        /// These template and style fields have no change callbacks in this class.
        /// </summary>
        public static readonly DependencyProperty ParametersTemplateProperty;
        public static readonly DependencyProperty ParametersDialogStyleProperty;
        public static readonly DependencyProperty ShowParametersButtonProperty;

        public static readonly DependencyProperty ExportTemplateProperty;
        public static readonly DependencyProperty ExportDialogStyleProperty;

        public static readonly DependencyProperty PrintPreviewOptionsTemplateProperty;

        public static readonly DependencyProperty TitleStyleProperty;
        public static readonly DependencyProperty TitleCustomizationsTemplateProperty;
        /// <summary>
        /// The public, read-only identifier created by RegisterReadOnly together with the key
        /// above. Use it for GetValue and bindings; SetValue with it is rejected.
        /// </summary>
        public static readonly DependencyProperty ActualMaximizedDashboardItemVisibilityProperty;

        /// <summary>
        /// Standard attached property getter. It returns the value set on dObj, or the value
        /// inherited from an ancestor, or the registered default when neither exists. Passing a
        /// null dObj fails when GetValue is called on it.
        /// </summary>
        public static IBaseDashboardViewModel GetDashboardViewModel(DependencyObject dObj)
        {
            return (IBaseDashboardViewModel)dObj.GetValue(DashboardViewModelProperty);
        }

        /// <summary>
        /// Standard attached property setter that gives dObj a local value. Because of the Inherits
        /// option, descendants of dObj that have no value of their own see this view model through
        /// GetDashboardViewModel.
        /// </summary>
        public static void SetDashboardViewModel(DependencyObject dObj, IBaseDashboardViewModel value)
        {
            dObj.SetValue(DashboardViewModelProperty, value);
        }        
    }
}
