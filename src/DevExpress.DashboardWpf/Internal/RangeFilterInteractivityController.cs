/*
 * Holds the master filter state of a range filter item and keeps it in step with the range client.
 * OnDataLoaded records the data's start and end values and, if no selection exists yet, selects
 * the default period or the whole range. SetRange, ClearMasterFilter and Assign change the
 * selection through SetItemState, which writes only the bounds that differ. A selection covering
 * the whole loaded range counts as no filter: no master filter values are reported and the clear
 * button is disabled.
 */
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.Printing;
using DevExpress.DashboardCommon.Service;
using DevExpress.DashboardCommon.Viewer;
using DevExpress.DashboardCommon.ViewerData;
using System;
using System.Collections.Generic;

namespace DevExpress.DashboardWpf.Internal {
	public class RangeFilterInteractivityController : InteractivityControllerBase {
		readonly IRangeInteractivityClient interactivityClient;
		readonly RangeFilterDashboardItem range;
		DashboardItemState itemState;
		/// <summary>
		/// Bounds of the loaded data; null until OnDataLoaded runs.
		/// </summary>
		object startValue;
		object endValue;
		public override DashboardItemState ItemState {
			get { return itemState; }
			set {
				itemState = value;
				// Assigning an empty state also empties the client's selection.
				if(itemState.IsEmpty())
					interactivityClient.SetSelection(new Tuple<object, object>(null, null));
			}
		}
		public override bool IsInteractivityEnabled {
			get { return true; }
		}
		public override bool IsClearMasterFilterButtonVisible {
			get { return true; }
		}
		public override bool IsClearMasterFilterButtonEnabled {
			get {
				// Before data is loaded there is nothing to clear.
				if(startValue == null || endValue == null)
					return false;
				// Enabled only for a non-empty selection that differs from the full range in at
				// least one bound.
				return !itemState.RangeFilterState.IsEmpty && (!startValue.Equals(itemState.RangeFilterState.Selection.Minimum) || !endValue.Equals(itemState.RangeFilterState.Selection.Maximum));
			}
		}
		public RangeFilterInteractivityController(RangeFilterDashboardItem range, IRangeInteractivityClient interactivityClient)
			: base(range.MasterFilterMode) {
			this.interactivityClient = interactivityClient;
			this.range = range;
			itemState = new DashboardItemState(range.ComponentName);
		}
		public bool SetRange(object left, object right) {
			// Raises MasterFilterSet only when a bound actually changed; a change also drops any
			// period name.
			if(SetItemState(left, right, true)) {
				RaiseMasterFilterSet();
				return true;
			}
			return false;
		}
		public RangeFilterSelection GetCurrentRange() {
			// No selection means the whole loaded range.
			if(itemState.RangeFilterState.IsEmpty)
				return GetEntireRange();
			return new RangeFilterSelection(itemState.RangeFilterState.Selection.Minimum, itemState.RangeFilterState.Selection.Maximum);
		}
		public RangeFilterSelection GetEntireRange() {
			return new RangeFilterSelection(startValue, endValue);
		}
		public override void OnDataLoaded(MultiDimensionalData mDData) {
			base.OnDataLoaded(mDData);
			RangeClientScaleData scaleData = RangeFilterDataHelper.CreateScaleData(mDData);
			startValue = scaleData.StartValue;
			endValue = scaleData.EndValue;
			// Only an empty state is initialized, so an existing selection survives a reload.
			if(itemState.RangeFilterState != null && itemState.RangeFilterState.IsEmpty) {
				if(!string.IsNullOrEmpty(range.DefaultDateTimePeriodName)) {
					itemState.RangeFilterState.PeriodName = range.DefaultDateTimePeriodName;
					// The default period is resolved against the loaded bounds; if that gives no
					// selection, the whole range is selected.
					object[] rangePeriodSelection = DashboardExportModelConfigurator.GetRangePeriodSelection(range, range.DefaultDateTimePeriodName, new object[] { startValue, endValue });
					if(rangePeriodSelection != null)
						SetItemState(rangePeriodSelection[0], rangePeriodSelection[1], false);
					else
						SetItemState(startValue, endValue, false);
					// Returns early so the whole-range fallback below does not replace the period
					// selection.
					return;
				}
				SetItemState(startValue, endValue, false);
			}
		}
		public override IList<DimensionFilterValues> GetMasterFilterValues() {
			List<DimensionFilterValues> values = new List<DimensionFilterValues>();
			Dimension arg = range.Argument;
			// No argument, no loaded data or a full-range selection yields an empty list.
			if(arg == null || IsRangeFilterExpanded())
				return values;
			values.Add(new DimensionFilterValues {
				Name = arg.DisplayName,
				Truncated = false,
				Values = new List<FormattableValue>() {
					new FormattableValue {
						Type = MasterFilterValueType.Range,
						Format = interactivityClient.FormatModel,
						RangeLeft = itemState.RangeFilterState.Selection.Minimum,
						RangeRight = itemState.RangeFilterState.Selection.Maximum
					}
				}
			});
			return values;
		}
		bool IsRangeFilterExpanded() {
			if(startValue == null || endValue == null)
				return true;
			// For example, with data spanning 1 to 10, a selection of 1 to 10 counts as expanded
			// and 1 to 5 does not.
			return startValue.Equals(itemState.RangeFilterState.Selection.Minimum) && endValue.Equals(itemState.RangeFilterState.Selection.Maximum);
		}
		/// <summary>
		/// Returns true when either bound changed; object.Equals also compares null bounds. With
		/// resetPeriodName, a real change drops the period name, while an unchanged range keeps it.
		/// </summary>
		bool SetItemState(object left, object right, bool resetPeriodName) {
			bool changed = false;
			if(!object.Equals(itemState.RangeFilterState.Selection.Minimum, left)) {
				changed = true;
				itemState.RangeFilterState.Selection.Minimum = left;
			}
			if(!object.Equals(itemState.RangeFilterState.Selection.Maximum, right)) {
				changed = true;
				itemState.RangeFilterState.Selection.Maximum = right;
			}
			if(resetPeriodName & changed)
				itemState.RangeFilterState.PeriodName = null;
			return changed;
		}
		public override void Assign(InteractivityControllerBase controller) {
			base.Assign(controller);
			// The source must be a RangeFilterInteractivityController, or the cast throws.
			RangeFilterInteractivityController rangeController = (RangeFilterInteractivityController)controller;
			object left = controller.ItemState.RangeFilterState.Selection.Minimum;
			object right = controller.ItemState.RangeFilterState.Selection.Maximum;
			SetItemState(left, right, false);
			// Copies the source client's displayed selection as well as its state.
			interactivityClient.SetSelection(rangeController.interactivityClient.GetSelection());
		}
		public override void ClearMasterFilter() {
			// Resets to the whole loaded range and drops the period name before notifying the
			// client and listeners.
			SetItemState(startValue, endValue, true);
			interactivityClient.RaiseInteractivityPerformed(false, true, true);
			RaiseMasterFilterCleared();
		}
	}
}
