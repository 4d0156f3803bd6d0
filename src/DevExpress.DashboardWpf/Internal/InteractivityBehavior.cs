/*
 * Tracks what the user has chosen in a dashboard item: its master-filter selection and its
 * drill-down path. It mirrors both into a serializable DashboardItemState and pushes changes to an
 * IInteractivityClient. The abstract base holds the shared lists, the state sync and the drill
 * logic. Five subclasses turn mouse clicks, toolbar flags and dimension lookups into
 * single-select, multi-select or drill-down behavior. Stored state is rebuilt into axis-point
 * tuples in OnDataLoaded, and each later change updates the state lists and then tells the client
 * to select or refresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using DevExpress.DashboardCommon.Printing;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.Xpf.Utils;
using DevExpress.DashboardCommon.Native;

namespace DevExpress.DashboardWpf.Internal {
	public abstract class InteractivityBehavior {
		#region static
		/// <summary>
		/// Linear search by Equals, so two distinct tuple objects count as the same selection when
		/// they compare equal; returns -1 when absent.
		/// </summary>
		static int IndexOf(IList<AxisPointTuple> tupleList, AxisPointTuple tuple) {
			for(int i = 0; i < tupleList.Count; i ++) {
				if(tupleList[i].Equals(tuple))
					return i;
			}
			return -1;
		}
		#endregion

		/// <summary>
		/// Live selection as tuples of the loaded data; UpdateMasterFilterState keeps
		/// itemState.MasterFilterValues in step as raw unique-value rows.
		/// </summary>
		readonly List<AxisPointTuple> masterFilterValues = new List<AxisPointTuple>();
		/// <summary>
		/// One tuple per drilled level, in drill order; its count normally matches drillDownLevel
		/// and itemState.DrillDownValues.
		/// </summary>
		readonly List<AxisPointTuple> drillDownValues = new List<AxisPointTuple>();
		readonly IList<string> elementNames;
		readonly IInteractivityClient interactivityClient;
		readonly IList<Dimension> interactivityDimensions;
		readonly string[] interactivityAxis;
		/// <summary>
		/// Serializable mirror of the selection and drill path, kept in step with the tuple lists
		/// above.
		/// </summary>
		DashboardItemState itemState;
		/// <summary>
		/// When true, clicks only toggle tuples in the selection; nothing is applied until
		/// MultiSelect turns the mode off again.
		/// </summary>
		bool allowMultiSelect;
		/// <summary>
		/// Number of levels drilled; also the index of the dimension currently shown.
		/// </summary>
		int drillDownLevel;
		int selectedElementIndex;

		public virtual bool IsMultiSelectButtonVisible { get { return false; } }
		public virtual bool IsClearMasterFilterButtonVisible { get { return false; } }
		public virtual bool IsDrillUpButtonVisible { get { return false; } }
		public bool IsSelectElementButtonVisible { get; private set; }
		public virtual bool IsMultiSelectButtonEnabled { get { return false; } }
		public virtual bool IsClearMasterFilterButtonEnabled { get { return masterFilterValues.Count > 0; } }
		public virtual bool IsDrillUpButtonEnabled { get { return drillDownValues.Count > 0; } }
		public virtual bool IsInteractivityEnabled { get { return true; } }
		public List<AxisPointTuple> MasterFilterValues { get { return masterFilterValues; } }
		public virtual bool IsSetMasterFilterEnabled { get { return false; } }
		public DashboardItemState ItemState {
			get { return itemState; }
			// An empty state resets the whole selection and drill path and clears the client's
			// highlight; otherwise only the layer index is taken over and tuples are rebuilt later
			// in OnDataLoaded.
			set {
				itemState = value;
				if(itemState.IsEmpty()) {
					selectedElementIndex = 0;
					drillDownLevel = 0;
					drillDownValues.Clear();
					masterFilterValues.Clear();
					SetClientSelection();
				}
				else
					selectedElementIndex = itemState.SelectedLayerIndex;

			}
		}
		protected virtual bool IsDrillDownEnabled { get { return false; } }
		protected virtual bool IsDrillDownMasterFilterAffectsItems { get { return false; } }
		/// <summary>
		/// Index is the drill level: with dimensions [Country, City] and one level drilled, this is
		/// City.
		/// </summary>
		protected Dimension CurrentDrillDownDimension { get { return interactivityDimensions[drillDownLevel]; } }
		protected string LastInteractivityDimensionId {
			get {
				// Null when the item has no interactivity dimensions.
				return interactivityDimensions.Count > 0 ? interactivityDimensions.Last().UniqueId : null;
			}
		}
		protected int DrillDownLevel {
			get { return drillDownLevel; }
		}

		public event EventHandler<DrillDownPerformedEventArgs> DrillDownPerformed;
		public event EventHandler MasterFilterSet;
		/// <summary>
		/// When no element container is given, element names stay unset, the selected index stays 0
		/// and the select-element button stays hidden.
		/// </summary>
		protected InteractivityBehavior(IInteractivityClient interactivityClient, string itemName, IList<Dimension> interactivityDimensions, string[] targetAxis, IElementContainer elementContainer) {
			this.interactivityClient = interactivityClient;
			this.itemState = new DashboardItemState(itemName);
			this.interactivityDimensions = interactivityDimensions;
			this.interactivityAxis = targetAxis;
			if(elementContainer != null) {
				elementNames = elementContainer.ElementNames;
				selectedElementIndex = elementContainer.SelectedElementIndex;
				IsSelectElementButtonVisible = elementContainer.ElementSelectionEnabled;
			}
		}
		/// <summary>
		/// Rebuilds tuples from the stored state against freshly loaded data. Both lists are
		/// restored only while still empty, so reloading data does not add duplicates.
		/// </summary>
		public virtual void OnDataLoaded(MultiDimensionalData mDData) {
			if(!itemState.IsEmpty()) {
				List<object> drillDownState = itemState.DrillDownValues as List<object>;
				if(drillDownState != null && drillDownState.Count > 0 && CanDrillDown() && drillDownValues.Count == 0) {
					// The level comes from the stored count even if some lookups below find no
					// axis point.
					drillDownLevel = drillDownState.Count;
					// Each level looks up the path prefix: stored values [A, B] give lookups with
					// [A] and then [A, B].
					for(int level = 1; level <= drillDownState.Count; level++) {
						List<AxisPoint> axisPoints = new List<AxisPoint>();
						foreach(string axis in interactivityAxis) {
							AxisPoint axisPoint = mDData.GetAxisPointByUniqueValues(axis, drillDownState.Take(level).ToArray());
							if(axisPoint != null)
								axisPoints.Add(axisPoint);
						}
						if(axisPoints.Count > 0)
							drillDownValues.Add(mDData.CreateTuple(axisPoints));												
					}
					// Reported as a drill down (isDrillUp false) so listeners can follow the
					// restored path.
					if(DrillDownPerformed != null)	
						DrillDownPerformed(this, new DrillDownPerformedEventArgs(drillDownState, false));
				}
				List<object[]> masterFilterState = itemState.MasterFilterValues;
				if(masterFilterState != null && masterFilterState.Count > 0 && masterFilterValues.Count == 0) {
					for(int i = 0; i < masterFilterState.Count; i++) {
						List<AxisPoint> axisPoints = new List<AxisPoint>();
						foreach(string axis in interactivityAxis) {
							// Stored rows hold values below the drill path only, so the drill
							// values are put in front: drill [A] and row [X] give the lookup [A,
							// X].
							var uniqueValueRow = masterFilterState[i];
							if(drillDownState != null && drillDownState.Count > 0)
								uniqueValueRow = drillDownState.Concat(uniqueValueRow).ToArray();
							AxisPoint axisPoint = mDData.GetAxisPointByUniqueValues(axis, uniqueValueRow);
							if(axisPoint != null)
								axisPoints.Add(axisPoint);
						}
						if(axisPoints.Count > 0)
							masterFilterValues.Add(mDData.CreateTuple(axisPoints));
					}
				}
			}
			// Pushes the highlight only when something was restored or already selected.
			if(masterFilterValues.Count > 0)
				SetClientSelection();
		}
		public void ClearMasterFilter() {
			ClearMasterFilterValues();
			SetClientSelection();
		}
		/// <summary>
		/// Does nothing at the top level. The drill-down subclasses read the last drill tuple in
		/// ClearDrillDownFilterValues, so it runs before RemoveAt.
		/// </summary>
		public void DrillUp() {
			if(drillDownLevel > 0) {
				ClearDrillDownFilterValues(drillDownValues);
				int lastIndex = drillDownLevel - 1;
				// Tuple list and stored values are trimmed together to keep their counts equal:
				// with [A, B] drilled, both lose B and the level becomes 1.
				drillDownValues.RemoveAt(lastIndex);
				((List<object>)itemState.DrillDownValues).RemoveAt(lastIndex);
				drillDownLevel = lastIndex;
				// All three flags are true: a drill up always forces both this item and the
				// affected items to refresh.
				RaiseInteractivityPerformed(true, true, true);
				if(DrillDownPerformed != null)
					DrillDownPerformed(this, new DrillDownPerformedEventArgs((List<object>)itemState.DrillDownValues, true));
			}
		}
		public virtual void SetMasterFilter(IList<AxisPointTuple> axisPointTuples) {
		}
		/// <summary>
		/// Toggles accumulate-only mode; leaving it applies everything toggled meanwhile in a
		/// single update.
		/// </summary>
		public void MultiSelect() {
			allowMultiSelect = !allowMultiSelect;
			if(!allowMultiSelect)
				PerformMasterFilter(true);
		}
		public void SelectElement(string elementName) {
			// IList.IndexOf gives -1 for a name not in the list.
			itemState.SelectedLayerIndex = elementNames.IndexOf(elementName);
			// Marks this item as changed and forces an update without selecting the affected
			// items.
			SetChangeReason(true, false, true);
		}
		public IList<DimensionFilterValues> GetMasterFilterValues() {
			return itemState.GetMasterFilterValues(interactivityDimensions, interactivityClient, IsDrillDownEnabled, drillDownLevel, IsSetMasterFilterEnabled);
		}
		/// <summary>
		/// Copies another behavior's state; the tuple lists receive the same tuple references, and
		/// allowMultiSelect is not copied.
		/// </summary>
		public void Assign(InteractivityBehavior interactivityBehavior) {
			ItemState.Assign(interactivityBehavior.ItemState);
			selectedElementIndex = interactivityBehavior.selectedElementIndex;
			drillDownLevel = interactivityBehavior.drillDownLevel;
			drillDownValues.Clear();
			drillDownValues.AddRange(interactivityBehavior.drillDownValues);
			masterFilterValues.Clear();
			masterFilterValues.AddRange(interactivityBehavior.masterFilterValues);
		}
		public void FillDrillDownFilterValues(List<DimensionFilterValues> filterValues, List<object> drillDownValues) {
			// Wraps the drill path as one row so the same row-to-filter conversion used for master
			// filters can fill filterValues.
			new List<object[]> { drillDownValues.ToArray() }.FillMasterFilterValues(interactivityClient, interactivityDimensions, filterValues, true);
		}
		/// <summary>
		/// Keeps a still-valid selection after reload, else selects the first point so a
		/// single-select item never stays empty.
		/// </summary>
		protected void SetDefaultSingleMasterFilter(MultiDimensionalData mDData) {
			// Drops selected tuples that no longer fit the new data before deciding whether a
			// default is needed.
			InteractivityControllerBase.ValidateMasterFilterValues(interactivityAxis, masterFilterValues, mDData, interactivityClient.UseNeutralFilterMode);
			if(masterFilterValues.Count > 0) {
				SetClientSelection();
				return;
			}
			if(interactivityDimensions.Count > 0 && interactivityAxis.Length > 0) {
				List<AxisPoint> axisPoints = new List<AxisPoint>();
				if(IsDrillDownEnabled) {
					string id = CurrentDrillDownDimension.UniqueId;
					// In drill-down mode the default is the first point of the dimension at the
					// current level.
					axisPoints.Add(mDData.GetAxisPointsByDimensionId(id).First());
				}
				else {
					var interactivityDataMembers = interactivityDimensions.Select(d => d.UniqueId).ToList();
					foreach(string axis in interactivityAxis) {						
						// For each axis, picks the deepest dimension on that axis that is also an
						// interactivity dimension.
						string id = mDData.GetDimensions(axis).Last(d => interactivityDataMembers.Contains(d.ID)).ID;
						axisPoints.Add(mDData.GetAxisPointsByDimensionId(id).First());
					}
				}
				SetDefaultMasterFilterValue(mDData.CreateTuple(axisPoints));
			}
		}
		protected void SetSingleMasterFilter(AxisPointTuple axisPointTuple) {
			SetDefaultMasterFilterValue(axisPointTuple);
			PerformMasterFilter(false);
		}
		/// <summary>
		/// No-op when the tuple is already selected; otherwise it replaces the whole selection with
		/// it and syncs the state and the client, without raising any interactivity event.
		/// </summary>
		protected void SetDefaultMasterFilterValue(AxisPointTuple axisPointTuple) {
			if(IndexOf(masterFilterValues, axisPointTuple) == -1) {
				masterFilterValues.Clear();
				masterFilterValues.Add(axisPointTuple);
				UpdateMasterFilterState();
				SetClientSelection();
			}
		}
		/// <summary>
		/// Each tuple toggles: selected ones are removed, others are added. State and client are
		/// refreshed after every tuple.
		/// </summary>
		void SetMasterFilterValues(IList<AxisPointTuple> axisPointTuples) {
			foreach(AxisPointTuple tuple in axisPointTuples) {
				int tupleIndex = IndexOf(masterFilterValues, tuple);
				if(tupleIndex == -1)
					masterFilterValues.Add(tuple);
				else
					masterFilterValues.RemoveAt(tupleIndex);
				UpdateMasterFilterState();
				SetClientSelection();
			}
		}
		protected void SetMultipleMasterFilter(IList<AxisPointTuple> axisPointTuples, bool forceUpdate = true) {
			// Multi-select mode only edits the selection; the filter is applied later by
			// MultiSelect.
			if(allowMultiSelect)
				SetMasterFilterValues(axisPointTuples);
			else {
				// Without Ctrl or Shift the click replaces the selection; with one held, a single
				// tuple toggles into the existing one. A multi-tuple input always replaces it.
				if((!KeyboardHelper.IsControlPressed && !KeyboardHelper.IsShiftPressed) || axisPointTuples.Count > 1)
					masterFilterValues.Clear();
				SetMasterFilterValues(axisPointTuples);
				PerformMasterFilter(forceUpdate);
			}
		}
		/// <summary>
		/// The last dimension cannot be drilled: with 3 dimensions, levels 0 and 1 can drill and
		/// level 2 cannot.
		/// </summary>
		protected internal bool CanDrillDown() {
			return drillDownLevel < interactivityDimensions.Count - 1;
		}
		/// <summary>
		/// Drilling into a tuple already on the path is ignored. A new level starts with an empty
		/// master filter.
		/// </summary>
		public void DrillDown(AxisPointTuple axisPointTuple, bool forceUpdate = true) {
			if(CanDrillDown()) {
				int tupleIndex = IndexOf(drillDownValues, axisPointTuple);
				if(tupleIndex == -1) {
					ClearMasterFilterValues();
					drillDownValues.Add(axisPointTuple);
					drillDownLevel++;
					((List<object>)itemState.DrillDownValues).Add(axisPointTuple.AxisPoints[0].UniqueValue);
					// Whether the affected items are updated depends on the subclass flag.
					RaiseInteractivityPerformed(true, IsDrillDownMasterFilterAffectsItems, forceUpdate);
					if(DrillDownPerformed != null)
						DrillDownPerformed(this, new DrillDownPerformedEventArgs((List<object>)itemState.DrillDownValues, false));
				}
			}
		}
		void SetClientSelection() {
			interactivityClient.SetSelection(masterFilterValues);
		}
		/// <summary>
		/// Rewrites the stored rows from the tuples. Drill-down mode stores one value per tuple,
		/// while other modes store the root path of each axis point, axis after axis.
		/// </summary>
		void UpdateMasterFilterState() {
			((List<object[]>)itemState.MasterFilterValues).Clear();
			foreach(AxisPointTuple tuple in masterFilterValues) {
				if(IsDrillDownEnabled)
					((List<object[]>)itemState.MasterFilterValues).Add(new[] { tuple.AxisPoints[0].UniqueValue });
				else {
					List<object> values = new List<object>();
					foreach(string axis in interactivityAxis) {
						foreach(AxisPoint ap in tuple.GetAxisPoint(axis).RootPath)
							values.Add(ap.UniqueValue);
					}
					// With cluster content present, the first two values are read as latitude and
					// longitude. The matching cluster's points are stored in place of the cluster
					// itself.
					if(interactivityClient.ClustersContent != null) {
						ClusterDto clusterContent = interactivityClient.ClustersContent
							.FirstOrDefault(content => content.Cluster.Latitude == (double)values[0] && content.Cluster.Longitude == (double)values[1]);
						((List<object[]>)itemState.MasterFilterValues).AddRange(clusterContent.Points.AsSelectionRows().Select(row => row.AsEnumerable().ToArray()));
					}
					else
						((List<object[]>)itemState.MasterFilterValues).Add(values.ToArray());
				}
			}
		}
		/// <summary>
		/// Clears the tuples and the stored rows together so they never disagree.
		/// </summary>
		protected void ClearMasterFilterValues() {
			masterFilterValues.Clear();
			((List<object[]>)itemState.MasterFilterValues).Clear();
		}
		/// <summary>
		/// Hook run by DrillUp before the level is removed; the base only clears the selection.
		/// </summary>
		protected virtual void ClearDrillDownFilterValues(List<AxisPointTuple> drillDownValues) {
			ClearMasterFilterValues();
		}
		/// <summary>
		/// Refreshes the affected items rather than this item, then raises MasterFilterSet.
		/// </summary>
		void PerformMasterFilter(bool forceUpdate) {
			SetChangeReason(false, true, forceUpdate);
			if(MasterFilterSet != null)
				MasterFilterSet(this, new EventArgs());
		}
		void SetChangeReason(bool selectMasterFilterItem, bool selectAffectedItems, bool forceUpdate) {
			RaiseInteractivityPerformed(selectMasterFilterItem, selectAffectedItems, forceUpdate);
		}
		void RaiseInteractivityPerformed(bool selectMasterFilterItem, bool selectAffectedItems, bool forceUpdate) {
			interactivityClient.RaiseInteractivityPerformed(selectMasterFilterItem, selectAffectedItems, forceUpdate);
		}
		public abstract void ProcessMouseClick(IList<AxisPointTuple> axisPointTuples);
		public abstract void ProcessMouseDoubleClick(AxisPointTuple axisPointTuple);
		/// <summary>
		/// Id of the dimension whose values GetActualDimensionValues returns.
		/// </summary>
		public abstract string GetActualDimensionId();
		/// <summary>
		/// Converts a clicked point into the values that identify it in the filter.
		/// </summary>
		public abstract IList GetActualDimensionValues(AxisPoint axisPoint);
	}
	/// <summary>
	/// DrillDownValues is the state's live list in the base class's events, not a snapshot.
	/// </summary>
	public class DrillDownPerformedEventArgs : EventArgs {
		public IEnumerable<object> DrillDownValues { get; private set; }
		public bool IsDrillUp { get; private set; }
		public DrillDownPerformedEventArgs(IEnumerable<object> drillDownValues, bool isDrillUp) {
			this.DrillDownValues = drillDownValues;
			this.IsDrillUp = isDrillUp;
		}
	}
	/// <summary>
	/// Item without interactivity: clicks are ignored and no filter is ever set.
	/// </summary>
	public class NonInteractivityBehavior : InteractivityBehavior {
		public override bool IsInteractivityEnabled { get { return false; } }
		public NonInteractivityBehavior(IInteractivityClient interactivityClient, string itemName, IList<Dimension> interactivityDimensions, string[] targetAxis, IElementContainer elementContainer)
			: base(interactivityClient, itemName, interactivityDimensions, targetAxis, elementContainer) {
		}
		public override void ProcessMouseClick(IList<AxisPointTuple> axisPointTuples) {
		}
		public override void ProcessMouseDoubleClick(AxisPointTuple axisPointTuple) {
		}
		public override string GetActualDimensionId() {
			return LastInteractivityDimensionId;
		}
		public override IList GetActualDimensionValues(AxisPoint axisPoint) {
			// Returns the full path from the root: for Country > City it yields the country value,
			// then the city value.
			return axisPoint == null ? null : axisPoint.RootPath.Select(ap => ap.UniqueValue).ToArray();
		}
	}
	/// <summary>
	/// Exactly one selected tuple: clicks replace it, and a default is chosen after every data
	/// load.
	/// </summary>
	public class SingleMasterFilterInteractivityBehavior : InteractivityBehavior {
		public override bool IsClearMasterFilterButtonVisible { get { return false; } }
		public override bool IsClearMasterFilterButtonEnabled { get { return false; } }
		public override bool IsDrillUpButtonVisible { get { return false; } }
		public override bool IsDrillUpButtonEnabled { get { return false; } }
		public override bool IsMultiSelectButtonVisible { get { return false; } }
		public override bool IsMultiSelectButtonEnabled { get { return false; } }
		public override bool IsSetMasterFilterEnabled { get { return true; } }
		public SingleMasterFilterInteractivityBehavior(IInteractivityClient interactivityClient, string itemName, IList<Dimension> interactivityDimensions, string[] targetAxis, IElementContainer elementContainer)
			: base(interactivityClient, itemName, interactivityDimensions, targetAxis, elementContainer) {
		}
		public override void ProcessMouseClick(IList<AxisPointTuple> axisPointTuples) {
			// Only the first tuple of a multi-tuple click is used.
			SetSingleMasterFilter(axisPointTuples[0]);
		}
		public override void ProcessMouseDoubleClick(AxisPointTuple axisPointTuple) {
			SetSingleMasterFilter(axisPointTuple);
		}
		public override void OnDataLoaded(MultiDimensionalData mDData) {
			base.OnDataLoaded(mDData);
			// Base restore runs first, so a restored selection wins over the default.
			SetDefaultSingleMasterFilter(mDData);
		}
		public override void SetMasterFilter(IList<AxisPointTuple> axisPointTuples) {
			SetSingleMasterFilter(axisPointTuples[0]);
		}
		public override IList GetActualDimensionValues(AxisPoint axisPoint) {
			return axisPoint == null ? null : axisPoint.RootPath.Select(ap => ap.UniqueValue).ToArray();
		}
		public override string GetActualDimensionId() {
			return LastInteractivityDimensionId;
		}
	}
	/// <summary>
	/// Free multi-selection with clear and multi-select buttons, and no default selection.
	/// </summary>
	public class MultipleMasterFilterInteractivityBehavior : InteractivityBehavior {
		public override bool IsMultiSelectButtonVisible { get { return true; } }
		public override bool IsMultiSelectButtonEnabled { get { return true; } }
		public override bool IsClearMasterFilterButtonVisible { get { return true; } }
		public override bool IsSetMasterFilterEnabled { get { return true; } }
		public MultipleMasterFilterInteractivityBehavior(IInteractivityClient interactivityClient, string itemName, IList<Dimension> interactivityDimensions, string[] targetAxis, IElementContainer elementContainer)
			: base(interactivityClient, itemName, interactivityDimensions, targetAxis, elementContainer) {
		}
		public override void ProcessMouseClick(IList<AxisPointTuple> axisPointTuples) {
			SetMultipleMasterFilter(axisPointTuples, true);
		}
		public override void ProcessMouseDoubleClick(AxisPointTuple axisPointTuple) {
			SetMultipleMasterFilter(new List<AxisPointTuple> { axisPointTuple }, true);
		}
		public override void SetMasterFilter(IList<AxisPointTuple> axisPointTuples) {
			SetMultipleMasterFilter(axisPointTuples, true);
		}
		public override string GetActualDimensionId() {
			return LastInteractivityDimensionId;
		}
		public override IList GetActualDimensionValues(AxisPoint axisPoint) {
			return axisPoint == null ? null : axisPoint.RootPath.Select(ap => ap.UniqueValue).ToArray();
		}
	}
	/// <summary>
	/// Single selection within the current drill level; double click drills one level deeper.
	/// </summary>
	public class SingleMasterFilterDrillDownInteractivityBehavior : InteractivityBehavior {
		public override bool IsClearMasterFilterButtonVisible { get { return false; } }
		public override bool IsClearMasterFilterButtonEnabled { get { return false; } }
		public override bool IsMultiSelectButtonVisible { get { return false; } }
		public override bool IsMultiSelectButtonEnabled { get { return false; } }
		public override bool IsDrillUpButtonVisible { get { return true; } }
		public override bool IsSetMasterFilterEnabled { get { return true; } }
		protected override bool IsDrillDownEnabled { get { return true; } }
		protected override bool IsDrillDownMasterFilterAffectsItems { get { return true; } }
		public SingleMasterFilterDrillDownInteractivityBehavior(IInteractivityClient interactivityClient, string itemName, IList<Dimension> interactivityDimensions, string[] targetAxis, IElementContainer elementContainer)
			: base(interactivityClient, itemName, interactivityDimensions, targetAxis, elementContainer) {
		}
		public override void ProcessMouseClick(IList<AxisPointTuple> axisPointTuples) {
			SetSingleMasterFilter(axisPointTuples[0]);
		}
		public override void ProcessMouseDoubleClick(AxisPointTuple axisPointTuple) {
			DrillDown(axisPointTuple, true);
		}
		public override void OnDataLoaded(MultiDimensionalData mDData) {
			base.OnDataLoaded(mDData);
			SetDefaultSingleMasterFilter(mDData);
		}
		public override void SetMasterFilter(IList<AxisPointTuple> axisPointTuples) {
			SetSingleMasterFilter(axisPointTuples[0]);
		}
		public override string GetActualDimensionId() {
			return CurrentDrillDownDimension.UniqueId;
		}
		public override IList GetActualDimensionValues(AxisPoint axisPoint) {
			// Drill-down filters use only the point's own value, since the drill path already
			// fixes the higher levels.
			return axisPoint == null ? null : new[] { axisPoint.UniqueValue };
		}
		/// <summary>
		/// On drill up, the tuple being left becomes the selection at the level above. For example,
		/// with path [A, B], B ends up selected once level 1 is shown again.
		/// </summary>
		protected override void ClearDrillDownFilterValues(List<AxisPointTuple> drillDownValues) {
			base.ClearDrillDownFilterValues(drillDownValues);
			AxisPointTuple newFilterValue = drillDownValues.LastOrDefault();
			if(newFilterValue != null)
				SetDefaultMasterFilterValue(newFilterValue);
		}
	}
	/// <summary>
	/// Multi-selection within the current drill level plus double-click drill down.
	/// </summary>
	public class MultipleMasterFilterDrillDownInteractivityBehavior : InteractivityBehavior {
		public override bool IsMultiSelectButtonVisible { get { return true; } }
		public override bool IsMultiSelectButtonEnabled { get { return true; } }
		public override bool IsClearMasterFilterButtonVisible { get { return true; } }
		public override bool IsDrillUpButtonVisible { get { return true; } }
		public override bool IsSetMasterFilterEnabled { get { return true; } }
		protected override bool IsDrillDownEnabled { get { return true; } }
		protected override bool IsDrillDownMasterFilterAffectsItems { get { return true; } }
		public MultipleMasterFilterDrillDownInteractivityBehavior(IInteractivityClient interactivityClient, string itemName, IList<Dimension> interactivityDimensions, string[] targetAxis, IElementContainer elementContainer)
			: base(interactivityClient, itemName, interactivityDimensions, targetAxis, elementContainer) {
		}
		public override void ProcessMouseClick(IList<AxisPointTuple> axisPointTuples) {
			// Clicks apply without forcing an update, unlike the double-click and SetMasterFilter
			// paths, which force one.
			SetMultipleMasterFilter(axisPointTuples, false);
		}
		public override void ProcessMouseDoubleClick(AxisPointTuple axisPointTuple) {
			DrillDown(axisPointTuple, true);
		}
		public override void SetMasterFilter(IList<AxisPointTuple> axisPointTuples) {
			SetMultipleMasterFilter(axisPointTuples);
		}
		public override string GetActualDimensionId() {
			return CurrentDrillDownDimension.UniqueId;
		}
		public override IList GetActualDimensionValues(AxisPoint axisPoint) {
			return axisPoint == null ? null : new[] { axisPoint.UniqueValue };
		}
		/// <summary>
		/// Same drill-up rule as the single-select drill-down variant: the tuple being left becomes
		/// the only selection.
		/// </summary>
		protected override void ClearDrillDownFilterValues(List<AxisPointTuple> drillDownValues) {
			base.ClearDrillDownFilterValues(drillDownValues);
			AxisPointTuple newFilterValue = drillDownValues.LastOrDefault();
			if(newFilterValue != null)
				SetDefaultMasterFilterValue(newFilterValue);
		}
	}
}
