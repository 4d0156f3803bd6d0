/*
 * An export-options group with a caption that can export, and that can be reset when allowed.
 */
namespace DevExpress.DashboardWpf.Internal {
	public interface IExportOptionsContainer {
		void Export();
		void Reset();
		string Caption { get; }
		bool CanReset();
	}
}
