/*
 * Abstract base for WPF dashboard view models. It resolves the registered IDashboardService from
 * the MVVM service container on every access to expose its data service. It also supplies
 * overridable export hooks whose defaults return null or do nothing; only the image property list
 * has a real default, taken from ImagePropertiesContainer.
 */
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using DevExpress.DashboardCommon.Printing;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using System.Collections.Generic;
using System.Windows;

namespace DevExpress.DashboardWpf.Internal {
	public abstract class BaseViewModelXpf : ViewModelBase {
		#region Properties
		public virtual IDispatcherService DispatcherService { get { return null; } }
		public IXPFService XpfDataService { get { return DashboardService.DataService; } }
		/// <summary>
		/// Looked up anew on each access rather than cached, so it reflects whichever service is
		/// registered at the time.
		/// </summary>
		IDashboardService DashboardService { get { return this.GetRequiredService<IDashboardService>(); } }
		public virtual string ExportTitle { get { return null; } }
		#endregion
		#region Methods
		public virtual IList<string> GetPdfProperties() {
			return null;
		}
		public virtual IList<string> GetImageProperties() {
			return ImagePropertiesContainer.ExportToImageDataOptions;
		}
		public virtual IList<string> GetExcelProperties() {
			return null;
		}
		/// <summary>
		/// Empty by default; view models that can export override it.
		/// </summary>
		internal virtual void PerformExport(string filePath, string title, DashboardExportFormat dashboardExportFormat, IDashboardExportOptions options) {
		}
		#endregion
	}
}
