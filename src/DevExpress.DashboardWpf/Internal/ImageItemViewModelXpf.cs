/*
 * View model for an image dashboard item. It maps the common image view model's alignment, size
 * mode and source into WPF alignment, stretch and image values for binding. Excel export is
 * switched off, and image and PDF export use fixed option lists. Mouse events from the view are
 * forwarded to the base class raise methods. On a double click, a mouse-down is raised first and
 * then a double-click.
 */
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.ViewModel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace DevExpress.DashboardWpf.Internal {
	public class ImageItemViewModelXpf : BaseDashboardItemViewModelXpf {
		public ImageItemViewModelXpf(object parent, string itemName) : base(parent, itemName) { }
		public override DashboardLayoutItem CreateLayoutItem() {
			return new ImageDashboardLayoutItem();
		}
		public override bool IsExportToExcelButtonVisible {
			get { return false; }
		}
		public override DashboardItemType ItemType {
			get { return DashboardItemType.Image; }
		}
		public HorizontalAlignment HorizontalAlignment {
			get { return Extensions.ToHorizontalAlignment(ViewModel.HorizontalAlignment); }
		}
		/// <summary>
		/// An embedded base64 source takes precedence and is decoded to a byte array. When that
		/// string is null or empty, the URL is returned instead.
		/// </summary>
		public object Image {
			get {
				if(!string.IsNullOrEmpty(ViewModel.ImageViewModel.SourceBase64String))
					return Convert.FromBase64String(ViewModel.ImageViewModel.SourceBase64String);
				else
					return ViewModel.ImageViewModel.Url;
			}
		}
		public Stretch Stretch {
			get { return Extensions.ToStretch(ViewModel.SizeMode); }
		}
		/// <summary>
		/// Squeeze mode only shrinks the image (DownOnly). Every other size mode may scale it
		/// either way.
		/// </summary>
		public StretchDirection StretchDirection { 
			get {
				if(ViewModel.SizeMode == ImageSizeMode.Squeeze)
					return StretchDirection.DownOnly;
				else
					return StretchDirection.Both;
			} 
		}
		public VerticalAlignment VerticalAlignment {
			get { return Extensions.ToVerticalAlignment(ViewModel.VerticalAlignment); }
		}
		/// <summary>
		/// Casts the shared item view model, so it must be an ImageDashboardItemViewModel.
		/// </summary>
		ImageDashboardItemViewModel ViewModel {
			get { return (ImageDashboardItemViewModel)ItemViewModel; }
		}
		public override IList<string> GetImageProperties() {
			return ImagePropertiesContainer.ExportToImageOptions;
		}
		public override IList<string> GetPdfProperties() {
			return PdfPropertiesContainer.ExportToPdfImageOptions;
		}
		public override bool CanExportToExcel() {
			return false;
		}
		public void OnMouseUp(EventToCommandEventArgs args) {
			RaiseMouseUp();
		}
		/// <summary>
		/// Mouse-down is raised on every press; a second press with ClickCount 2 also raises
		/// double-click after it.
		/// </summary>
		public void OnMouseDown(EventToCommandEventArgs args) {
			RaiseMouseDown();
			// Assumes the command was bound to a mouse-button event, since the cast would fail for
			// any other event args.
			MouseButtonEventArgs e = (MouseButtonEventArgs)args.EventArgs;
			if(e.ClickCount == 2)
				RaiseMouseDoubleClick();
		}
		public void OnMouseMove(EventToCommandEventArgs args) {
			RaiseMouseMove();
		}
	}
}
