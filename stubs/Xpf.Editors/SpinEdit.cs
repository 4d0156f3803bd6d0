// Stand-in for DevExpress.Xpf.Core (DevExpress.Xpf.Core.v18.2.dll), DXEditors' SpinEdit: a text box whose EditValue is a number.
// The text the user types is kept as a number of the type that EditValue has (a decimal where it has none); spin buttons are left out.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors {
	public class SpinEdit : TextBox {
		public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register("EditValue", typeof(object), typeof(SpinEdit),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((SpinEdit)d).OnEditValueChanged()));
		public static readonly DependencyProperty IsFloatValueProperty = DependencyProperty.Register("IsFloatValue", typeof(bool), typeof(SpinEdit), new PropertyMetadata(true));
		bool updating;
		public object EditValue {
			get { return GetValue(EditValueProperty); }
			set { SetValue(EditValueProperty, value); }
		}
		public bool IsFloatValue {
			get { return (bool)GetValue(IsFloatValueProperty); }
			set { SetValue(IsFloatValueProperty, value); }
		}
		void OnEditValueChanged() {
			if(!updating)
				Text = Convert.ToString(EditValue, CultureInfo.CurrentCulture);
		}
		protected override void OnTextChanged(TextChangedEventArgs e) {
			base.OnTextChanged(e);
			decimal value;
			if(!decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value) || (!IsFloatValue && value != decimal.Truncate(value)))
				return;
			updating = true;
			try {
				EditValue = Convert.ChangeType(value, EditValue != null ? EditValue.GetType() : typeof(decimal), CultureInfo.CurrentCulture);
			} finally {
				updating = false;
			}
		}
	}
}
