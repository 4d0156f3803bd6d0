/*
 * Theme resource keys for the tree view item and its tree list view template and style.
 */
using DevExpress.Xpf.Dashboard.Themes;

namespace DevExpress.Xpf.Dashboard.Themes {
	public enum TreeViewItemThemeKeys {
		Template,
		ViewStyle,
		TreeListViewTemplate,
		TreeListViewStyle
	}
}
