/*
 * Declares what a dashboard title view exposes for binding: text or custom content with its
 * templates, alignment, visibility, an image and the master-filter indicators, plus Update to
 * refresh them.
 */
using System.Windows;
using System.Windows.Controls;
namespace DevExpress.DashboardWpf.Internal {
	public interface ITitleViewModel {
		object DashboardViewModel { get; }
		object Image { get; }
		string Title { get; }
		object TitleContent { get; }
		DataTemplate TitleContentTemplate { get; }
		DataTemplateSelector TitleContentTemplateSelector { get; }
		HorizontalAlignment TitleAlignment { get; }
		Visibility Visibility { get; }
		void Update();
		object MasterFilterValues { get; }
		Visibility IsFilterStringVisible { get; }
		Visibility IsFilterIconVisible { get; }
	}
}
