/*
 * Map variant of the standard interactivity controller. A click that yields more than one axis
 * point tuple sets the master filter to all of them at once; one tuple or none goes to the base
 * handling.
 */
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.Viewer;
using DevExpress.DashboardCommon.Printing;
using System.Collections.Generic;
using DevExpress.DashboardCommon.ViewerData;

namespace DevExpress.DashboardWpf.Internal {
	public class MapInteractivityController : InteractivityController {
		public MapInteractivityController(string[] targetAxis, IInteractivityClient interactivityClient, DataDashboardItem dataDashboardItem)
			: base(targetAxis, interactivityClient, dataDashboardItem)
		{ }
		public override void ProcessMouseClick(IList<AxisPointTuple> axisPointTuples) {
			// The multi-tuple case skips the base click handling entirely.
			if(axisPointTuples.Count > 1) {
				SetMasterFilter(axisPointTuples);
				return;
			}
			base.ProcessMouseClick(axisPointTuples);
		}
	}
}
