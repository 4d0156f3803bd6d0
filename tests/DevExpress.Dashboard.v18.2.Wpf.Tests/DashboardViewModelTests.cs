using System.Collections.Generic;
using System.Linq;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.DashboardWpf.Internal;
using DevExpress.Mvvm.POCO;
using Xunit;

namespace DevExpress.DashboardWpf.Tests {
	// DashboardViewModelXpf itself cannot be loaded under Mono (its DashboardControl, DashboardService and title view model are WPF types):
	// these tests follow the part of DashboardControl.UpdateDashboardViewModel / UpdateFullscreenDashboardViewModel that runs without WPF,
	// the XPFService and FullscreenModeDataService that the dashboard view model reads its items and layout from.
	public class DashboardViewModelTests {
		/// <summary>
		/// Builds one group holding the chart and a tab container whose page holds the pie.
		/// RebuildLayout lays them out in 800 by 600, but the tests compare only how the panes
		/// nest, not their sizes.
		/// </summary>
		static Dashboard CreateDashboard() {
			Dashboard dashboard = new Dashboard();
			DashboardItemGroup group = new DashboardItemGroup { ComponentName = "group" };
			dashboard.Groups.Add(group);
			dashboard.Items.Add(new ChartDashboardItem { ComponentName = "chart", ParentContainer = group, MasterFilterMode = DashboardItemMasterFilterMode.Single });
			TabContainerDashboardItem tabs = new TabContainerDashboardItem { ComponentName = "tabs" };
			dashboard.Items.Add(tabs);
			DashboardTabPage page = tabs.CreateTabPage("page");
			dashboard.Items.Add(new PieDashboardItem { ComponentName = "pie", ParentContainer = page });
			dashboard.RebuildLayout(800, 600);
			return dashboard;
		}
		/// <summary>
		/// Writes a pane's name followed by its children in brackets, e.g. "group[chart]". The root
		/// pane has no name, so a whole layout starts with "[".
		/// </summary>
		static string Describe(DashboardPane pane) {
			return pane.Name + (pane.Panes.Count > 0 ? "[" + string.Join(",", pane.Panes.Select(Describe)) + "]" : "");
		}

		[Fact]
		public void LayoutOfCodeBuiltDashboardCarriesGroupsAndTabPagesAndMaximizedItemPane() {
			XPFService service = new XPFService(null, null, CreateDashboard());
			// The tab container comes before the group here, although the group was added to the
			// dashboard first.
			Assert.Equal("[tabs[page[pie]],group[chart]]", Describe(service.GetLayout()));
			// Fullscreen mode gives only the named pane's subtree, and null for a name no pane
			// has.
			Assert.Equal("pie", Describe(new FullscreenModeDataService(service, "pie").GetLayout()));
			Assert.Equal("group[chart]", Describe(new FullscreenModeDataService(service, "group").GetLayout()));
			Assert.Null(new FullscreenModeDataService(service, "missing").GetLayout());
		}

		[Fact]
		public void ParameterValueEditedInTheDialogNotifiesOncePerChange() {
			// As ParametersViewModel.CreateParameterViewModel creates it (the parameters view model itself needs the WPF control).
			DashboardParameterViewModel model = new DashboardParameterViewModel { Name = "Year", DefaultValue = 2018 };
			// The POCO proxy from ViewModelSource is what raises PropertyChanged for Value.
			ParameterViewModel parameter = ViewModelSource.Create(() => new ParameterViewModel(null, model));
			List<string> changes = new List<string>();
			parameter.PropertyChanged += (s, e) => changes.Add(e.PropertyName + "=" + parameter.Value);
			// 2018 equals the default and the second 2019 repeats the first, so only one notice is
			// expected.
			parameter.Value = 2018;
			parameter.Value = 2019;
			parameter.Value = 2019;
			Assert.Equal(new[] { "Value=2019" }, changes);
		}
	}
}
