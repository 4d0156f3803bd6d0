/*
 * Contract for producing label text for an axis value, given its Axis2D.
 */
using DevExpress.Xpf.Charts;

namespace DevExpress.DashboardWpf.Internal {
	public interface IAxisFormatter {
		string Format(object value, Axis2D axis);
	}
}
