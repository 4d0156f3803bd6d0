/*
 * Pairs an event's sender with its original arguments in ItemEventArgsBase, and provides
 * converters that hand mouse and mouse-button events to commands in that form. ItemMouseEventArgs
 * is a named subclass for mouse arguments, while both converters here create the base
 * ItemEventArgsBase type.
 */
using System;
using System.Windows.Input;
using DevExpress.Mvvm.UI;

namespace DevExpress.DashboardWpf.Internal {
    /// <summary>
    /// Both properties are assigned only in the constructor.
    /// </summary>
    public class ItemEventArgsBase<TArgs> where TArgs : EventArgs {
        public ItemEventArgsBase(object sender, TArgs originalEvent) {
            OriginalEvent = originalEvent;
            Sender = sender;
        }
        public TArgs OriginalEvent { get; private set; }
        public object Sender { get; private set; }
    }
    public class ItemMouseEventArgs : ItemEventArgsBase<MouseEventArgs> {
        public ItemMouseEventArgs(object sender, MouseEventArgs originalEvent)
            : base(sender, originalEvent) {
        }
    }
    public class MouseButtonEventArgsConverter : EventArgsConverterBase<MouseButtonEventArgs> {
        protected override object Convert(object sender, MouseButtonEventArgs args) {
            return new ItemEventArgsBase<MouseButtonEventArgs>(sender, args);
        }
    }
    public class MouseEventArgsConverter : EventArgsConverterBase<MouseEventArgs> {
        protected override object Convert(object sender, MouseEventArgs args) {
            return new ItemEventArgsBase<MouseEventArgs>(sender, args);
        }
    }
}
