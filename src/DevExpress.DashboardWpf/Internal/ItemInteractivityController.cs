/*
 * Base for interactivity controllers of data dashboard items that support drill-down. The
 * constructor opens an interactivity session for the item to get its drill-down controller. It
 * then subscribes through weak handlers, so the item can request that controller or its parameters
 * without keeping this controller alive. GetDrillDownState reports the current drill-down values
 * under the first target axis. SetDrillDownState pushes new values into the controller and, by
 * default, raises DrillDownPerformed.
 */
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.Printing;
using DevExpress.DashboardCommon.Server;
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.DashboardWpf.Internal {
	public abstract class ItemInteractivityController : InteractivityControllerBase {
		readonly IDrillDownController drillDownController;
		/// <summary>
		/// Only the first axis name is used, as the key of the reported drill-down state.
		/// </summary>
		readonly string[] targetAxis;
		protected IDrillDownController DrillDownController { get { return drillDownController; } }
		protected ItemInteractivityController(string[] targetAxis, DataDashboardItem dataDashboardItem) : base(dataDashboardItem.MasterFilterMode) {
			this.targetAxis = targetAxis;
			IInteractivitySession session = InteractivityManager.CreateSession(dataDashboardItem, false);
			// Null when no session is created; the handlers then hand out null, and
			// GetDrillDownState returns an empty dictionary.
			drillDownController = session != null ? session.DrillDownController : null;
			// The second lambda forwards to this controller, and the third detaches the handler
			// from the item once the controller is no longer alive.
			dataDashboardItem.RequestDrillDownParameters += new DevExpress.Data.Utils.WeakEventHandler<ItemInteractivityController, RequestDrillDownParametersEventArgs, EventHandler<RequestDrillDownParametersEventArgs>>(this, (controller, o, args) => controller.OnRequestDrillDownParameters(o, args), (weakEvent, o) => ((DataDashboardItem)o).RequestDrillDownParameters -= weakEvent.Handler, weakEvent => weakEvent.OnEvent).Handler;
			dataDashboardItem.RequestDrillDownController += new DevExpress.Data.Utils.WeakEventHandler<ItemInteractivityController, RequestDrillDownControllerEventArgs, EventHandler<RequestDrillDownControllerEventArgs>>(this, (controller, o, args) => controller.OnRequestDrillDownController(o, args), (weakEvent, o) => ((DataDashboardItem)o).RequestDrillDownController -= weakEvent.Handler, weakEvent => weakEvent.OnEvent).Handler;
		}
		protected virtual void OnRequestDrillDownParameters(object sender, RequestDrillDownParametersEventArgs args) {
			// The drill-down controller also serves as the parameters object; a null controller
			// yields null parameters.
			args.Parameters = (IDrillDownParameters)DrillDownController;
		}
		protected virtual void OnRequestDrillDownController(object sender, RequestDrillDownControllerEventArgs args) {
			args.Controller = DrillDownController;
		}
		public override Dictionary<string, IList> GetDrillDownState() {
			Dictionary<string, IList> drillDownState = new Dictionary<string, IList>();
			// Only a non-empty list is reported, copied into a new list. For example, values
			// [2015] give a single entry keyed by targetAxis[0] holding [2015].
			IList<object> drillDownValues = drillDownController != null ? drillDownController.DrillDownUniqueValues : null;
			if (drillDownValues != null && drillDownValues.Count > 0) {
				drillDownState.Add(targetAxis[0], new List<object>(drillDownValues));
			}
			return drillDownState;
		}
		protected void SetDrillDownState(DrillDownPerformedEventArgs e, bool raiseEvent = true) {
			IDrillDownController controller = drillDownController;
			DashboardItemStateInternal state = new DashboardItemStateInternal();
			// Null drill-down values become an empty list.
			state.DrillDownState = new List<object>(e.DrillDownValues ?? new object[0]);
			controller.SetDrillDownState(state);
			// Passing false updates the controller without raising DrillDownPerformed.
			if (raiseEvent) {
				RaiseDrillDownPerformed(e);
			}
		}
	}

}
