using System.Windows;

namespace DevExpress.DashboardWpf.Internal {
	public interface IParametersViewModel {
		DataTemplate SelectTemplate(ParametersTemplateSelector selector, object parameterViewModel);
	}
}
