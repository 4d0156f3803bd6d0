// Stand-in for DevExpress.Xpf.Printing (DevExpress.Xpf.Printing.v18.2.dll): the document preview that the print preview shows.
// Drawing the report's pages is the printing engine's job: this one keeps its document and shows nothing.
using System.Windows;
using System.Windows.Controls;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/printing", "DevExpress.Xpf.Printing")]

namespace DevExpress.Xpf.Printing {
	public class DocumentPreviewControl : Control {
		public static readonly DependencyProperty DocumentSourceProperty = DependencyProperty.Register("DocumentSource", typeof(object), typeof(DocumentPreviewControl));
		public object DocumentSource {
			get { return GetValue(DocumentSourceProperty); }
			set { SetValue(DocumentSourceProperty, value); }
		}
	}
}
