/*
 * Turns a dashboard view model into title content for display. Setting DashboardViewModel copies
 * its Title into TitleViewModel. That change moves the PropertyChanged subscription from the old
 * title model to the new one and re-coerces ActualContent. ActualContent is read-only, and its
 * coercion ignores the incoming value: it returns TitleViewModel or, when that is null, an
 * EmptyTitleViewModel, so it is not null after construction. The title and subtitle font sizes are
 * plain properties defaulting to 12.
 */
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Utils;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Utils.Extensions;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.DashboardCommon;

namespace DevExpress.DashboardWpf.Internal {
    public class DashboardTitlePresenter : ContentControl {
        public static readonly DependencyProperty ActualContentProperty;
        public static readonly DependencyProperty DashboardViewModelProperty;
        public static readonly DependencyProperty SubtitleFontSizeProperty;
        public static readonly DependencyProperty TitleFontSizeProperty;
        public static readonly DependencyProperty TitleViewModelProperty;

        /// <summary>
        /// Kept private so only this class can write ActualContent; outside code gets the public,
        /// read-only ActualContentProperty.
        /// </summary>
        private static readonly DependencyPropertyKey ActualContentPropertyKey;

        /// <summary>
        /// One empty model per presenter, reused each time TitleViewModel becomes null, so
        /// ActualContent switches back to the same object.
        /// </summary>
        readonly EmptyTitleViewModel emptyTitle = new EmptyTitleViewModel();

        /// <summary>
        /// Without this coercion ActualContent would keep its null default until TitleViewModel
        /// first changes; coercing here sets it to the empty model from the start.
        /// </summary>
        public DashboardTitlePresenter() {
            this.CoerceValue(ActualContentProperty);
        }

        /// <summary>
        /// A fixed, all-empty ITitleViewModel. Content, templates, image and title are null; both
        /// filter indicators and the title itself are collapsed; alignment is centered; and Update
        /// does nothing. Nothing in it raises PropertyChanged, since its values never change.
        /// </summary>
        public class EmptyTitleViewModel : BindableBase, ITitleViewModel {
            public object TitleContent { get { return null; } }
            public DataTemplate TitleContentTemplate { get { return null; } }
            public DataTemplateSelector TitleContentTemplateSelector { get { return null; } }
            public object Image { get { return null; } }
            public Visibility IsFilterStringVisible { get { return Visibility.Collapsed; } }
            public Visibility IsFilterIconVisible { get { return Visibility.Collapsed; } }
            public object MasterFilterValues { get { return null; } }
            public string Title { get { return null; } }
            public void Update() { }
            public Visibility Visibility { get { return Visibility.Collapsed; } }
            public HorizontalAlignment TitleAlignment { get { return HorizontalAlignment.Center; } }
            public object DashboardViewModel { get { return null; } }
        }

        /// <summary>
        /// Both font sizes default to 12 and the view model properties to null. ActualContent is
        /// registered read-only with a coerce callback, and BarNameScope.IsScopeOwnerProperty
        /// defaults to true for this type.
        /// </summary>
        static DashboardTitlePresenter() {
            DependencyPropertyRegistrator<DashboardTitlePresenter>.New()
                .OverrideDefaultStyleKey()
                .Register(d => d.DashboardViewModel, out DashboardViewModelProperty, null, (DashboardTitlePresenter d, IBaseDashboardViewModel oldValue, IBaseDashboardViewModel newValue) => d.OnDashboardViewModelChanged(oldValue, newValue))
                .Register(d => d.TitleViewModel, out TitleViewModelProperty, null, (DashboardTitlePresenter d, BindableBase oldValue, BindableBase newValue) => d.OnTitleViewModelChanged(oldValue, newValue))
                .Register(d => d.TitleFontSize, out TitleFontSizeProperty, 12d)
                .Register(d => d.SubtitleFontSize, out SubtitleFontSizeProperty, 12d)
                .RegisterReadOnly(d => d.ActualContent, out ActualContentPropertyKey, out ActualContentProperty, null,
                    (d, oldValue, newValue) => d.OnActualContentChanged(oldValue, newValue),
                    (d, value) => d.CoerceActualContent(value))
                .OverrideMetadata(BarNameScope.IsScopeOwnerProperty, true, null, FrameworkPropertyMetadataOptions.None);
        }

        public object ActualContent {
            get { return GetValue(ActualContentProperty); }
            private set { this.SetValue(ActualContentPropertyKey, value); }
        }
        public IBaseDashboardViewModel DashboardViewModel {
            get { return (IBaseDashboardViewModel)GetValue(DashboardViewModelProperty); }
            set { SetValue(DashboardViewModelProperty, value); }
        }
        public double SubtitleFontSize {
            get { return (double)GetValue(SubtitleFontSizeProperty); }
            set { SetValue(SubtitleFontSizeProperty, value); }
        }
        public double TitleFontSize {
            get { return (double)GetValue(TitleFontSizeProperty); }
            set { SetValue(TitleFontSizeProperty, value); }
        }
        public BindableBase TitleViewModel {
            get { return (BindableBase)GetValue(TitleViewModelProperty); }
            set { SetValue(TitleViewModelProperty, value); }
        }


        /// <summary>
        /// The value argument is ignored: when TitleViewModel is null the result is emptyTitle,
        /// otherwise it is the title model itself.
        /// </summary>
        protected virtual object CoerceActualContent(object value) {
            return TitleViewModel ?? emptyTitle;
        }
        protected virtual void OnActualContentChanged(object oldValue, object newValue) { }
        /// <summary>
        /// Reads Title only once. A null dashboard model clears TitleViewModel, which in turn makes
        /// ActualContent the empty model.
        /// </summary>
        protected virtual void OnDashboardViewModelChanged(IBaseDashboardViewModel oldValue, IBaseDashboardViewModel newValue) {
            TitleViewModel = newValue != null ? newValue.Title : null;
        }
        /// <summary>
        /// Moves the change subscription to the new title model, so OnTitleViewModelPropertyChanged
        /// follows only the current one, then re-coerces ActualContent to match.
        /// </summary>
        protected virtual void OnTitleViewModelChanged(BindableBase oldValue, BindableBase newValue) {
            newValue.Do(x => x.PropertyChanged += OnTitleViewModelPropertyChanged);
            oldValue.Do(x => x.PropertyChanged -= OnTitleViewModelPropertyChanged);
            this.CoerceValue(ActualContentProperty);
        }
        /// <summary>
        /// Empty hook run for each property change of the current title model.
        /// </summary>
        protected virtual void OnTitleViewModelPropertyChanged(object sender, PropertyChangedEventArgs e) { }
    }
}
