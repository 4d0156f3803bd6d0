// Stand-in for DevExpress.Xpf.Core (DevExpress.Xpf.Core.v18.2.dll), namespace DevExpress.Xpf.Bars: only the members this library calls.
using System.Windows;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/bars", "DevExpress.Xpf.Bars")]

namespace DevExpress.Xpf.Bars {
	public static class BarNameScope {
		public static readonly DependencyProperty IsScopeOwnerProperty = DependencyProperty.RegisterAttached("IsScopeOwner", typeof(bool), typeof(BarNameScope), new FrameworkPropertyMetadata(false));
	}
}
