/*
 * Partial parameters view model contract that picks a DataTemplate for one parameter view model.
 */
using System.Windows;

namespace DevExpress.DashboardWpf.Internal {
	public partial interface IParametersViewModel {
		DataTemplate SelectTemplate(ParametersTemplateSelector selector, object parameterViewModel);
	}
}
