using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm.UI;

namespace DevExpress.DashboardWpf.Internal {
	// The map item view model's ToolTipService: a tooltip for the map item under the mouse, which shows the map's DataContext
	// (MapItemViewModelXpf, whose ToolTipItems it has just filled) through ToolTipTemplate.
	public class MapControlToolTipService : ViewServiceBase, IMapControlToolTipService {
		public static readonly DependencyProperty ToolTipTemplateProperty = DependencyProperty.Register("ToolTipTemplate", typeof(DataTemplate), typeof(MapControlToolTipService));
		public DataTemplate ToolTipTemplate {
			get { return (DataTemplate)GetValue(ToolTipTemplateProperty); }
			set { SetValue(ToolTipTemplateProperty, value); }
		}
		/// <summary>
		/// A new ToolTip is built on every read, so it shows the DataContext as it is at that
		/// moment, through the current template.
		/// </summary>
		public object ToolTip { get { return new ToolTip { Content = AssociatedObject.DataContext, ContentTemplate = ToolTipTemplate }; } }
	}
}
