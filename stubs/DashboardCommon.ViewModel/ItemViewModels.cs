// Stand-in for DevExpress.DashboardCommon (DevExpress.Dashboard.v18.2.Core.dll): only the members this library calls.
using System;
using System.Collections.Generic;

namespace DevExpress.DashboardCommon {
	public class DashboardTitle {
		public string Text { get; set; }
		public bool Visible { get; set; } = true;
		public bool IncludeMasterFilterValues { get; set; }
		public DashboardTitleAlignment Alignment { get; set; }
		public string ImageUrl { get; set; }
		public byte[] ImageData { get; set; }
	}
}
namespace DevExpress.DashboardCommon.ViewModel {
	public class DashboardItemViewModel {
		public string Caption { get; set; }
		public bool ShowCaption { get; set; }
		public ContentDescriptionViewModel ContentDescription { get; set; }
	}
	public class ContentDescriptionViewModel {
		public ContentArrangementMode ArrangementMode { get; set; }
		public int LineCount { get; set; }
		public bool ElementSelectionEnabled { get; set; }
	}
	public class DashboardTabPageViewModel : DashboardItemViewModel {
		public bool ShowItemAsTabPage { get; set; }
	}
	public class ImageDashboardItemViewModel : DashboardItemViewModel {
		public DashboardImageViewModel ImageViewModel { get; set; }
		public ImageSizeMode SizeMode { get; set; }
		public ImageHorizontalAlignment HorizontalAlignment { get; set; }
		public ImageVerticalAlignment VerticalAlignment { get; set; }
	}
	public class BoundImageDashboardItemViewModel : DashboardItemViewModel {
		public ImageSizeMode SizeMode { get; set; }
		public ImageHorizontalAlignment HorizontalAlignment { get; set; }
		public ImageVerticalAlignment VerticalAlignment { get; set; }
		public ImageDataBindingMode DataBindingMode { get; set; }
		public string ImageDimensionId { get; set; }
		public string DefaultImageBase64String { get; set; }
		public string UriPattern { get; set; }
	}
	public class DashboardImageViewModel {
		public string SourceBase64String { get; set; }
		public string Url { get; set; }
	}
	public class FilterElementDashboardItemViewModel : DashboardItemViewModel {
		public bool ShowAllValue { get; set; }
		public bool EnableSearch { get; set; }
	}
	public class ListBoxDashboardItemViewModel : FilterElementDashboardItemViewModel {
		public ListBoxDashboardItemType ListBoxType { get; set; }
	}
	public class ComboBoxDashboardItemViewModel : FilterElementDashboardItemViewModel {
		public ComboBoxDashboardItemType ComboBoxType { get; set; }
	}
	public class TreeViewDashboardItemViewModel : FilterElementDashboardItemViewModel {
	}
	public class TextBoxDashboardItemViewModel : DashboardItemViewModel {
		public string Text { get; set; }
	}
	public class DashboardTitleViewModel {
		public DashboardTitleViewModel(DashboardTitle title) {
			Text = title.Text;
			Visible = title.Visible;
			IncludeMasterFilterValues = title.IncludeMasterFilterValues;
			LayoutModel = new DashboardTitleLayoutViewModel {
				Alignment = title.Alignment,
				ImageViewModel = new DashboardImageViewModel {
					Url = title.ImageUrl,
					SourceBase64String = title.ImageData != null ? Convert.ToBase64String(title.ImageData) : null
				}
			};
		}
		public string Text { get; set; }
		public bool Visible { get; set; }
		public bool IncludeMasterFilterValues { get; set; }
		public DashboardTitleLayoutViewModel LayoutModel { get; set; }
	}
	public class DashboardTitleLayoutViewModel {
		public DashboardImageViewModel ImageViewModel { get; set; }
		public DashboardTitleAlignment Alignment { get; set; }
	}
	public class DashboardParameterViewModel {
		public string Name { get; set; }
		public string Description { get; set; }
		public ParameterType Type { get; set; }
		public object DefaultValue { get; set; }
		public bool Visible { get; set; }
		public IEnumerable<ParameterValueViewModel> Values { get; set; }
	}
	public class ParameterValueViewModel {
		public object Value { get; set; }
		public string DisplayText { get; set; }
	}
}
