// Stand-in for DevExpress.Xpf.Core (DevExpress.Xpf.Core.v18.2.dll), namespace DevExpress.Xpf.Core.ConditionalFormatting: only the members this library calls.
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Xpf.Core.ConditionalFormatting {
	public class Format {
		public Brush Foreground { get; set; }
		public Brush Background { get; set; }
		public double FontSize { get; set; }
		public FontStyle? FontStyle { get; set; }
		public FontWeight? FontWeight { get; set; }
		public FontFamily FontFamily { get; set; }
		public TextDecorationCollection TextDecorations { get; set; }
		public ImageSource Icon { get; set; }
	}
	public class DataBarFormat {
		public DataBarFormat() {
			ZeroLineThickness = 1;
		}
		public Brush Fill { get; set; }
		public Thickness BorderThickness { get; set; }
		public Brush ZeroLineBrush { get; set; }
		public double ZeroLineThickness { get; set; }
	}
}
