/*
 * Connects a dashboard item's interactivity rules to the viewer's controller interface.
 * InteractivityController picks one InteractivityBehavior from the item's selection dimensions,
 * master filter mode and drill-down flag. It then forwards button states, clicks, filtering and
 * drill commands to that behavior. The behavior's MasterFilterSet event is re-raised on the
 * controller, and its DrillDownPerformed event is handed to SetDrillDownState.
 * InteractivityControllerBase supplies inert defaults (hidden buttons, null or empty results,
 * no-op commands), the event plumbing, a static check of stored master filter values against
 * loaded data, and the drill-down caption built from ItemState.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.Printing;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.DashboardCommon.ViewModel;

namespace DevExpress.DashboardWpf.Internal {
	public class InteractivityController : ItemInteractivityController {
		readonly IInteractivityClient interactivityClient;
		readonly InteractivityBehavior interactivityBehavior;
		public InteractivityBehavior InteractivityBehavior { get { return interactivityBehavior; } }
		/// <summary>
		/// The item state lives in the behavior and the controller keeps no copy, so reads and
		/// writes go straight through to the behavior chosen at construction.
		/// </summary>
		public override DashboardItemState ItemState {
			get { return interactivityBehavior.ItemState; }
			set { interactivityBehavior.ItemState = value; }
		}
		public override bool IsMultiSelectButtonVisible { get { return interactivityBehavior.IsMultiSelectButtonVisible; } }
		public override bool IsClearMasterFilterButtonVisible { get { return interactivityBehavior.IsClearMasterFilterButtonVisible; } }
		public override bool IsDrillUpButtonVisible { get { return interactivityBehavior.IsDrillUpButtonVisible; } }
		public override bool IsSelectElementButtonVisible { get { return interactivityBehavior.IsSelectElementButtonVisible; } }
		public override bool IsMultiSelectButtonEnabled { get { return interactivityBehavior.IsMultiSelectButtonEnabled; } }
		public override bool IsClearMasterFilterButtonEnabled { get { return interactivityBehavior.IsClearMasterFilterButtonEnabled; } }
		public override bool IsDrillUpButtonEnabled { get { return interactivityBehavior.IsDrillUpButtonEnabled; } }
		public override bool IsInteractivityEnabled { get { return interactivityBehavior.IsInteractivityEnabled; } }
		/// <summary>
		/// Both conditions must hold: the drill-up button must be visible and the behavior must
		/// report that a drill-down step is possible.
		/// </summary>
		public override bool CanPerformDrillDown { get { return IsDrillUpButtonVisible && interactivityBehavior.CanDrillDown(); } }
		public override bool CanSetMasterFilter { get { return interactivityBehavior.IsSetMasterFilterEnabled; } }
		public InteractivityController(string[] targetAxis, IInteractivityClient interactivityClient, DataDashboardItem dataDashboardItem) 
			: base(targetAxis, dataDashboardItem) {
			this.interactivityClient = interactivityClient;
			// The behavior must be built after interactivityClient is assigned, because
			// CreateInteractivityBehavior passes this.interactivityClient into every behavior
			// constructor; with the two lines swapped, each behavior would receive null.
			this.interactivityBehavior = CreateInteractivityBehavior(targetAxis, dataDashboardItem);
			// Drill-down updates go to SetDrillDownState, while a master filter set in the
			// behavior is re-raised as this controller's MasterFilterSet event.
			this.interactivityBehavior.DrillDownPerformed += (s, e) => SetDrillDownState(e, true);
			this.interactivityBehavior.MasterFilterSet += (s, e) => RaiseMasterFilterSet();
		}
		/// <summary>
		/// With no selection dimensions the result is always NonInteractivityBehavior, whatever the
		/// mode. Otherwise Single and Multiple modes get their master filter behavior, in the
		/// drill-down variant when drill-down is enabled, and any other mode gets drill-down only
		/// or no interactivity. Example: Multiple mode, drill-down enabled and two selection
		/// dimensions give MultipleMasterFilterDrillDownInteractivityBehavior.
		/// </summary>
		InteractivityBehavior CreateInteractivityBehavior(string[] targetAxis, DataDashboardItem dataDashboardItem) {
			string itemName = dataDashboardItem.ComponentName;
			bool drillDownEnabled = dataDashboardItem.IsDrillDownEnabled;
			IElementContainer elementContainer = dataDashboardItem.ElementContainer;
			IList<Dimension> selectionDimensions = dataDashboardItem.SelectionDimensionList;
			if (selectionDimensions.Count == 0)
				return new NonInteractivityBehavior(this.interactivityClient, itemName, selectionDimensions, targetAxis, elementContainer);
			switch (dataDashboardItem.MasterFilterMode) {
				case DashboardItemMasterFilterMode.Single:
					// The cast to InteractivityBehavior gives both branches of the conditional
					// operator a common type, because the two constructed classes differ.
					return drillDownEnabled ? (InteractivityBehavior)new SingleMasterFilterDrillDownInteractivityBehavior(this.interactivityClient, itemName, selectionDimensions, targetAxis, elementContainer) :
												new SingleMasterFilterInteractivityBehavior(this.interactivityClient, itemName, selectionDimensions, targetAxis, elementContainer);
				case DashboardItemMasterFilterMode.Multiple:
					return drillDownEnabled ? (InteractivityBehavior)new MultipleMasterFilterDrillDownInteractivityBehavior(this.interactivityClient, itemName, selectionDimensions, targetAxis, elementContainer) :
												new MultipleMasterFilterInteractivityBehavior(this.interactivityClient, itemName, selectionDimensions, targetAxis, elementContainer);
				default:
					return drillDownEnabled ? (InteractivityBehavior)new DrillDownInteractivityBehavior(this.interactivityClient, itemName, selectionDimensions, targetAxis, elementContainer) :
												new NonInteractivityBehavior(this.interactivityClient, itemName, selectionDimensions, targetAxis, elementContainer);
			}
		}
		public override string GetActualDimensionId() {
			return this.interactivityBehavior.GetActualDimensionId();
		}
		public override IList GetActualDimensionValues(AxisPoint axisPoint) {
			return this.interactivityBehavior.GetActualDimensionValues(axisPoint);
		}
		public override void ProcessMouseClick(IList<AxisPointTuple> axisPointTuples) {
			this.interactivityBehavior.ProcessMouseClick(axisPointTuples);
		}
		public override void ProcessMouseDoubleClick(AxisPointTuple axisPointTuple) {
			this.interactivityBehavior.ProcessMouseDoubleClick(axisPointTuple);
		}
		public override void ClearMasterFilter() {
			base.ClearMasterFilter();
			// The client is notified with all three flags set before MasterFilterCleared is
			// raised, so event listeners run after the client has already processed the
			// interactivity change.
			this.interactivityClient.RaiseInteractivityPerformed(true, true, true);
			RaiseMasterFilterCleared();
		}
		public override void ClearMasterFilterValues() {
			base.ClearMasterFilterValues();
			this.interactivityBehavior.ClearMasterFilter();
		}
		public override List<AxisPointTuple> GetCurrentMasterFilterValues() {
			return this.interactivityBehavior.MasterFilterValues;
		}
		public override void DrillUp() {
			this.interactivityBehavior.DrillUp();
		}
		public override void DrillDown(AxisPointTuple tuple) {
			this.interactivityBehavior.DrillDown(tuple, true);
		}
		public override void SetMasterFilter(IList<AxisPointTuple> tuples) {
			this.interactivityBehavior.SetMasterFilter(tuples);
		}
		public override void SelectElement(string elementName) {
			this.interactivityBehavior.SelectElement(elementName);
		}
		public override void MultiSelect() {
			this.interactivityBehavior.MultiSelect();
		}
		public override void OnDataLoaded(MultiDimensionalData mDData) {
			this.interactivityBehavior.OnDataLoaded(mDData);
		}
		public override IList<DimensionFilterValues> GetMasterFilterValues() {
			return this.interactivityBehavior.GetMasterFilterValues();
		}
		/// <summary>
		/// The argument must be an InteractivityController, because any other
		/// InteractivityControllerBase subclass makes the cast throw; the behaviors are then
		/// assigned pairwise.
		/// </summary>
		public override void Assign(InteractivityControllerBase controller) {
			base.Assign(controller);
			this.interactivityBehavior.Assign(((InteractivityController)controller).interactivityBehavior);
		}
		/// <summary>
		/// GetDrillDownText in the base class calls this to turn the raw drill-down values into
		/// per-dimension display values.
		/// </summary>
		protected override void FillDrillDownFilterValues(List<DimensionFilterValues> filterValues, List<object> drillDownValues) {
			this.interactivityBehavior.FillDrillDownFilterValues(filterValues, drillDownValues);
		}
	}
	/// <summary>
	/// Defaults describe an item with no interactivity: every button is hidden and disabled,
	/// commands do nothing, and queries return null or empty collections unless a subclass
	/// overrides them.
	/// </summary>
	public abstract class InteractivityControllerBase {
		/// <summary>
		/// In neutral mode it returns true at the first tuple whose point on an axis is absent from
		/// the loaded data, and it removes nothing. Otherwise it deletes every such tuple in place
		/// and always returns false. Example: with two tuples where the second is missing on axis
		/// "Rows", neutral mode returns true and leaves both tuples, while normal mode removes the
		/// second tuple and returns false.
		/// </summary>
		public static bool ValidateMasterFilterValues(string[] interactivityAxis, IList<AxisPointTuple> masterFilterValues, MultiDimensionalData mDData, bool useNeutralFilterMode) {
			bool result = false;
			foreach (string axisId in interactivityAxis)
				for (int i = masterFilterValues.Count - 1; i >= 0; i--) {
					AxisPoint curAxisPoint = masterFilterValues[i].GetAxisPoint(axisId);
					if (!mDData.GetAxisPoints(axisId).Contains(curAxisPoint))
						if (useNeutralFilterMode) {
							result = true;
							break;
						} else
							masterFilterValues.RemoveAt(i);
				}
			return result;
		}
		readonly DashboardItemMasterFilterMode masterFilterMode;
		public abstract DashboardItemState ItemState { get; set; }
		public virtual bool IsMultiSelectButtonVisible { get { return false; } }
		public virtual bool IsClearMasterFilterButtonVisible { get { return false; } }
		public virtual bool IsDrillUpButtonVisible { get { return false; } }
		public virtual bool IsSelectElementButtonVisible { get { return false; } }
		public virtual bool IsMultiSelectButtonEnabled { get { return false; } }
		public virtual bool IsClearMasterFilterButtonEnabled { get { return false; } }
		public virtual bool IsDrillUpButtonEnabled { get { return false; } }
		public virtual bool IsInteractivityEnabled { get { return false; } }
		/// <summary>
		/// Highlighting follows the interactivity flag unless a subclass overrides it separately.
		/// </summary>
		public virtual bool IsHighlightEnabled { get { return IsInteractivityEnabled; } }
		public virtual bool CanPerformDrillDown { get { return false; } }
		public virtual bool CanSetMasterFilter { get { return false; } }
		public virtual DashboardItemMasterFilterMode MasterFilterMode { get { return masterFilterMode; } }
		public bool UseNeutralFilterMode { get; set; }
		protected InteractivityControllerBase(DashboardItemMasterFilterMode masterFilterMode) {
			this.masterFilterMode = masterFilterMode;
		}
		public virtual void OnDataLoaded(MultiDimensionalData mDData) {
		}
		/// <summary>
		/// Routing through ClearMasterFilterValues lets a subclass that overrides only the
		/// value-clearing step still respond to a full clear.
		/// </summary>
		public virtual void ClearMasterFilter() {
			ClearMasterFilterValues();
		}
		public virtual void ClearMasterFilterValues() {
		}
		public virtual List<AxisPointTuple> GetCurrentMasterFilterValues() {
			return null;
		}
		public virtual void MultiSelect() {
		}
		public virtual void DrillUp() {
		}
		public virtual void DrillDown(AxisPointTuple tuple) {
		}
		public virtual void SetMasterFilter(IList<AxisPointTuple> tuples) {
		}
		public virtual void SelectElement(string elementName) {
		}
		public virtual void ProcessMouseClick(IList<AxisPointTuple> axisPointTuples) {
		}
		public virtual void ProcessMouseDoubleClick(AxisPointTuple axisPointTuple) {
		}
		public virtual IList<DimensionFilterValues> GetMasterFilterValues() {
			return new List<DimensionFilterValues>();
		}
		public virtual Dictionary<string, IList> GetDrillDownState() {
			return new Dictionary<string, IList>();
		}
		public virtual void Assign(InteractivityControllerBase controller) {
		}
		/// <summary>
		/// Returns null when there are no drill-down values. Otherwise it appends " - " plus the
		/// first value of each dimension that has values, skipping empty ones, so the result can be
		/// an empty string. Example: filled values "USA" for Country and "Boston" for City produce
		/// " - USA - Boston".
		/// </summary>
		public string GetDrillDownText() {
			List<object> curDrillDownValues = ItemState.DrillDownValues;
			if(curDrillDownValues != null && curDrillDownValues.Count > 0) {
				List<DimensionFilterValues> drillDownFilterValues = new List<DimensionFilterValues>();
				FillDrillDownFilterValues(drillDownFilterValues, curDrillDownValues);
				StringBuilder builder = new StringBuilder();
				foreach (DimensionFilterValues dimensionFilterValue in drillDownFilterValues)
					if (dimensionFilterValue.Values.Count > 0)
						builder.AppendFormat(" - {0}", dimensionFilterValue.Values[0].Value);
				return builder.ToString();
			}
			return null;
		}
		public virtual string GetActualDimensionId() {
			return null;
		}
		public virtual IList GetActualDimensionValues(AxisPoint axisPoint) {
			return null;
		}
		protected virtual void FillDrillDownFilterValues(List<DimensionFilterValues> filterValues, List<object> drillDownValues) {
		}
		/// <summary>
		/// Each raise helper fires only when there are subscribers; the two master filter events
		/// pass a new empty EventArgs.
		/// </summary>
		protected void RaiseDrillDownPerformed(DrillDownPerformedEventArgs e) {
			if(DrillDownPerformed != null)
				DrillDownPerformed(this, e);
		}
		protected void RaiseMasterFilterCleared() {
			if(MasterFilterCleared != null)
				MasterFilterCleared(this, new EventArgs());
		}
		protected void RaiseMasterFilterSet() {
			if(MasterFilterSet != null)
				MasterFilterSet(this, new EventArgs());
		}
		public event EventHandler<DrillDownPerformedEventArgs> DrillDownPerformed;
		public event EventHandler MasterFilterCleared;
		public event EventHandler MasterFilterSet;
	}
}
