using System;
using System.Windows;
using DevExpress.DashboardCommon;
using DevExpress.DashboardWpf;

namespace DashboardExample {
	// A window that hosts a DashboardControl. With no argument it shows SalesDashboard, built in code below;
	// with a path (DashboardExample.exe MyDashboard.xml) it loads that dashboard file.
	static class Program {
		[STAThread]
		static void Main(string[] args) {
			DashboardControl dashboardControl = new DashboardControl();
			dashboardControl.DashboardSource = args.Length > 0 ? (object)args[0] : typeof(SalesDashboard);
			Window window = new Window { Title = "Dashboard example", Width = 1000, Height = 700, Content = dashboardControl };
			new Application().Run(window);
		}
	}
	public class SalesDashboard : Dashboard {
		public SalesDashboard() {
			Title.Text = "Sales overview";
			Items.Add(new ChartDashboardItem { ComponentName = "chartSales", Name = "Sales by year" });
			Items.Add(new PieDashboardItem { ComponentName = "pieCategories", Name = "Sales by category" });
			Items.Add(new RangeFilterDashboardItem { ComponentName = "rangeDates", Name = "Period" });
		}
	}
}
