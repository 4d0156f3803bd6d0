
/*
 * Formats an arbitrary map value into display text through one method.
 */
namespace DevExpress.DashboardWpf.Internal {
	public interface IMapFormatter {
		string Format(object value);
	}

}
