
/*
 * Generator that converts one dashboard treemap node into a WPF TreemapNodeXpf.
 */
namespace DevExpress.DashboardWpf.Internal {
	public interface ITreemapNodeGenerator {
		TreemapNodeXpf Generate(IDashboardTreemapNode node);
	}
}
