/*
 * Checks the interactivity and data-shaping steps behind the list box, tree view, chart, pie,
 * range filter and card items, using hand-built multidimensional data instead of a running view.
 * The filter tests build one axis of points under a root and wire a filter-element controller to a
 * counting client. They load the data, feed clicks in as the selection tuples of FilterElementData
 * items, then check the master filter values and the way GetSelection maps those values back to
 * items. The remaining tests check which chart data controller the factory picks for each view
 * model shape, how the series configurator cache matches its keys, and how the card arranger sizes
 * cells with and without a caption.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Viewer;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.DashboardWpf.Internal;
using Xunit;

namespace DevExpress.DashboardWpf.Tests {
	// Item view models (BaseDashboardItemViewModelXpf) cannot load under Mono: their vtable names WPF types
	// (CreateLayoutItem returns a DashboardLayoutItem, ItemWidth is a GridLength). These tests take the parts of each
	// kind's path that run without PresentationCore/Framework, in the order the view model calls them.
	public class ItemKindTests {
		/// <summary>
		/// Smallest client the controller needs. It serves the test's data, ignores selection
		/// pushes and counts RaiseInteractivityPerformed calls, so a test can see that a click
		/// reached the client.
		/// </summary>
		class Client : IInteractivityClient {
			public MultiDimensionalData Data;
			public int Performed;
			public IList<ClusterDto> ClustersContent { get { return null; } }
			public MultiDimensionalData MultiDimensionalData { get { return Data; } }
			public bool UseNeutralFilterMode { get { return false; } }
			public void SetSelection(List<AxisPointTuple> values) { }
			public void RaiseInteractivityPerformed(bool selectMasterFilterItem, bool selectAffectedItems, bool forceUpdate) { Performed++; }
		}
		/// <summary>
		/// Builds one "Default" axis with a single Country dimension. Each value becomes a child of
		/// the root and is passed as both value arguments, with its upper-case form as display
		/// text. For example, "de" gives Value "de" and Text "DE". With no values the axis holds
		/// only the root.
		/// </summary>
		static MultiDimensionalData CreateFilterData(params string[] values) {
			DimensionDescriptor dimension = new DimensionDescriptor("Country", "Country");
			AxisPoint root = new AxisPoint("Default", null, null, null, null, null);
			foreach(string value in values)
				new AxisPoint("Default", dimension, value, value, value.ToUpper(), root);
			return new MultiDimensionalData(new[] { new DataAxis("Default", new[] { dimension }, root) }, new MeasureDescriptor[0]);
		}
		/// <summary>
		/// The axis name and Country selection dimension match CreateFilterData, so the controller
		/// can turn clicked tuples into Country values. The data is loaded before returning, so
		/// callers can click or query straight away.
		/// </summary>
		static FilterElementInteractivityController CreateFilterController(MultiDimensionalData data, DashboardItemMasterFilterMode mode, Client client) {
			FilterElementDashboardItem item = new FilterElementDashboardItem { ComponentName = "listBox1", MasterFilterMode = mode };
			item.AxisNames.Add("Default");
			item.SelectionDimensionList.Add(new Dimension("Country", "Country"));
			FilterElementInteractivityController controller = new FilterElementInteractivityController(client, item);
			controller.OnDataLoaded(data);
			return controller;
		}
		// ListBoxDashboardItemViewModelXpf.CreateDataSource (one FilterElementData a point, the "All" one on the root),
		// OnSelectedItemsChanged (the items' GetSelection to ProcessMouseClick) and SetSelection (GetSelection back to items).
		[Fact]
		public void ListBoxClickSetsMasterFilterAndSelectsTheItem() {
			MultiDimensionalData data = CreateFilterData("de", "fr", "it");
			Client client = new Client { Data = data };
			FilterElementInteractivityController controller = CreateFilterController(data, DashboardItemMasterFilterMode.Single, client);
			// One item per country point, in axis order, so items[1] is "fr".
			List<FilterElementData> items = data.GetAxisRoot("Default").GetAxisPoints().Select(p => new FilterElementData(p)).ToList();
			Assert.Equal(new[] { "DE", "FR", "IT" }, items.Select(i => i.Text));
			Assert.Equal(new object[] { "de", "fr", "it" }, items.Select(i => i.Value));

			// The click passes the item's own selection tuples, which is the same route the list
			// box's selected items take.
			controller.ProcessMouseClick(items[1].GetSelection().ToList());

			Assert.Equal(new object[] { "fr" }, Assert.Single(controller.ItemState.MasterFilterValues));
			Assert.True(client.Performed > 0);
			// GetSelection maps the master filter back to items. With false it returns the single
			// matching item; with true it returns an enumerable of the matches.
			Assert.Same(items[1], controller.GetSelection(false, items.ToArray()));
			Assert.Equal(new object[] { items[1] }, (IEnumerable<object>)controller.GetSelection(true, items.ToArray()));
		}
		[Fact]
		public void ListBoxAllValueClearsMultipleMasterFilter() {
			MultiDimensionalData data = CreateFilterData("de", "fr");
			FilterElementInteractivityController controller = CreateFilterController(data, DashboardItemMasterFilterMode.Multiple, new Client { Data = data });
			// The root point plays the "All" entry. Putting it first shifts the countries by one,
			// so items[2] is "fr".
			FilterElementData all = new FilterElementData(data.GetAxis("Default").RootPoint);
			List<FilterElementData> items = new[] { all }.Concat(data.GetAxisRoot("Default").GetAxisPoints().Select(p => new FilterElementData(p))).ToList();
			DashboardItemState state = new DashboardItemState("listBox1");
			state.MasterFilterValues.Add(new object[] { "fr" });
			// Restores a saved "fr" filter and then reloads. The Multiple mode controller keeps
			// that value and resolves it back to the "fr" item.
			controller.ItemState = state;
			controller.OnDataLoaded(data);
			Assert.Same(items[2], Assert.Single((IEnumerable<object>)controller.GetSelection(true, items.ToArray())));
			Assert.Equal(new object[] { "fr" }, Assert.Single(controller.ItemState.MasterFilterValues));

			Assert.True(all.IsAllValue);
			// The All entry carries no tuples, so its click sends an empty selection. In Multiple
			// mode that empties the filter, and GetSelection then resolves the empty filter to the
			// All item itself.
			Assert.Empty(all.GetSelection());
			controller.ProcessMouseClick(all.GetSelection().ToList());

			Assert.Empty(controller.ItemState.MasterFilterValues);
			Assert.Same(all, controller.GetSelection(false, items.ToArray()));
		}
		// TreeViewDashboardItemViewModelXpf: the base CreateDataSource makes one FilterElementData a node of every level;
		// picking a city sets the master filter to its path and SetSelection finds that node again.
		[Fact]
		public void TreeViewPickSetsMasterFilterToTheNodePath() {
			// Two levels: Germany holds Berlin and Munich, and France, built inline as Paris's
			// parent, holds Paris.
			DimensionDescriptor country = new DimensionDescriptor("Country", "Country"), city = new DimensionDescriptor("City", "City");
			AxisPoint root = new AxisPoint("Default", null, null, null, null, null);
			AxisPoint de = new AxisPoint("Default", country, "de", "de", "Germany", root);
			new AxisPoint("Default", city, "berlin", "berlin", "Berlin", de);
			new AxisPoint("Default", city, "munich", "munich", "Munich", de);
			new AxisPoint("Default", city, "paris", "paris", "Paris", new AxisPoint("Default", country, "fr", "fr", "France", root));
			MultiDimensionalData data = new MultiDimensionalData(new[] { new DataAxis("Default", new[] { country, city }, root) }, new MeasureDescriptor[0]);
			TreeViewDashboardItem item = new TreeViewDashboardItem { ComponentName = "treeView1", MasterFilterMode = DashboardItemMasterFilterMode.Single };
			item.AxisNames.Add("Default");
			item.SelectionDimensionList.Add(new Dimension("Country", "Country"));
			item.SelectionDimensionList.Add(new Dimension("City", "City"));
			Client client = new Client { Data = data };
			FilterElementInteractivityController controller = new FilterElementInteractivityController(client, item);
			controller.OnDataLoaded(data);
			// GetAxisPoints on the root yields every level depth-first, each parent before its
			// children, as the asserted order shows. That makes items[2] Munich.
			FilterElementData[] items = root.GetAxisPoints().Select(p => new FilterElementData(p)).ToArray();
			Assert.Equal(new[] { "Germany", "Berlin", "Munich", "France", "Paris" }, items.Select(i => i.Text));

			controller.ProcessMouseClick(items[2].GetSelection().ToList());

			// Picking a leaf records its whole path of values, country first and then city, as one
			// filter entry.
			Assert.Equal(new object[] { "de", "munich" }, Assert.Single(controller.ItemState.MasterFilterValues));
			Assert.True(client.Performed > 0);
			Assert.Same(items[2], controller.GetSelection(false, items));
		}
		// ChartItemViewModelXpf.CreateDataController, PieItemViewModelXpf.GetDataSource and the range filter choose their
		// data controller through the factory, by the kind and shape of the engine view model.
		[Theory]
		[InlineData("chart", typeof(ChartViewerDataController))]
		[InlineData("scatter", typeof(ScatterChartViewerDataController))]
		[InlineData("range", typeof(RangeFilterViewerDataController))]
		[InlineData("pieValuesAsArguments", typeof(PieViewerOnlySeriesDataController))]
		[InlineData("pieNoSeries", typeof(PieViewerOnlyArgumentsDataController))]
		[InlineData("pieElementSelection", typeof(PieViewerElementSelectionEnabledDataController))]
		[InlineData("pieArgumentsAndSeries", typeof(PieViewerArgumentsAndSeriesDataController))]
		[InlineData("image", null)]
		public void ChartPieAndRangeDataControllerFollowsViewModel(string kind, Type expected) {
			// Builds the view model shape the factory dispatches on. For pies: values as arguments
			// together with a series member gives OnlySeries, element selection with a series
			// member gives ElementSelectionEnabled, a series member alone gives
			// ArgumentsAndSeries, and no series member gives OnlyArguments.
			DashboardItemViewModel viewModel;
			switch(kind) {
				case "chart": viewModel = new ChartDashboardItemViewModel(); break;
				case "scatter": viewModel = new ScatterChartDashboardItemViewModel(); break;
				case "range": viewModel = new RangeFilterDashboardItemViewModel(); break;
				case "pieValuesAsArguments": viewModel = new PieDashboardItemViewModel { ProvideValuesAsArguments = true, SummarySeriesMember = "s" }; break;
				case "pieNoSeries": viewModel = new PieDashboardItemViewModel(); break;
				case "pieElementSelection": viewModel = new PieDashboardItemViewModel { SummarySeriesMember = "s", ContentDescription = new ContentDescriptionViewModel { ElementSelectionEnabled = true } }; break;
				case "pieArgumentsAndSeries": viewModel = new PieDashboardItemViewModel { SummarySeriesMember = "s" }; break;
				default: viewModel = new ImageDashboardItemViewModel(); break;
			}
			MultiDimensionalData data = CreateFilterData("a", "b");
			// The factory returns null for the image kind. Every controller it does return keeps
			// the very view model and data instances it was given.
			ChartViewerDataControllerBase controller = ChartViewerDataControllerFactory.CreateInstance(viewModel, data, new ChartSeriesConfiguratorCache(), null, false);
			Assert.Equal(expected, controller == null ? null : controller.GetType());
			if(controller != null) {
				Assert.Same(viewModel, controller.ViewModel);
				Assert.Same(data, controller.Data);
			}
		}
		// ChartItemViewModelXpf.OnDataLoaded makes one series a series point and template, keyed by its XPFSeriesHolder in
		// the configurator cache that labels, crosshair and data point info read back.
		[Fact]
		public void ChartSeriesHolderKeysConfiguratorBySeriesPointAndTemplate() {
			// The years serve only as two distinct axis points to key on.
			MultiDimensionalData data = CreateFilterData("2019", "2020");
			AxisPoint[] points = data.GetAxisRoot("Default").GetAxisPoints().ToArray();
			ChartSeriesTemplateViewModel template = new ChartSeriesTemplateViewModel();
			ChartSeriesConfiguratorCache cache = new ChartSeriesConfiguratorCache();
			ChartSeriesConfigurator configurator = ChartSeriesConfigurator.CreateInstance(template, "Argument", false);
			// The series name is set on insert but left out of the first lookup, which still
			// matches, so the key works without it.
			cache.Add(new XPFSeriesHolder { Point = points[0], ViewModel = template, SeriesName = "2019" }, configurator);

			Assert.Same(configurator, cache.GetConfigurator(new XPFSeriesHolder { Point = points[0], ViewModel = template }));
			// Changing either the point or the template instance misses, so each configurator
			// belongs to one point and template pair.
			Assert.Null(cache.GetConfigurator(new XPFSeriesHolder { Point = points[1], ViewModel = template }));
			Assert.Null(cache.GetConfigurator(new XPFSeriesHolder { Point = points[0], ViewModel = new ChartSeriesTemplateViewModel() }));
		}
		// KpiItemViewModelXpf's IKpiItemViewModel.Update hands ShowCaption to the card arranger: cards keep their margins
		// only under a caption.
		[Fact]
		public void CardArrangerDropsMarginsWithoutCaption() {
			// Two cards in a 200 by 100 area, with the last argument switching the caption on and
			// then off.
			CardContentArrangerXpf arranger = new CardContentArrangerXpf();
			arranger.Update(new Size(200, 100), 2, ContentArrangementMode.Auto, 0, true);
			Rectangle withCaption = arranger.CalcCardBounds(1);
			arranger.Update(new Size(200, 100), 2, ContentArrangementMode.Auto, 0, false);
			Rectangle withoutCaption = arranger.CalcCardBounds(1);
			// Without a caption the second card fills the right half exactly. With a caption it is
			// narrower and shifted right, inset by margins.
			Assert.Equal(new Rectangle(100, 0, 100, 100), withoutCaption);
			Assert.True(withCaption.Width < withoutCaption.Width && withCaption.X > withoutCaption.X);
			// Hit testing maps (150, 50), in the right half, to card index 1.
			Assert.Equal(1, arranger.GetHitCellIndex(new Point(150, 50)));
		}
	}
}
