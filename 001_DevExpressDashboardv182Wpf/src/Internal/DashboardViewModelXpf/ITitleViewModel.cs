using System.Windows;
using System.Windows.Controls;
namespace DevExpress.DashboardWpf.Internal {
	public interface ITitleViewModel {
		object DashboardViewModel { get; }
		object Image { get; }
		string Title { get; }
		object TitleContent { get; set; }
		DataTemplate TitleContentTemplate { get; set; }
		DataTemplateSelector TitleContentTemplateSelector { get; set; }
		HorizontalAlignment TitleAlignment { get; set; }
		Visibility Visibility { get; set; }
		void Update();
		object MasterFilterValues { get; set; }
		Visibility IsFilterStringVisible { get; }
		Visibility IsFilterIconVisible { get; }
	}
}
