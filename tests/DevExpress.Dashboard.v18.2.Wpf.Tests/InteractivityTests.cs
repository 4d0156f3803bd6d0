/*
 * Drives InteractivityController through master filtering, multi-select, drill-down and drill-up,
 * and restoring item state, over a two-level Country and City axis. TestInteractivityClient takes
 * the place of the item view model, keeping the last selection it receives. Data builds the axis
 * tree from the Cities table, Item builds a data item with one to three selection dimensions, and
 * Controller wires the controller's events into a string list before loading data. Tests then
 * compare the controller's current values, the client's selection, ItemState and the Titles
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Printing;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.DashboardWpf.Internal;
using Xunit;

namespace DevExpress.DashboardWpf.Tests {
	// BaseDashboardItemViewModelXpf cannot load under Mono (its GridLength fields need PresentationFramework),
	// so this client stands where the item view model stands: it receives the selection and the change notices.
	class TestInteractivityClient : IInteractivityClient {
		/// <summary>
		/// Read back by the controller side; the FillMasterFilterValues test sets it so display
		/// names can be looked up.
		/// </summary>
		public MultiDimensionalData MultiDimensionalData { get; set; }
		public IList<ClusterDto> ClustersContent { get { return null; } }
		public bool UseNeutralFilterMode { get; set; }
		/// <summary>
		/// Copied on set, so the controller's later changes to its own list do not show here.
		/// </summary>
		public List<AxisPointTuple> Selection { get; private set; }
		/// <summary>
		/// Counts RaiseInteractivityPerformed calls; the three flags are ignored.
		/// </summary>
		public int Changes { get; private set; }
		public void SetSelection(List<AxisPointTuple> values) {
			Selection = new List<AxisPointTuple>(values);
		}
		public void RaiseInteractivityPerformed(bool selectMasterFilterItem, bool selectAffectedItems, bool forceUpdate) {
			Changes++;
		}
	}
	public class InteractivityTests {
		/// <summary>
		/// Single axis name shared by the data, the item and every lookup.
		/// </summary>
		const string Axis = "Default";
		/// <summary>
		/// Each row holds a country code and name, then city code and name pairs; the "USA" row
		/// gives two cities, the "UK" row one.
		/// </summary>
		static readonly string[][] Cities = { new[] { "USA", "United States", "NY", "New York", "LA", "Los Angeles" }, new[] { "UK", "United Kingdom", "LON", "London" } };

		/// <summary>
		/// Only rows whose code is listed are built, so Data("USA") has no UK points; there are no
		/// measures.
		/// </summary>
		internal static MultiDimensionalData Data(params string[] countries) {
			DimensionDescriptor country = new DimensionDescriptor("dCountry", "Country");
			DimensionDescriptor city = new DimensionDescriptor("dCity", "City");
			AxisPoint root = new AxisPoint(Axis, null, null, null, null, null);
			foreach(string[] row in Cities.Where(r => countries.Contains(r[0]))) {
				AxisPoint parent = new AxisPoint(Axis, country, row[0], row[0], row[1], root);
				// The new AxisPoint is not stored; passing parent is what links each city into the
				// tree, which the (country, city) lookups below rely on.
				for(int i = 2; i < row.Length; i += 2)
					new AxisPoint(Axis, city, row[i], row[i], row[i + 1], parent);
			}
			return new MultiDimensionalData(new[] { new DataAxis(Axis, new[] { country, city }, root) }, new MeasureDescriptor[0]);
		}
		/// <summary>
		/// Path of unique values from the root, e.g. ("UK", "LON") for the London point.
		/// </summary>
		static AxisPointTuple Tuple(MultiDimensionalData data, params object[] path) {
			return new AxisPointTuple(data.GetAxisPointByUniqueValues(Axis, path));
		}
		/// <summary>
		/// The name "item1" matches the states built later; dimensions 2 adds City, which
		/// drill-down needs.
		/// </summary>
		static DataDashboardItem Item(DashboardItemMasterFilterMode mode, bool drillDown, int dimensions = 1) {
			DataDashboardItem item = new DataDashboardItem { ComponentName = "item1", MasterFilterMode = mode, IsDrillDownEnabled = drillDown };
			item.AxisNames.Add(Axis);
			item.SelectionDimensionList.Add(new Dimension("dCountry", "Country"));
			if(dimensions > 1)
				item.SelectionDimensionList.Add(new Dimension("dCity", "City"));
			return item;
		}
		// As BaseDashboardItemViewModelXpf.Update and OnLoadData do.
		static InteractivityController Controller(DataDashboardItem item, TestInteractivityClient client, List<string> events, MultiDimensionalData data) {
			// Order matters: neutral mode is copied before loading, handlers attach before
			// OnDataLoaded, and the client's data is set before the controller loads it.
			InteractivityController controller = new InteractivityController(item.GetAxisNames(), client, item);
			controller.UseNeutralFilterMode = client.UseNeutralFilterMode;
			// Drill events read as "down:" or "up:" followed by the comma-joined drill values.
			controller.DrillDownPerformed += (s, e) => events.Add((e.IsDrillUp ? "up:" : "down:") + string.Join(",", e.DrillDownValues));
			controller.MasterFilterSet += (s, e) => events.Add("set");
			controller.MasterFilterCleared += (s, e) => events.Add("cleared");
			client.MultiDimensionalData = data;
			controller.OnDataLoaded(data);
			return controller;
		}
		/// <summary>
		/// One string per dimension, "Name=value|value", from the current master filter values.
		/// </summary>
		static string[] Titles(InteractivityControllerBase controller) {
			return controller.GetMasterFilterValues().Select(v => new TitleMasterFilterValue(v)).Select(t => t.Name + "=" + string.Join("|", t.Values)).ToArray();
		}

		[Fact]
		public void SingleMasterFilterSetReplaceClear() {
			TestInteractivityClient client = new TestInteractivityClient();
			List<string> events = new List<string>();
			MultiDimensionalData data = Data("USA", "UK");
			InteractivityController controller = Controller(Item(DashboardItemMasterFilterMode.Single, false), client, events, data);
			// Single mode is expected to select the first country on load without raising "set".
			Assert.Equal(new[] { Tuple(data, "USA") }, controller.GetCurrentMasterFilterValues());
			Assert.Equal(new[] { "Country=United States" }, Titles(controller));
			controller.SetMasterFilter(new[] { Tuple(data, "UK") });
			Assert.Equal(new[] { "set" }, events);
			Assert.Equal(new[] { Tuple(data, "UK") }, client.Selection);
			Assert.Equal(new object[] { "UK" }, controller.ItemState.MasterFilterValues.Single());
			Assert.Equal(new[] { "Country=United Kingdom" }, Titles(controller));
			// Clicking the selected value again keeps it in single mode, yet raises a second
			// "set".
			controller.ProcessMouseClick(new[] { Tuple(data, "UK") });
			Assert.Equal(new object[] { "UK" }, controller.ItemState.MasterFilterValues.Single());
			controller.ClearMasterFilter();
			Assert.Equal(new[] { "set", "set", "cleared" }, events);
			Assert.Empty(controller.GetCurrentMasterFilterValues());
			Assert.Empty(client.Selection);
			Assert.True(controller.ItemState.IsEmpty());
			Assert.Empty(Titles(controller));
		}
		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void NeutralFilterModeKeepsValuesMissingFromNewData(bool neutral) {
			TestInteractivityClient client = new TestInteractivityClient { UseNeutralFilterMode = neutral };
			MultiDimensionalData data = Data("USA", "UK");
			InteractivityController controller = Controller(Item(DashboardItemMasterFilterMode.Single, false), client, new List<string>(), data);
			// Selecting UK, then reloading data that still has UK, keeps it. Data without UK keeps
			// it only in neutral mode, otherwise falling back to USA.
			controller.ProcessMouseClick(new[] { Tuple(data, "UK") });
			controller.OnDataLoaded(Data("USA", "UK"));
			Assert.Equal("UK", controller.GetCurrentMasterFilterValues().Single().GetAxisPoint(Axis).UniqueValue);
			controller.OnDataLoaded(Data("USA"));
			Assert.Equal(neutral ? "UK" : "USA", controller.GetCurrentMasterFilterValues().Single().GetAxisPoint(Axis).UniqueValue);
			List<AxisPointTuple> values = new List<AxisPointTuple> { Tuple(data, "USA"), Tuple(data, "UK") };
			// Expected result: true in neutral mode with both values kept, false otherwise with UK
			// removed, so the count is 2 or 1.
			Assert.Equal(neutral, InteractivityControllerBase.ValidateMasterFilterValues(new[] { Axis }, values, Data("USA"), neutral));
			Assert.Equal(neutral ? 2 : 1, values.Count);
		}
		[Fact]
		public void MultipleMasterFilterAddsAndTogglesOff() {
			TestInteractivityClient client = new TestInteractivityClient();
			List<string> events = new List<string>();
			MultiDimensionalData data = Data("USA", "UK");
			InteractivityController controller = Controller(Item(DashboardItemMasterFilterMode.Multiple, false), client, events, data);
			Assert.True(controller.IsMultiSelectButtonVisible);
			Assert.Empty(controller.GetCurrentMasterFilterValues());
			// Between the two MultiSelect calls the clicks accumulate (USA and UK) or toggle off
			// (USA again) without events. Closing the batch raises one "set" with UK alone.
			controller.MultiSelect();
			controller.ProcessMouseClick(new[] { Tuple(data, "USA") });
			controller.ProcessMouseClick(new[] { Tuple(data, "UK") });
			Assert.Equal(new[] { Tuple(data, "USA"), Tuple(data, "UK") }, client.Selection);
			Assert.Equal(new[] { "Country=United States|United Kingdom" }, Titles(controller));
			controller.ProcessMouseClick(new[] { Tuple(data, "USA") });
			Assert.Empty(events);
			controller.MultiSelect();
			Assert.Equal(new[] { "set" }, events);
			Assert.Equal(new[] { Tuple(data, "UK") }, controller.GetCurrentMasterFilterValues());
			Assert.Equal(new object[] { "UK" }, controller.ItemState.MasterFilterValues.Single());
			Assert.True(controller.IsClearMasterFilterButtonEnabled);
		}
		[Fact]
		public void DrillDownThenDrillUp() {
			TestInteractivityClient client = new TestInteractivityClient();
			List<string> events = new List<string>();
			MultiDimensionalData data = Data("USA", "UK");
			InteractivityController controller = Controller(Item(DashboardItemMasterFilterMode.Single, true, 2), client, events, data);
			Assert.True(controller.CanPerformDrillDown);
			Assert.Equal("dCountry", controller.GetActualDimensionId());
			// Double click drills into UK: the next dimension is City and no further drill is
			// possible with two dimensions. The master filter is empty after the drill.
			controller.ProcessMouseDoubleClick(Tuple(data, "UK"));
			Assert.Equal(new[] { "down:UK" }, events);
			Assert.Equal(new object[] { "UK" }, controller.ItemState.DrillDownValues);
			Assert.Equal(new object[] { "UK" }, controller.GetDrillDownState()[Axis]);
			Assert.Equal(" - United Kingdom", controller.GetDrillDownText());
			Assert.Equal("dCity", controller.GetActualDimensionId());
			Assert.False(controller.CanPerformDrillDown);
			Assert.True(controller.IsDrillUpButtonEnabled);
			Assert.Empty(controller.GetCurrentMasterFilterValues());
			controller.ProcessMouseClick(new[] { Tuple(data, "UK", "LON") });
			Assert.Equal(new[] { "Country=United Kingdom", "City=London" }, Titles(controller));
			// Drilling up clears the drill state, and in single mode the drilled value UK becomes
			// the selection.
			controller.DrillUp();
			Assert.Equal(new[] { "down:UK", "set", "up:" }, events);
			Assert.Empty(controller.ItemState.DrillDownValues);
			Assert.Empty(controller.GetDrillDownState());
			Assert.Null(controller.GetDrillDownText());
			Assert.Equal(new[] { Tuple(data, "UK") }, controller.GetCurrentMasterFilterValues());
			Assert.False(controller.IsDrillUpButtonEnabled);
		}
		[Fact]
		public void AssignCarriesItemStateOver() {
			MultiDimensionalData data = Data("USA", "UK");
			DataDashboardItem item = Item(DashboardItemMasterFilterMode.Single, true, 2);
			InteractivityController source = Controller(item, new TestInteractivityClient(), new List<string>(), data);
			source.DrillDown(Tuple(data, "UK"));
			source.SetMasterFilter(new[] { Tuple(data, "UK", "LON") });
			TestInteractivityClient client = new TestInteractivityClient();
			InteractivityController target = Controller(item, client, new List<string>(), data);
			Assert.False(target.ItemState.IsEquals(source.ItemState));
			// The target copies the source's state, but its later drill-up leaves the source's
			// drill and filter values unchanged, so the states are not shared.
			target.Assign(source);
			Assert.True(target.ItemState.IsEquals(source.ItemState));
			Assert.Equal(source.GetCurrentMasterFilterValues(), target.GetCurrentMasterFilterValues());
			Assert.Equal(new[] { "Country=United Kingdom", "City=London" }, Titles(target));
			target.DrillUp();
			Assert.Empty(target.ItemState.DrillDownValues);
			Assert.Equal(new object[] { "UK" }, source.ItemState.DrillDownValues);
			Assert.Equal(new object[] { "LON" }, source.ItemState.MasterFilterValues.Single());
		}
		[Theory]
		[InlineData(DashboardItemMasterFilterMode.Single, false, "UK")]
		[InlineData(DashboardItemMasterFilterMode.Single, true, "LON")]
		[InlineData(DashboardItemMasterFilterMode.Multiple, false, "USA", "UK")]
		public void ItemStateSetThenDataLoadedRestoresSelection(DashboardItemMasterFilterMode mode, bool drillDown, params string[] values) {
			TestInteractivityClient client = new TestInteractivityClient();
			List<string> events = new List<string>();
			MultiDimensionalData data = Data("USA", "UK");
			InteractivityController controller = Controller(Item(mode, drillDown, 2), client, events, data);
			// Each master filter row holds one value; with drill-down the expected path puts the
			// drill value first, e.g. ("UK", "LON").
			DashboardItemState given = new DashboardItemState("item1") { MasterFilterValues = values.Select(v => new object[] { v }).ToList() };
			if(drillDown)
				given.DrillDownValues.Add("UK");
			// As BaseDashboardItemViewModelXpf.SetItemState, then the reload.
			controller.ItemState = new DashboardItemState("item1");
			DashboardItemState state = new DashboardItemState("item1");
			state.Assign(given);
			controller.ItemState = state;
			controller.OnDataLoaded(Data("USA", "UK"));
			AxisPointTuple[] expected = values.Select(v => Tuple(data, given.DrillDownValues.Concat(new[] { v }).ToArray())).ToArray();
			Assert.Equal(expected, controller.GetCurrentMasterFilterValues());
			Assert.Equal(expected, client.Selection);
			Assert.True(controller.ItemState.IsEquals(given));
			Assert.Equal(drillDown ? new[] { "down:UK" } : new string[0], events);
		}
		[Fact]
		public void FillMasterFilterValuesNamesEachDimensionOnce() {
			TestInteractivityClient client = new TestInteractivityClient { MultiDimensionalData = Data("USA", "UK") };
			List<DimensionFilterValues> filterValues = new List<DimensionFilterValues>();
			// The "Mars" row has no axis point; it is expected to keep its raw values. "United
			// States" is listed once though two rows carry it.
			IList<object[]> rows = new List<object[]> { new object[] { "USA", "NY" }, new object[] { "USA", "LA" }, new object[] { "Mars", "Base" } };
			rows.FillMasterFilterValues(client, Item(DashboardItemMasterFilterMode.Multiple, false, 2).SelectionDimensionList, filterValues, true);
			Assert.Equal(new[] { "Country", "City" }, filterValues.Select(v => v.Name));
			Assert.Equal(new[] { "United States", "Mars" }, filterValues[0].Values.Select(v => v.Value));
			Assert.Equal(new[] { "New York", "Los Angeles", "Base" }, filterValues[1].Values.Select(v => v.Value));
			DashboardItemState state = new DashboardItemState("item1") { MasterFilterValues = new List<object[]> { new object[] { "LA" } } };
			// For the drill-down item the state's one-value row is expected to be named after City
			// alone.
			IList<DimensionFilterValues> drillDown = state.GetMasterFilterValues(Item(DashboardItemMasterFilterMode.Multiple, true, 2).SelectionDimensionList, client, true, 1, false);
			Assert.Equal("City", drillDown.Single().Name);
		}
		[Fact]
		public void TwoDrillDownLevelsFromStateAreDrilledUpOneByOne() {
			MultiDimensionalData data = Data("USA", "UK");
			DataDashboardItem item = Item(DashboardItemMasterFilterMode.None, true, 2);
			// A third dimension is added although the data has no district points, so two drill
			// levels are still possible.
			item.SelectionDimensionList.Add(new Dimension("dDistrict", "District"));
			List<string> events = new List<string>();
			InteractivityController controller = Controller(item, new TestInteractivityClient(), events, data);
			DashboardItemState state = new DashboardItemState("item1");
			state.DrillDownValues.AddRange(new object[] { "UK", "LON" });
			controller.ItemState = state;
			// Reloading after setting two drill values raises one "down:UK,LON"; DrillUp then
			// steps back a single level, to UK.
			controller.OnDataLoaded(data);
			controller.DrillUp();
			Assert.Equal(new[] { "down:UK,LON", "up:UK" }, events);
			Assert.Equal(new object[] { "UK" }, controller.GetDrillDownState()[Axis]);
			Assert.Equal(" - United Kingdom", controller.GetDrillDownText());
		}
		[Fact]
		public void ItemStatesDifferWhereAValueIsNullOrARowIsLonger() {
			DashboardItemState country = new DashboardItemState("item1") { MasterFilterValues = new List<object[]> { new object[] { "UK" } } };
			DashboardItemState city = new DashboardItemState("item1") { MasterFilterValues = new List<object[]> { new object[] { "UK", "LON" } } };
			DashboardItemState none = new DashboardItemState("item1") { MasterFilterValues = new List<object[]> { new object[] { null } } };
			// A longer row and a null value each make the states unequal.
			Assert.False(city.IsEquals(country));
			Assert.False(none.IsEquals(country));
		}
	}
}
