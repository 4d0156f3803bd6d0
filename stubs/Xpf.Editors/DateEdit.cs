// Stand-in for DevExpress.Xpf.Editors (DevExpress.Xpf.Core.v18.2.dll): the date editor, the members that the range filter's custom
// period dialog sets. It keeps its values and draws nothing.
using System;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors {
	public class DateEdit : Control {
		public static readonly DependencyProperty DateTimeProperty = DependencyProperty.Register("DateTime", typeof(DateTime), typeof(DateEdit),
			new FrameworkPropertyMetadata(default(DateTime), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
		public static readonly DependencyProperty MaskProperty = DependencyProperty.Register("Mask", typeof(string), typeof(DateEdit));
		public static readonly DependencyProperty MaskUseAsDisplayFormatProperty = DependencyProperty.Register("MaskUseAsDisplayFormat", typeof(bool), typeof(DateEdit));
		public static readonly DependencyProperty StyleSettingsProperty = DependencyProperty.Register("StyleSettings", typeof(DateEditStyleSettingsBase), typeof(DateEdit));
		public DateTime DateTime {
			get { return (DateTime)GetValue(DateTimeProperty); }
			set { SetValue(DateTimeProperty, value); }
		}
		public string Mask {
			get { return (string)GetValue(MaskProperty); }
			set { SetValue(MaskProperty, value); }
		}
		public bool MaskUseAsDisplayFormat {
			get { return (bool)GetValue(MaskUseAsDisplayFormatProperty); }
			set { SetValue(MaskUseAsDisplayFormatProperty, value); }
		}
		public DateEditStyleSettingsBase StyleSettings {
			get { return (DateEditStyleSettingsBase)GetValue(StyleSettingsProperty); }
			set { SetValue(StyleSettingsProperty, value); }
		}
	}
}
