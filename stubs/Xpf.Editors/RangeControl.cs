// Stand-in for DevExpress.Xpf.Editors (DevExpress.Xpf.Core.v18.2.dll): the range control, its selection only. It keeps its values and
// draws nothing; the real control lets the user drag the selection and writes it back.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors {
	public class RangeControl : Control {
		public static readonly DependencyProperty SelectionRangeStartProperty = DependencyProperty.Register("SelectionRangeStart", typeof(object), typeof(RangeControl),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
		public static readonly DependencyProperty SelectionRangeEndProperty = DependencyProperty.Register("SelectionRangeEnd", typeof(object), typeof(RangeControl),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
		public object SelectionRangeStart {
			get { return GetValue(SelectionRangeStartProperty); }
			set { SetValue(SelectionRangeStartProperty, value); }
		}
		public object SelectionRangeEnd {
			get { return GetValue(SelectionRangeEndProperty); }
			set { SetValue(SelectionRangeEndProperty, value); }
		}
	}
}
