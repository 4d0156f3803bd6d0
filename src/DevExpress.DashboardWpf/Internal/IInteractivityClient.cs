/*
 * Contracts for items that accept selection from interactivity code. IRangeInteractivityClient
 * selects a pair of bound values and formats them with FormatModel. IInteractivityClient selects
 * lists of axis-point tuples over its data and clusters. Both raise interactivity with the same
 * three flags.
 */
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.DashboardCommon.ViewModel;
using System;
using System.Collections.Generic;
namespace DevExpress.DashboardWpf.Internal {
	public interface IRangeInteractivityClient {
		ValueFormatViewModel FormatModel { get; }
		Tuple<object, object> GetSelection();
		void SetSelection(Tuple<object, object> selection);
		void RaiseInteractivityPerformed(bool selectMasterFilterItem, bool selectAffectedItems, bool forceUpdate);
	}
	public interface IInteractivityClient {
		IList<ClusterDto> ClustersContent { get; }
		MultiDimensionalData MultiDimensionalData { get; }
		bool UseNeutralFilterMode { get; }
		void SetSelection(List<AxisPointTuple> values);
		void RaiseInteractivityPerformed(bool selectMasterFilterItem, bool selectAffectedItems, bool forceUpdate);
	}
}
