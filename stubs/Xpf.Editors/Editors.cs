// Stand-in for DevExpress.Xpf.Core (DevExpress.Xpf.Core.v18.2.dll), the DXEditors namespaces DevExpress.Xpf.Editors(.Settings, .Helpers, .Internal, .Flyout.Native): only the members this library calls.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors")]
[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors.Settings")]

namespace DevExpress.Xpf.Editors {
	public abstract class SparklineStyleSettings : DependencyObject {
		public bool HighlightMinPoint { get; set; }
		public bool HighlightMaxPoint { get; set; }
		public bool HighlightStartPoint { get; set; }
		public bool HighlightEndPoint { get; set; }
	}
	public class LineSparklineStyleSettings : SparklineStyleSettings {
	}
	public class AreaSparklineStyleSettings : SparklineStyleSettings {
	}
	public class BarSparklineStyleSettings : SparklineStyleSettings {
	}
	public class WinLossSparklineStyleSettings : SparklineStyleSettings {
	}
	public abstract class DateEditStyleSettingsBase : DependencyObject {
	}
	public class DateEditPickerStyleSettings : DateEditStyleSettingsBase {
	}
	public class DateEditCalendarStyleSettings : DateEditStyleSettingsBase {
	}
	// A click asks where to go (RequestNavigation, whose handlers set NavigationUrl) and opens the URL that they set.
	public class HyperlinkEdit : Control {
		public event System.EventHandler<HyperlinkEditRequestNavigationEventArgs> RequestNavigation;
		protected override void OnMouseLeftButtonUp(System.Windows.Input.MouseButtonEventArgs e) {
			base.OnMouseLeftButtonUp(e);
			HyperlinkEditRequestNavigationEventArgs args = new HyperlinkEditRequestNavigationEventArgs(this);
			RequestNavigation?.Invoke(this, args);
			if(!string.IsNullOrEmpty(args.NavigationUrl))
				System.Diagnostics.Process.Start(args.NavigationUrl);
		}
	}
	public class HyperlinkEditRequestNavigationEventArgs : RoutedEventArgs {
		public HyperlinkEditRequestNavigationEventArgs(HyperlinkEdit source) : base(null, source) {
		}
		public string NavigationUrl { get; set; }
	}
}
namespace DevExpress.Xpf.Editors.Settings {
	public abstract class BaseEditSettings : DependencyObject {
	}
	public class SparklineEditSettings : BaseEditSettings {
		public static readonly DependencyProperty StyleSettingsProperty = DependencyProperty.Register("StyleSettings", typeof(SparklineStyleSettings), typeof(SparklineEditSettings));
		public SparklineStyleSettings StyleSettings {
			get { return (SparklineStyleSettings)GetValue(StyleSettingsProperty); }
			set { SetValue(StyleSettingsProperty, value); }
		}
	}
	/// <summary>
	/// Only Left and Right exist here, so Left (0) is what
	/// TextEditSettings.HorizontalContentAlignment holds until set; DevExpress's enum also has
	/// Default, Center and Stretch, and its settings start at Default.
	/// </summary>
	public enum EditSettingsHorizontalAlignment {
		Left,
		Right
	}
	public class TextEditSettings : BaseEditSettings {
		public TextWrapping TextWrapping { get; set; }
		public EditSettingsHorizontalAlignment HorizontalContentAlignment { get; set; }
	}
	public class ImageEditSettings : BaseEditSettings {
		/// <summary>
		/// A plain property that starts at Stretch.None here; in DevExpress it is a dependency
		/// property whose default is Uniform.
		/// </summary>
		public Stretch Stretch { get; set; }
	}
}
namespace DevExpress.Xpf.Editors.Helpers {
	public static class ThemeHelper {
		// No DevExpress theme is applied to elements here, so no element carries an editor theme name.
		public static string GetEditorThemeName(FrameworkElement element) {
			return null;
		}
	}
}
namespace DevExpress.Xpf.Editors.Internal {
	public static class WindowsFormsHelper {
		public static Color ConvertColor(System.Drawing.Color color) {
			return Color.FromArgb(color.A, color.R, color.G, color.B);
		}
	}
}
namespace DevExpress.Xpf.Editors.Flyout.Native {
	public static class TranslateHelper {
		public static Rect TranslateBounds(FrameworkElement root, FrameworkElement element) {
			return element.TransformToVisual(root).TransformBounds(new Rect(element.RenderSize));
		}
	}
}
