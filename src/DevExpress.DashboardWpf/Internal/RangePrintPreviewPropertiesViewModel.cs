/*
 * Keeps the range filter's print-preview size mode in step with
 * DashboardPrintPreviewOptions.RangeFilterSizeMode. Initialize copies the value in after the base
 * setup, and GetOptions writes it back onto the options from the base. GetProperties lists the
 * title properties, then SizeMode, then the filter properties.
 */
namespace DevExpress.DashboardWpf.Internal {
    using System.Collections.Generic;
    using DevExpress.DashboardCommon;
    using DevExpress.Mvvm.DataAnnotations;

    public class RangePrintPreviewPropertiesViewModel : DashboardItemPrintPreviewPropertiesViewModel {
        /// <summary>
        /// Must match the SizeMode property name, because GetProperties adds these strings to the
        /// list of shown properties.
        /// </summary>
        public static string[] RangeProperties = new string[] { "SizeMode" };

        [PropertyGridEditor(TemplateKey = "RadioList")]
        [DashboardDisplayName(DashboardCommon.Localization.DashboardStringId.Viewer_PrintPreview_SizeMode, ": ")]
        public virtual WpfExportSizeMode SizeMode { get; set; }

        internal override void Initialize(DashboardPrintPreviewOptions printPreviewOptions, string title, DashboardItemType? itemType) {
            base.Initialize(printPreviewOptions, title, itemType);
            // Stretch and Zoom map one to one. Every other range-filter value, None included,
            // becomes WpfExportSizeMode.None.
            switch(printPreviewOptions.RangeFilterSizeMode) {
                case RangeFilterExportSizeMode.Stretch:
                    SizeMode = WpfExportSizeMode.Stretch;
                    break;
                case RangeFilterExportSizeMode.Zoom:
                    SizeMode = WpfExportSizeMode.Zoom;
                    break;
                default:
                    SizeMode = WpfExportSizeMode.None;
                    break;
            }
        }
        internal override DashboardPrintPreviewOptions GetOptions() {
            DashboardPrintPreviewOptions options = base.GetOptions();
            // This is the inverse of the mapping in Initialize. Any WPF value other than Stretch
            // or Zoom is written as RangeFilterExportSizeMode.None.
            switch(SizeMode) {
                case WpfExportSizeMode.Stretch:
                    options.RangeFilterSizeMode = RangeFilterExportSizeMode.Stretch;
                    break;
                case WpfExportSizeMode.Zoom:
                    options.RangeFilterSizeMode = RangeFilterExportSizeMode.Zoom;
                    break;
                default:
                    options.RangeFilterSizeMode = RangeFilterExportSizeMode.None;
                    break;
            }
            return options;
        }
        protected override List<string> GetProperties() {
            // The order is title properties, then the range size mode, then the filter properties.
            List<string> properties = new List<string>();
            properties.AddRange(TitlePrintPreviewPropertiesViewModel.TitleProperties);
            properties.AddRange(RangeProperties);
            properties.AddRange(DashboardPrintPreviewPropertiesViewModel.FilterProperties);
            return properties;
        }
    }
}
