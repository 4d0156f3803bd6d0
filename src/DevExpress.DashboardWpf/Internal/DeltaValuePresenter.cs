/*
 * Displays a delta value and picks its colour. ActualForeground is a read-only brush computed from
 * IndicatorType, IsGood and the Good, Bad, Warning and Neutral brushes. A change to IndicatorType,
 * IsGood, any of those four brushes or the inherited Foreground recomputes it through
 * UpdateActualForeground. Value and ShowValue are only stored; nothing in this class reads them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Mvvm.UI.Native;

namespace DevExpress.DashboardWpf.Internal {
    public class DeltaValuePresenter : Control {
        public static readonly DependencyProperty ActualForegroundProperty;
        /// <summary>
        /// Private, so only UpdateActualForeground assigns ActualForeground.
        /// </summary>
        private static readonly DependencyPropertyKey ActualForegroundPropertyKey;
        public static readonly DependencyProperty BadForegroundProperty;
        public static readonly DependencyProperty GoodForegroundProperty;
        public static readonly DependencyProperty IndicatorTypeProperty;
        public static readonly DependencyProperty IsGoodProperty;
        public static readonly DependencyProperty ShowValueProperty;
        public static readonly DependencyProperty ValueProperty;
        public static readonly DependencyProperty WarningForegroundProperty;
        public static readonly DependencyProperty NeutralForegroundProperty;
        /// <summary>
        /// Defaults are Value null, ShowValue true, IsGood false, IndicatorType None and every
        /// brush null. Recomputation runs only on a change, so ActualForeground stays null until
        /// one of the watched properties is set.
        /// </summary>
        static DeltaValuePresenter() {
            DependencyPropertyRegistrator<DeltaValuePresenter>
                .New()
                .OverrideDefaultStyleKey()
                .OverrideMetadata(ForegroundProperty, (DeltaValuePresenter d, Brush oldValue, Brush newValue) => d.OnForegroundChanged(oldValue, newValue))
                .Register(d => d.Value, out ValueProperty, default(object))
                .Register(d => d.ShowValue, out ShowValueProperty, true)
                .Register(d => d.IsGood, out IsGoodProperty, false, (DeltaValuePresenter d, bool oldValue, bool newValue) => d.UpdateActualForeground())
                .Register(d => d.IndicatorType, out IndicatorTypeProperty, IndicatorType.None, (DeltaValuePresenter d, IndicatorType oldValue, IndicatorType newValue) => d.OnIndicatorTypeChanged(oldValue, newValue))
                .RegisterReadOnly(d => d.ActualForeground, out ActualForegroundPropertyKey, out ActualForegroundProperty, default(Brush))
                .Register(d => d.GoodForeground, out GoodForegroundProperty, default(Brush), (DeltaValuePresenter d, Brush oldValue, Brush newValue) => d.OnForegroundChanged(oldValue, newValue))
                .Register(d => d.BadForeground, out BadForegroundProperty, default(Brush), (DeltaValuePresenter d, Brush oldValue, Brush newValue) => d.OnForegroundChanged(oldValue, newValue))
                .Register(d => d.WarningForeground, out WarningForegroundProperty, default(Brush), (DeltaValuePresenter d, Brush oldValue, Brush newValue) => d.OnForegroundChanged(oldValue, newValue))
                .Register(x => x.NeutralForeground, out NeutralForegroundProperty, default(Brush), (DeltaValuePresenter d, Brush oldValue, Brush newValue) => d.OnForegroundChanged(oldValue, newValue));
        }
        /// <summary>
        /// Example: with IndicatorType None, setting NeutralForeground makes ActualForeground that
        /// brush. If IndicatorType is then set to UpArrow while IsGood is false, it switches to
        /// BadForeground.
        /// </summary>
        public Brush ActualForeground {
            get { return (Brush)GetValue(ActualForegroundProperty); }
            private set { this.SetValue(ActualForegroundPropertyKey, value); }
        }
        public Brush BadForeground {
            get { return (Brush)GetValue(BadForegroundProperty); }
            set { SetValue(BadForegroundProperty, value); }
        }
        public Brush GoodForeground {
            get { return (Brush)GetValue(GoodForegroundProperty); }
            set { SetValue(GoodForegroundProperty, value); }
        }
        public IndicatorType IndicatorType {
            get { return (IndicatorType)GetValue(IndicatorTypeProperty); }
            set { SetValue(IndicatorTypeProperty, value); }
        }
        /// <summary>
        /// Consulted only for UpArrow and DownArrow; None and Warning ignore it.
        /// </summary>
        public bool IsGood {
            get { return (bool)GetValue(IsGoodProperty); }
            set { SetValue(IsGoodProperty, value); }
        }
        public bool ShowValue {
            get { return (bool)GetValue(ShowValueProperty); }
            set { SetValue(ShowValueProperty, value); }
        }
        /// <summary>
        /// Untyped value to display; no formatting happens in this class.
        /// </summary>
        public object Value {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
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
        /// Shared by Foreground and all four status brushes; it recomputes the whole choice rather
        /// than using the brush that changed.
        /// </summary>
        protected virtual void OnForegroundChanged(Brush oldValue, Brush newValue) {
            UpdateActualForeground();
        }
        /// <summary>
        /// Recomputes because switching the type can change which brush applies.
        /// </summary>
        protected virtual void OnIndicatorTypeChanged(IndicatorType oldValue, IndicatorType newValue) {
            UpdateActualForeground();
        }
        /// <summary>
        /// Arrow direction does not pick the colour, IsGood does: DownArrow with IsGood true gives
        /// GoodForeground. Warning always uses WarningForeground. An IndicatorType matching no case
        /// leaves ActualForeground unchanged.
        /// </summary>
        void UpdateActualForeground() {
            switch(IndicatorType) {
                case IndicatorType.None:
                    ActualForeground = NeutralForeground;
                    break;
                case IndicatorType.UpArrow:
                case IndicatorType.DownArrow:
                    ActualForeground = IsGood ? GoodForeground : BadForeground;
                    break;
                case IndicatorType.Warning:
                    ActualForeground = WarningForeground;
                    break;
            }
        }
    }
}
