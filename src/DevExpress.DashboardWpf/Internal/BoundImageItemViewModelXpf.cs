/*
 * Shows a bound-image dashboard item in the WPF viewer. It loads the item's data through the data
 * service, then turns the first value of the image dimension into the Image property, as raw bytes
 * or as a string built from a URI pattern. Alignment and stretch are read live from the underlying
 * item view model, and mouse events are passed on as raised events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Localization;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.DashboardCommon.ViewModel;

namespace DevExpress.DashboardWpf.Internal {
	public class BoundImageItemViewModelXpf : BaseDashboardItemViewModelXpf {
		public HorizontalAlignment HorizontalAlignment { get { return ViewModel.HorizontalAlignment.ToHorizontalAlignment(); } }
		public virtual object Image { get; set; }
		public override DashboardItemType ItemType { get { return DashboardItemType.BoundImage; } }
		public Stretch Stretch { get { return ViewModel.SizeMode.ToStretch(); } }
		/// <summary>
		/// Squeeze only shrinks an image that is too large and never enlarges it, while every other
		/// size mode may scale both ways.
		/// </summary>
		public StretchDirection StretchDirection { get { return ViewModel.SizeMode != ImageSizeMode.Squeeze ? StretchDirection.Both : StretchDirection.DownOnly; } }
		public VerticalAlignment VerticalAlignment { get { return ViewModel.VerticalAlignment.ToVerticalAlignment(); } }
		BoundImageDashboardItemViewModel ViewModel { get { return (BoundImageDashboardItemViewModel)ItemViewModel; } }
		public BoundImageItemViewModelXpf(object parent, string itemName)
			: base(parent, itemName) {
		}
		public override DashboardLayoutItem CreateLayoutItem() {
			return new BoundImageDashboardLayoutItem();
		}
		protected override DashboardItemDataInfo LoadDataCore(XpfItemState state) {
			return XpfDataService.GetDashboardItemData(state);
		}
		protected override void OnDataLoaded(DashboardItemDataInfo result) {
			Image = GetImage(result.MDData);
		}
		object GetImage(MultiDimensionalData mdData) {
			// With no image dimension bound, the item shows its default image, decoded from base64
			// into bytes.
			if (string.IsNullOrEmpty(ViewModel.ImageDimensionId)) {
				return Convert.FromBase64String(ViewModel.DefaultImageBase64String);
			}
			if (ViewModel.DataBindingMode == ImageDataBindingMode.BinaryArray) {
				return GetImageValue<byte[]>(mdData, ViewModel);
			} else {
				// In URI mode the value fills the pattern's {0}, and without a pattern the value
				// itself is used: pattern "images/{0}.png" with value "a" gives "images/a.png".
				return string.Format(ViewModel.UriPattern ?? "{0}", GetImageValue<string>(mdData, ViewModel));
			}
		}
		/// <summary>
		/// Returns the value of the first axis point of the image dimension, or null when the data
		/// is missing or empty, has no points, or holds a value that is not of type T.
		/// </summary>
		T GetImageValue<T>(MultiDimensionalData data, BoundImageDashboardItemViewModel viewModel) where T : class {
			T imageData = null;
			if (data != null && !data.IsEmpty) {
				IList<AxisPoint> points = data.GetAxisPointsByDimensionId(viewModel.ImageDimensionId);
				if (points.Count > 0) {
					imageData = points.First().Value as T;
				}
			}
			return imageData;
		}
		public override IList<string> GetPdfProperties() {
			return PdfPropertiesContainer.ExportToPdfBoundImageOptions;
		}
		public void OnMouseUp(EventToCommandEventArgs args) {
			RaiseMouseUp();
		}
		public void OnMouseDown(EventToCommandEventArgs args) {
			RaiseMouseDown();
			// A second quick press reports ClickCount 2, so the double-click is raised after the
			// ordinary mouse-down for the same press.
			if (((MouseButtonEventArgs)args.EventArgs).ClickCount == 2) {
				RaiseMouseDoubleClick();
			}
		}
		public void OnMouseMove(EventToCommandEventArgs args) {
			RaiseMouseMove();
		}
	}
}
