// Stand-in for DevExpress.Xpf.Editors (DevExpress.Xpf.Core.v18.2.dll): the range control, its selection and its client. It shows its client
// (the view behind the selection) and draws no selection of its own; the real control lets the user drag the selection and takes it
// (SelectRange) only where its client accepts it.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors {
	// The view that a range control shows behind its selection: it places real values on the control's scale (the selection's ends)
	// and takes positions back to real values, and it says whether a selection may be taken, giving back the range it takes.
	public interface IRangeControlClient {
		double GetComparableValue(object realValue);
		object GetRealValue(double comparable);
		bool ValidateSelection(ref object selectionStart, ref object selectionEnd);
	}
	public class RangeControl : ContentControl {
		public static readonly DependencyProperty SelectionRangeStartProperty = DependencyProperty.Register("SelectionRangeStart", typeof(object), typeof(RangeControl),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
		public static readonly DependencyProperty SelectionRangeEndProperty = DependencyProperty.Register("SelectionRangeEnd", typeof(object), typeof(RangeControl),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
		public static readonly DependencyProperty ClientProperty = DependencyProperty.Register("Client", typeof(IRangeControlClient), typeof(RangeControl),
			new PropertyMetadata(null, (d, e) => ((RangeControl)d).Content = e.NewValue));
		public object SelectionRangeStart {
			get { return GetValue(SelectionRangeStartProperty); }
			set { SetValue(SelectionRangeStartProperty, value); }
		}
		public object SelectionRangeEnd {
			get { return GetValue(SelectionRangeEndProperty); }
			set { SetValue(SelectionRangeEndProperty, value); }
		}
		public IRangeControlClient Client {
			get { return (IRangeControlClient)GetValue(ClientProperty); }
			set { SetValue(ClientProperty, value); }
		}
		// A selection the user drags, from one position on the client's scale to another (the real control's thumbs; this one draws none):
		// taken only where the client accepts it, as the client gives it back.
		public bool SelectRange(double start, double end) {
			object selectionStart = Client.GetRealValue(start);
			object selectionEnd = Client.GetRealValue(end);
			if(!Client.ValidateSelection(ref selectionStart, ref selectionEnd))
				return false;
			SetCurrentValue(SelectionRangeStartProperty, selectionStart);
			SetCurrentValue(SelectionRangeEndProperty, selectionEnd);
			return true;
		}
	}
}
