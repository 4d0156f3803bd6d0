/*
 * Holds everything a card layout needs on a Grid as bindable dependency properties: a layout
 * object, data, one template per card part, a row element template selector, title and subtitle
 * strings and five foreground brushes. When attached, it passes itself to the Grid's DataContext,
 * which must implement ICardLayoutData, so that object can read these values from the behavior.
 * Changes to Layout and Data go to virtual hooks that do nothing here. Every other property has no
 * callback, so changing it runs no code in this class.
 */
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Serialization;
using DevExpress.Data.Browsing;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Core;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.DashboardWpf;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Mvvm.UI.Interactivity;

namespace DevExpress.DashboardWpf.Internal {
    /// <summary>
    /// Derives from Behavior of Grid, so AssociatedObject, exposed as Grid, is typed and only a
    /// Grid can host it.
    /// </summary>
    public class CardLayoutBehavior : Behavior<Grid> {
        public static readonly DependencyProperty LayoutProperty;
        public static readonly DependencyProperty DataProperty;
        public static readonly DependencyProperty ActualValueTemplateProperty;
        public static readonly DependencyProperty IndicatorTemplateProperty;
        public static readonly DependencyProperty TitleTemplateProperty;
        public static readonly DependencyProperty SubtitleTemplateProperty;
        public static readonly DependencyProperty PercentVariationTemplateProperty;
        public static readonly DependencyProperty AbsoluteVariationTemplateProperty;
        public static readonly DependencyProperty SparklineTemplateProperty;
        public static readonly DependencyProperty RowElementTemplateSelectorProperty;
        public static readonly DependencyProperty TitleProperty;
        public static readonly DependencyProperty SubTitleProperty;
        public static readonly DependencyProperty MainTextForegroundProperty;
        public static readonly DependencyProperty GoodForegroundProperty;
        public static readonly DependencyProperty BadForegroundProperty;
        public static readonly DependencyProperty WarningForegroundProperty;
        public static readonly DependencyProperty NeutralForegroundProperty;
        /// <summary>
        /// Registers every property with a null default. Layout and Data are the only ones given
        /// change callbacks, which forward the old and new values to LayoutChanged and DataChanged.
        /// </summary>
        static CardLayoutBehavior() {
            DependencyPropertyRegistrator<CardLayoutBehavior>.New()
                .OverrideDefaultStyleKey()
                .Register(x => x.Layout, out LayoutProperty, default(object), (d, oldValue, newValue) => d.LayoutChanged(oldValue, newValue))
                .Register(x => x.Data, out DataProperty, default(object), (d, oldValue, newValue) => d.DataChanged(oldValue, newValue))
                .Register(x => x.ActualValueTemplate, out ActualValueTemplateProperty, default(DataTemplate))
                .Register(x => x.IndicatorTemplate, out IndicatorTemplateProperty, default(DataTemplate))
                .Register(x => x.TitleTemplate, out TitleTemplateProperty, default(DataTemplate))
                .Register(x => x.SubtitleTemplate, out SubtitleTemplateProperty, default(DataTemplate))
                .Register(x => x.PercentVariationTemplate, out PercentVariationTemplateProperty, default(DataTemplate))
                .Register(x => x.AbsoluteVariationTemplate, out AbsoluteVariationTemplateProperty, default(DataTemplate))
                .Register(x => x.SparklineTemplate, out SparklineTemplateProperty, default(DataTemplate))
                .Register(x => x.RowElementTemplateSelector, out RowElementTemplateSelectorProperty, default(DataTemplateSelector))
                .Register(x => x.Title, out TitleProperty, default(string))
                .Register(x => x.SubTitle, out SubTitleProperty, default(string))
                .Register(x => x.MainTextForeground, out MainTextForegroundProperty, default(Brush))
                .Register(x => x.GoodForeground, out GoodForegroundProperty, default(Brush))
                .Register(x => x.BadForeground, out BadForegroundProperty, default(Brush))
                .Register(x => x.WarningForeground, out WarningForegroundProperty, default(Brush))
                .Register(x => x.NeutralForeground, out NeutralForegroundProperty, default(Brush));
        }

        /// <summary>
        /// Typed as object and passed on unchecked, so any value is accepted; each change,
        /// including a change to null, reaches LayoutChanged.
        /// </summary>
        public object Layout {
            get { return GetValue(LayoutProperty); }
            set { SetValue(LayoutProperty, value); }
        }
        /// <summary>
        /// Same contract as Layout: any object is accepted, and each change reaches DataChanged
        /// with the old and new values.
        /// </summary>
        public object Data {
            get { return GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }
        /// <summary>
        /// Templates for the individual card parts; nothing in this class reads them, and they stay
        /// null until set.
        /// </summary>
        public DataTemplate ActualValueTemplate {
            get { return (DataTemplate)GetValue(ActualValueTemplateProperty); }
            set { SetValue(ActualValueTemplateProperty, value); }
        }
        public DataTemplate IndicatorTemplate {
            get { return (DataTemplate)GetValue(IndicatorTemplateProperty); }
            set { SetValue(IndicatorTemplateProperty, value); }
        }
        public DataTemplate TitleTemplate {
            get { return (DataTemplate)GetValue(TitleTemplateProperty); }
            set { SetValue(TitleTemplateProperty, value); }
        }
        public DataTemplate SubtitleTemplate {
            get { return (DataTemplate)GetValue(SubtitleTemplateProperty); }
            set { SetValue(SubtitleTemplateProperty, value); }
        }
        public DataTemplate PercentVariationTemplate {
            get { return (DataTemplate)GetValue(PercentVariationTemplateProperty); }
            set { SetValue(PercentVariationTemplateProperty, value); }
        }
        public DataTemplate AbsoluteVariationTemplate {
            get { return (DataTemplate)GetValue(AbsoluteVariationTemplateProperty); }
            set { SetValue(AbsoluteVariationTemplateProperty, value); }
        }
        public DataTemplate SparklineTemplate {
            get { return (DataTemplate)GetValue(SparklineTemplateProperty); }
            set { SetValue(SparklineTemplateProperty, value); }
        }
        /// <summary>
        /// Unlike the fixed templates above, a selector lets the template be chosen per row element
        /// at run time; it defaults to null.
        /// </summary>
        public DataTemplateSelector RowElementTemplateSelector {
            get { return (DataTemplateSelector)GetValue(RowElementTemplateSelectorProperty); }
            set { SetValue(RowElementTemplateSelectorProperty, value); }
        }
        /// <summary>
        /// Plain strings defaulting to null; a null title is stored as is and is not replaced by an
        /// empty string.
        /// </summary>
        public string Title {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        public string SubTitle {
            get { return (string)GetValue(SubTitleProperty); }
            set { SetValue(SubTitleProperty, value); }
        }
        /// <summary>
        /// Brush for the main text; defaults to null, like the four status brushes below.
        /// </summary>
        public Brush MainTextForeground {
            get { return (Brush)GetValue(MainTextForegroundProperty); }
            set { SetValue(MainTextForegroundProperty, value); }
        }
        /// <summary>
        /// The Good, Bad, Warning and Neutral brushes are only stored; this class does no choosing
        /// between them.
        /// </summary>
        public Brush GoodForeground {
            get { return (Brush)GetValue(GoodForegroundProperty); }
            set { SetValue(GoodForegroundProperty, value); }
        }
        public Brush BadForeground {
            get { return (Brush)GetValue(BadForegroundProperty); }
            set { SetValue(BadForegroundProperty, value); }
        }
        public Brush WarningForeground {
            get { return (Brush)GetValue(WarningForegroundProperty); }
            set { SetValue(WarningForegroundProperty, value); }
        }
        public Brush NeutralForeground {
            get { return (Brush)GetValue(NeutralForegroundProperty); }
            set { SetValue(NeutralForegroundProperty, value); }
        }
        /// <summary>
        /// Alias for AssociatedObject, which is null until the behavior is attached.
        /// </summary>
        protected internal Grid Grid { get { return AssociatedObject; } }
        /// <summary>
        /// Empty hook run on each Data change; the base class does nothing with the data, so
        /// subclasses override this to react.
        /// </summary>
        protected virtual void DataChanged(object oldValue, object newValue) { }
        /// <summary>
        /// Empty hook run on each Layout change, the counterpart of DataChanged.
        /// </summary>
        protected virtual void LayoutChanged(object oldValue, object newValue) { }
        /// <summary>
        /// The DataContext is read only once, here, so it must already implement ICardLayoutData at
        /// attach time. If it is null or of another type, the as cast yields null and the call
        /// throws a NullReferenceException. A DataContext assigned later is never handed this
        /// behavior.
        /// </summary>
        protected override void OnAttached() {
            base.OnAttached();
            (Grid.DataContext as ICardLayoutData).OnAttached(this);
        }
    }
}
