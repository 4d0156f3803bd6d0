/*
 * DashboardService keeps the IXPFService given at construction and exposes it read-only through
 * IDashboardService, which view models resolve to reach the data service.
 */
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using DevExpress.DashboardCommon.Printing;
using DevExpress.DashboardPrinting;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Export.Imaging;
using DevExpress.XtraPrinting.Export.Pdf;
using System.Windows;
using DevExpress.DashboardCommon.Native;

namespace DevExpress.DashboardWpf.Internal {
	public interface IDashboardService {
		IXPFService DataService { get; }
	}
	/// <summary>
	/// Derives from ViewServiceBase, so it can be registered like other MVVM view services.
	/// </summary>
	class DashboardService : ViewServiceBase, IDashboardService {
		public DashboardService(IXPFService dataService) {
			DataService = dataService;
		}
		public IXPFService DataService { get; private set; }
	}
}
