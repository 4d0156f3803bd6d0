using System.Linq;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.DashboardWpf.Internal;
using Xunit;

namespace DevExpress.DashboardWpf.Tests {
	public class MapInteractivityTests {
		// The map view's clicks as MapItemViewModelXpf passes them on: a shape click (OnMouseUp) gives the shape's tuple, releasing Shift
		// after selecting shapes (OnKeyUp) gives the selected ones together, which a single master filter takes the first of.
		[Fact]
		public void ShapeClickSetsTheMasterFilter() {
			MultiDimensionalData data = InteractivityTests.Data("USA", "UK");
			DataDashboardItem item = new DataDashboardItem { ComponentName = "map1", MasterFilterMode = DashboardItemMasterFilterMode.Single };
			item.AxisNames.Add("Default");
			item.SelectionDimensionList.Add(new Dimension("dCountry", "Country"));
			TestInteractivityClient client = new TestInteractivityClient { MultiDimensionalData = data };
			// The counter and client.Changes each go up once a click, so two clicks give 2 and 2.
			MapInteractivityController controller = new MapInteractivityController(item.GetAxisNames(), client, item);
			int filterSets = 0;
			controller.MasterFilterSet += (s, e) => filterSets++;
			controller.OnDataLoaded(data);
			AxisPointTuple usa = new AxisPointTuple(data.GetAxisPointByUniqueValues("Default", new object[] { "USA" }));
			AxisPointTuple uk = new AxisPointTuple(data.GetAxisPointByUniqueValues("Default", new object[] { "UK" }));
			// A single shape click becomes the client's selection and the only master filter
			// value.
			controller.ProcessMouseClick(new[] { uk });
			Assert.Equal(new[] { uk }, client.Selection);
			Assert.Equal("UK", controller.ItemState.MasterFilterValues.Single().Single());
			// Two tuples at once, as Shift release sends them. Single mode keeps only the first,
			// usa.
			controller.ProcessMouseClick(new[] { usa, uk });
			Assert.Equal(new[] { usa }, controller.GetCurrentMasterFilterValues());
			Assert.Equal(2, filterSets);
			Assert.Equal(2, client.Changes);
		}
	}
}
