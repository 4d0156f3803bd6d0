/*
 * View model for a plain layout group that has no caption, border, tab headers or control box. It
 * starts with star sizing (1*) in both directions and with the width and height "set" flags
 * cleared. The change handlers raise those flags once a size is assigned. The dashboard view model
 * is found through the parent view model registered in the constructor.
 */
using DevExpress.Utils;
using DevExpress.Xpf.Docking;
using System.Windows;
using DevExpress.Mvvm;
using System.Windows.Controls;
using DevExpress.Mvvm.POCO;
using System.Windows.Markup;
using System.IO.Packaging;

namespace DevExpress.DashboardWpf.Internal {
	public class LayoutGroupViewModel : ViewModelBase, ILayoutItemViewModel {
		public bool IsItemWidthSet { get; set; }
		public bool IsItemHeightSet { get; set; }
		public bool HasScroll { get; set; }
		public bool IsSelectedItem { get; set; }
		public bool ShowCaption { get { return false; } }
		public string Caption { get { return null; } }
		public virtual GridLength ItemWidth { get; set; }
		public virtual GridLength ItemHeight { get; set; }
		public virtual GroupBorderStyle GroupBorderStyle {
			get { return GroupBorderStyle.NoBorder; }
		}
		public virtual bool ShowTabHeaders { get { return false; } }
		public virtual bool ShowControlBox { get { return false; } }
		public virtual DevExpress.Xpf.Core.TabContentCacheMode TabContentCacheMode { get { return DevExpress.Xpf.Core.TabContentCacheMode.None; } }
		public DashboardViewModelXpf DashboardViewModel {
			get {
				// Walks the parent view model chain set in the constructor; the parent's type
				// decides whether this resolves.
				return this.GetParentViewModel<DashboardViewModelXpf>();
			}
		}
		public LayoutGroupViewModel(object parent) {
			this.SetParentViewModel(parent);
			// Both dimensions start as 1*, an equal share of the available space.
			ItemWidth = new GridLength(1, GridUnitType.Star);
			ItemHeight = new GridLength(1, GridUnitType.Star);
			// Cleared after the defaults are assigned, so the flags only report sizes that are set
			// later.
			IsItemWidthSet = false;
			IsItemHeightSet = false;
		}
		/// <summary>
		/// Marks the width as explicitly set once the ItemWidth property changes.
		/// </summary>
		public void OnItemWidthChanged() {
			IsItemWidthSet = true;
		}
		public void OnItemHeightChanged() {
			IsItemHeightSet = true;
		}
	}
}
