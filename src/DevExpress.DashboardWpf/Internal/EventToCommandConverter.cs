/*
 * Wraps an event's sender and arguments into one EventToCommandEventArgs so a bound command
 * receives both. Cast returns the arguments as the requested EventArgs type, or null when they are
 * of a different type.
 */
using System;
using DevExpress.Mvvm.UI;

namespace DevExpress.DashboardWpf.Internal {
    public class EventToCommandConverter : EventArgsConverterBase<EventArgs> {
        protected override object Convert(object sender, EventArgs args) {
            return new EventToCommandEventArgs(sender, args);
        }
    }
    public class EventToCommandEventArgs {
        public object Sender { get; private set; }
        public EventArgs EventArgs { get; private set; }

        public EventToCommandEventArgs(object sender, EventArgs eventArgs) {
            Sender = sender;
            EventArgs = eventArgs;
        }

        public TArgs Cast<TArgs>() where TArgs : EventArgs {
            return EventArgs as TArgs;
        }
    }
}
