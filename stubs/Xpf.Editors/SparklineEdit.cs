// Stand-in for DevExpress.Xpf.Core (DevExpress.Xpf.Core.v18.2.dll), DXEditors: the sparkline editor that a grid cell template holds.
// It keeps its values and style settings; drawing the sparkline is the real editor's work.
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors {
	public class SparklineEdit : Control {
		public static readonly DependencyProperty StyleSettingsProperty = DependencyProperty.Register("StyleSettings", typeof(SparklineStyleSettings), typeof(SparklineEdit));
		public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register("EditValue", typeof(object), typeof(SparklineEdit));
		public object EditValue {
			get { return GetValue(EditValueProperty); }
			set { SetValue(EditValueProperty, value); }
		}
		public SparklineStyleSettings StyleSettings {
			get { return (SparklineStyleSettings)GetValue(StyleSettingsProperty); }
			set { SetValue(StyleSettingsProperty, value); }
		}
	}
}
