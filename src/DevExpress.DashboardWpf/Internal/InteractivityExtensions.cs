/*
 * Extension helpers over dashboard and item states. GetMasterFilterValues turns an item's stored
 * master filter and drill-down values into per-dimension display lists through
 * FillMasterFilterValues. FillMasterFilterValues reads display text from the client's
 * MultiDimensionalData and formats the raw value when no axis point is found. The other helpers
 * test an item state for emptiness, compare item or whole dashboard states value by value, and
 * copy one item state into another.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.DashboardCommon.Printing;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.DashboardCommon.Service;

namespace DevExpress.DashboardWpf.Internal {
	public static class InteractivityExtensions {
		/// <summary>
		/// With drill-down and master filtering both on, each master filter row is prefixed with
		/// the drill-down path, so rows start at the root dimension. With no rows, the path alone
		/// forms one row. Example: drill-down ["USA"] and rows [["Boston"],["Denver"]] become
		/// [["USA","Boston"],["USA","Denver"]]. With drill-down but no master filtering, only the
		/// dimension at drillDownLevel is described, so that index must exist in
		/// interactivityDimensions.
		/// </summary>
		public static IList<DimensionFilterValues> GetMasterFilterValues(this DashboardItemState itemState,
				IList<Dimension> interactivityDimensions, IInteractivityClient interactivityClient,
				bool isDrillDownEnabled, int drillDownLevel, bool isMasterFilterEnabled) {
			List<DimensionFilterValues> filterValues = new List<DimensionFilterValues>();
			if (isDrillDownEnabled) {
				if (isMasterFilterEnabled) {
					List<object[]> curMasterFilterValues = (itemState.MasterFilterValues.Count <= 0) ?
						new List<object[]>() { itemState.DrillDownValues.ToArray() } :
						(from mf in (List<object[]>)itemState.MasterFilterValues
						 select ((List<object>)itemState.DrillDownValues).Concat(mf).ToArray()).ToList();
					FillMasterFilterValues(curMasterFilterValues, interactivityClient, interactivityDimensions, filterValues, true);
				} else {
					List<Dimension> dims = new List<Dimension>();
					dims.Add(interactivityDimensions[drillDownLevel]);
					FillMasterFilterValues(itemState.MasterFilterValues, interactivityClient, dims, filterValues, false);
				}
			} else
				FillMasterFilterValues(itemState.MasterFilterValues, interactivityClient, interactivityDimensions, filterValues, false);
			return filterValues;
		}
		/// <summary>
		/// Empty input adds nothing. For each dimension column it collects distinct values in row
		/// order, compared with Equals. It then finds the axis that holds the dimension and uses
		/// the matching axis point's display text, falling back to formatting the raw value with
		/// the dimension's format. First throws if no axis contains the dimension.
		/// </summary>
		public static void FillMasterFilterValues(this IList<object[]> values, IInteractivityClient interactivityClient,
				IList<Dimension> interactivityDimensions, List<DimensionFilterValues> filterValues, bool useRootPath) {
			if (values.Count > 0) {
				MultiDimensionalData mdData = interactivityClient.MultiDimensionalData;
				// The column count is capped by both the dimensions and the first row. Example:
				// three dimensions and rows of length two give two entries, and every later row
				// must be at least that long.
				int dimCount = Math.Min(interactivityDimensions.Count, values[0].Length);
				for (int i = 0; i < dimCount; i++) {
					DimensionDescriptor dimDescriptor = mdData.GetDimensionDescriptorByID(interactivityDimensions[i].UniqueId);
					DimensionFilterValues curDimFilterValues = new DimensionFilterValues() {
						Name = dimDescriptor.Name,
						Truncated = false,
						Values = new List<FormattableValue>()
					};
					List<object> curValues = new List<object>();
					for (int j = 0; j < values.Count; j++) {
						object value = values[j][i];
						if (!curValues.Contains(value)) {
							curValues.Add(value);
							string axisName = mdData.Axes.Values.First(axis => axis.Dimensions.Contains(dimDescriptor)).Name;
							// For row ["USA","Boston"] and i = 1, root-path mode looks up
							// ["USA","Boston"], and plain mode looks up just ["Boston"]; a nested
							// dimension's point is identified only together with its parent
							// values.
							object[] uniqueValues = useRootPath ? values[j].Take(i + 1).ToArray() : new object[] { value };
							AxisPoint displayAxisPoint = mdData.GetAxisPointByUniqueValues(axisName, uniqueValues);
							ValueFormatViewModel valueFormat = dimDescriptor.InternalDescriptor.Format;
							curDimFilterValues.Values.Add(new FormattableValue() {
								Format = valueFormat,
								Type = default(MasterFilterValueType),
								Value = (displayAxisPoint != null) ? displayAxisPoint.DisplayText : FormatterBase.CreateFormatter(valueFormat).Format(value)
							});
						}
					}
					filterValues.Add(curDimFilterValues);
				}
			}
		}
		/// <summary>
		/// A null state returns false, so it is not treated as empty. Any range selection, a
		/// non-zero layer index, master filter rows, drill-down values or a tab page name makes the
		/// state non-empty, while null value lists count as empty.
		/// </summary>
		public static bool IsEmpty(this DashboardItemState state) {
			if (state == null)
				return false;
			if (!state.RangeFilterState.IsEmpty)
				return false;
			if (state.SelectedLayerIndex != 0)
				return false;
			if ((List<object[]>)state.MasterFilterValues != null && ((List<object[]>)state.MasterFilterValues).Count > 0)
				return false;
			if ((List<object>)state.DrillDownValues != null && ((List<object>)state.DrillDownValues).Count > 0)
				return false;
			if (!string.IsNullOrEmpty(state.TabPageName))
				return false;
			return true;
		}
		/// <summary>
		/// Master filter rows and drill-down values are compared position by position with
		/// object.Equals, so the same rows in a different order make the states unequal.
		/// </summary>
		public static bool IsEquals(this DashboardItemState state, DashboardItemState itemState) {
			if (itemState == null)
				return false;
			if (state.TabPageName != itemState.TabPageName)
				return false;
			if (!IsRangeEquals(state.RangeFilterState, itemState.RangeFilterState))
				return false;
			if (state.SelectedLayerIndex != itemState.SelectedLayerIndex)
				return false;
			if (((List<object[]>)state.MasterFilterValues).Count != ((List<object[]>)itemState.MasterFilterValues).Count)
				return false;
			for (int i = 0; i < ((List<object[]>)state.MasterFilterValues).Count; i++) {
				if (((List<object[]>)state.MasterFilterValues)[i].Length != ((List<object[]>)itemState.MasterFilterValues)[i].Length)
					return false;
				for (int j = 0; j < ((List<object[]>)state.MasterFilterValues)[i].Length; j++)
					if (!object.Equals(((List<object[]>)state.MasterFilterValues)[i][j], ((List<object[]>)itemState.MasterFilterValues)[i][j]))
						return false;
			}
			if (((List<object>)state.DrillDownValues).Count != ((List<object>)itemState.DrillDownValues).Count)
				return false;
			for (int i = 0; i < ((List<object>)state.DrillDownValues).Count; i++)
				if (!object.Equals(((List<object>)state.DrillDownValues)[i], ((List<object>)itemState.DrillDownValues)[i]))
					return false;
			return true;
		}
		/// <summary>
		/// object.Equals compares the boxed bounds by value, so equal numbers or dates held in
		/// different boxes still match.
		/// </summary>
		static bool IsRangeEquals(RangeFilterState state1, RangeFilterState state2) {
			if (state1.PeriodName != state2.PeriodName)
				return false;
			if (!object.Equals(state1.Selection.Minimum, state2.Selection.Minimum))
				return false;
			if (!object.Equals(state1.Selection.Maximum, state2.Selection.Maximum))
				return false;
			return true;
		}
		/// <summary>
		/// The two lists are new, so adding or removing entries on one state does not change the
		/// other, although the object[] rows are shared; TabPageName is not copied.
		/// </summary>
		public static void Assign(this DashboardItemState state, DashboardItemState itemState) {
			state.SelectedLayerIndex = itemState.SelectedLayerIndex;
			state.MasterFilterValues = new List<object[]>(((List<object[]>)itemState.MasterFilterValues));
			state.DrillDownValues = new List<object>(((List<object>)itemState.DrillDownValues));
			state.RangeFilterState = new RangeFilterState() {
				PeriodName = itemState.RangeFilterState.PeriodName,
				Selection = new RangeFilterSelection(itemState.RangeFilterState.Selection.Minimum, itemState.RangeFilterState.Selection.Maximum)
			};
		}
		/// <summary>
		/// Parameters are matched by position on name, type and value, while items are matched by
		/// ItemName. A name missing from newState yields null, which makes the item comparison
		/// return false. Null Parameters or Items on either side make the states unequal.
		/// </summary>
		public static bool IsEquals(this DashboardState state, DashboardState newState) {
			if (newState == null)
				return false;
			if (state.Parameters == null || newState.Parameters == null || state.Parameters.Count != newState.Parameters.Count)
				return false;
			for (int i = 0; i < state.Parameters.Count; i++) {
				if (state.Parameters[i].Name != newState.Parameters[i].Name)
					return false;
				if (state.Parameters[i].Type != newState.Parameters[i].Type)
					return false;
				if (!object.Equals(state.Parameters[i].Value, newState.Parameters[i].Value))
					return false;
			}
			if (state.Items == null || newState.Items == null || state.Items.Count != newState.Items.Count)
				return false;
			for (int i = 0; i < state.Items.Count; i++)
				if (!state.Items[i].IsEquals(newState.Items.FirstOrDefault(ns => ns.ItemName == state.Items[i].ItemName)))
					return false;
			return true;
		}
	}
}
