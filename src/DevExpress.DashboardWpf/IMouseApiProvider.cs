/*
 * Contract through which mouse-event code reads an item's name and data, fetches underlying rows
 * for given axis points and data members, and resolves an axis point from dimension values.
 */
using System.Collections.Generic;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.ViewerData;
namespace DevExpress.DashboardWpf {
	public interface IMouseApiProvider {
		string DashboardItemName { get; }
		MultiDimensionalData MultiDimensionalData { get; }
		DashboardUnderlyingDataSet GetUnderlyingData(IList<AxisPoint> targetValues, IList<string> dataMembers);
		AxisPoint GetAxisPoint(string axisName, System.Collections.IList dimensionValues);
	}
}
