/*
 * Checks the range filter's interactivity and formatting without a WPF view, using a client that
 * keeps the selection pushed to it and counts interactivity notifications. One test loads three
 * dates and sets a range, then repeats it. It restores an empty state under a default period,
 * copies the controller into a second one and clears the filter, checking the range, the set and
 * cleared events and the clear button along the way. The other test checks the text the formatter
 * gives numeric and date arguments.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Printing;
using DevExpress.DashboardCommon.Viewer;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.DashboardWpf.Internal;
using Xunit;

namespace DevExpress.DashboardWpf.Tests {
	// RangeItemViewModelXpf cannot load under Mono (its base needs PresentationFramework): this client stands in its place.
	class TestRangeClient : IRangeInteractivityClient {
		public ValueFormatViewModel FormatModel { get; set; }
		/// <summary>
		/// Holds whatever the controller last pushed through SetSelection and returns it through
		/// GetSelection, so the controller reads back the range it set.
		/// </summary>
		public Tuple<object, object> Selection { get; private set; }
		/// <summary>
		/// Incremented on each RaiseInteractivityPerformed.
		/// </summary>
		public int Changes { get; private set; }
		public Tuple<object, object> GetSelection() {
			return Selection;
		}
		public void SetSelection(Tuple<object, object> selection) {
			Selection = selection;
		}
		public void RaiseInteractivityPerformed(bool selectMasterFilterItem, bool selectAffectedItems, bool forceUpdate) {
			Changes++;
		}
	}
	public class RangeFilterTests {
		/// <summary>
		/// All dates fall in one month, so the day number alone orders them.
		/// </summary>
		static DateTime Day(int day) {
			return new DateTime(2020, 1, day);
		}
		/// <summary>
		/// One "Argument" axis with a Date dimension. Each argument fills both value slots of its
		/// point, and its text is Convert.ToString of it.
		/// </summary>
		static MultiDimensionalData Data(params object[] arguments) {
			DimensionDescriptor dimension = new DimensionDescriptor("dDate", "Date");
			AxisPoint root = new AxisPoint("Argument", null, null, null, null, null);
			foreach(object argument in arguments)
				new AxisPoint("Argument", dimension, argument, argument, Convert.ToString(argument), root);
			return new MultiDimensionalData(new[] { new DataAxis("Argument", new[] { dimension }, root) }, new MeasureDescriptor[0]);
		}

		[Fact]
		public void RangeSetThenPredefinedPeriodSelected() {
			RangeFilterDashboardItem range = new RangeFilterDashboardItem { ComponentName = "range1", Argument = new Dimension("dDate", "Date") };
			range.DateTimePeriods.Add(new DashboardDateTimePeriod { Name = "Week", LeftLimit = new DashboardDateTimePeriodLimit { Date = Day(3) }, RightLimit = new DashboardDateTimePeriodLimit { Date = Day(9) } });
			TestRangeClient client = new TestRangeClient();
			List<string> events = new List<string>();
			RangeFilterInteractivityController controller = new RangeFilterInteractivityController(range, client);
			controller.MasterFilterSet += (s, e) => events.Add("set");
			controller.MasterFilterCleared += (s, e) => events.Add("cleared");
			MultiDimensionalData data = Data(Day(1), Day(5), Day(10));
			controller.OnDataLoaded(data);
			// Before any selection the current range spans the data from its first to its last
			// argument, and no master filter exists.
			Assert.Equal(new object[] { Day(1), Day(10) }, new[] { controller.GetCurrentRange().Minimum, controller.GetCurrentRange().Maximum });
			Assert.Empty(controller.GetMasterFilterValues());
			// SetRange reports whether the range changed. The repeat with the same bounds returns
			// false and raises no second set event.
			Assert.True(controller.SetRange(Day(2), Day(5)));
			Assert.False(controller.SetRange(Day(2), Day(5)));
			Assert.Equal(new[] { "set" }, events);
			Assert.True(controller.IsClearMasterFilterButtonEnabled);
			// The filter is one value of Range type carrying both bounds, day 2 and day 5.
			FormattableValue value = controller.GetMasterFilterValues().Single().Values.Single();
			Assert.Equal(new object[] { MasterFilterValueType.Range, Day(2), Day(5) }, new[] { value.Type, value.RangeLeft, value.RangeRight });
			// SetDashboardState with an empty state for the item, then the reload: the default period is selected.
			range.DefaultDateTimePeriodName = "Week";
			// A fresh state resets the client's selection to a pair of nulls. The next load, with
			// DefaultDateTimePeriodName "Week", applies that period: the current range becomes day
			// 3 to day 9, while the entire range stays day 1 to day 10.
			controller.ItemState = new DashboardItemState("range1");
			Assert.Equal(System.Tuple.Create<object, object>(null, null), client.Selection);
			controller.OnDataLoaded(data);
			Assert.Equal("Week", controller.ItemState.RangeFilterState.PeriodName);
			Assert.Equal(new object[] { Day(3), Day(9) }, new[] { controller.GetCurrentRange().Minimum, controller.GetCurrentRange().Maximum });
			Assert.Equal(new object[] { Day(1), Day(10) }, new[] { controller.GetEntireRange().Minimum, controller.GetEntireRange().Maximum });
			TestRangeClient copyClient = new TestRangeClient();
			RangeFilterInteractivityController copy = new RangeFilterInteractivityController(range, copyClient);
			// The source client's selection is set before Assign. The copy ends up with the same
			// current range, and its own client receives the same selection.
			client.SetSelection(System.Tuple.Create<object, object>(Day(3), Day(9)));
			copy.Assign(controller);
			Assert.Equal(new object[] { Day(3), Day(9) }, new[] { copy.GetCurrentRange().Minimum, copy.GetCurrentRange().Maximum });
			Assert.Equal(client.Selection, copyClient.Selection);
			// Clearing raises the cleared event, drops the period name and returns the range's
			// maximum to the data's last day, which disables the clear button.
			controller.ClearMasterFilter();
			Assert.Equal(new[] { "set", "cleared" }, events);
			Assert.Null(controller.ItemState.RangeFilterState.PeriodName);
			Assert.Equal(Day(10), controller.GetCurrentRange().Maximum);
			Assert.False(controller.IsClearMasterFilterButtonEnabled);
		}
		[Fact]
		public void FormatterTextForNumericAndDateTimeArguments() {
			// A continuous argument with no label format still gets a numeric format. 1234.5
			// prints in the current culture's "N" pattern, for example 1,234.50 under an English
			// culture.
			RangeFilterArgumentViewModel numeric = new RangeFilterArgumentViewModel { Type = ChartArgumentType.Continuous };
			RangeFilterViewerDataController numericData = new RangeFilterViewerDataController(new RangeFilterDashboardItemViewModel { Argument = numeric }, Data(1000.0, 2500.5), null, null, false);
			RangeFilterFormatter numericFormatter = new RangeFilterFormatter(numeric, numericData);
			Assert.NotNull(numericFormatter.FormatModel.NumericFormat);
			Assert.Equal(1234.5.ToString("N", CultureInfo.CurrentCulture), numericFormatter.Format(1234.5));
			ValueFormatViewModel dateFormat = new ValueFormatViewModel(new DateTimeFormatViewModel());
			// A date-time argument's label format instance is used as is. A default
			// DateTimeFormatViewModel prints the culture's short date pattern.
			RangeFilterArgumentViewModel date = new RangeFilterArgumentViewModel { Type = ChartArgumentType.DateTime, AxisXLabelFormat = dateFormat };
			RangeFilterFormatter dateFormatter = new RangeFilterFormatter(date, new RangeFilterViewerDataController(new RangeFilterDashboardItemViewModel { Argument = date }, Data(Day(1)), null, null, false));
			Assert.Same(dateFormat, dateFormatter.FormatModel);
			Assert.Equal(Day(3).ToString("d", CultureInfo.CurrentCulture), dateFormatter.Format(Day(3)));
		}
	}
}
