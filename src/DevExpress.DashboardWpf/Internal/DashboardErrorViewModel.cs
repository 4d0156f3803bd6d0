/*
 * Bindable error state: whether errors exist and the message to show.
 */
using DevExpress.Mvvm;

namespace DevExpress.DashboardWpf.Internal {
	public class DashboardErrorViewModel : ViewModelBase {
		#region Properties
		public virtual bool HasErrors { get; set; }
		public virtual string ErrorMessage { get; set; }
		#endregion
	}
}
