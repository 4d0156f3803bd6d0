using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using System.Windows;
namespace DevExpress.DashboardWpf.Internal {
	interface IDashboardService {
		IXPFService DataService { get; }
	}
}
