/*
 * Keeps the chart's print-preview size mode in step with DashboardPrintPreviewOptions. Initialize
 * runs the base setup and then copies ChartSizeMode into SizeMode. GetOptions takes the options
 * the base builds and writes SizeMode back into them. GetProperties gives the order of the
 * property names shown on the page.
 */
namespace DevExpress.DashboardWpf.Internal {
    using System.Collections.Generic;
    using DevExpress.DashboardCommon;
    using DevExpress.Mvvm.DataAnnotations;

    public class ChartPrintPreviewPropertiesViewModel : DashboardItemPrintPreviewPropertiesViewModel {
        /// <summary>
        /// Must match the SizeMode property name below, because GetProperties adds these strings to
        /// the list of properties to show.
        /// </summary>
        public static string[] ChartProperties = new string[] { "SizeMode" };

        [PropertyGridEditor(TemplateKey = "RadioList")]
        [DashboardDisplayName(DashboardCommon.Localization.DashboardStringId.Viewer_PrintPreview_SizeMode, ": ")]
        public virtual WpfExportSizeMode SizeMode {
            get;
            set;
        }

        internal override void Initialize(DashboardPrintPreviewOptions printPreviewOptions, string title, DashboardItemType? itemType) {
            base.Initialize(printPreviewOptions, title, itemType);
            // Stretch and Zoom map one to one. Any other chart value, None included, becomes
            // WpfExportSizeMode.None.
            switch(printPreviewOptions.ChartSizeMode) {
                case ChartExportSizeMode.Stretch:
                    SizeMode = WpfExportSizeMode.Stretch;
                    break;
                case ChartExportSizeMode.Zoom:
                    SizeMode = WpfExportSizeMode.Zoom;
                    break;
                default:
                    SizeMode = WpfExportSizeMode.None;
                    break;
            }
        }
        internal override DashboardPrintPreviewOptions GetOptions() {
            DashboardPrintPreviewOptions options = base.GetOptions();
            // This is the inverse of the mapping in Initialize, so Stretch, Zoom and None survive
            // a round trip. Any other WPF value is written as ChartExportSizeMode.None.
            switch(SizeMode) {
                case WpfExportSizeMode.Stretch:
                    options.ChartSizeMode = ChartExportSizeMode.Stretch;
                    break;
                case WpfExportSizeMode.Zoom:
                    options.ChartSizeMode = ChartExportSizeMode.Zoom;
                    break;
                default:
                    options.ChartSizeMode = ChartExportSizeMode.None;
                    break;
            }
            return options;
        }
        protected override List<string> GetProperties() {
            // The order is title properties, then the chart size mode, then the filter properties.
            List<string> properties = new List<string>();
            properties.AddRange(TitlePrintPreviewPropertiesViewModel.TitleProperties);
            properties.AddRange(ChartProperties);
            properties.AddRange(DashboardPrintPreviewPropertiesViewModel.FilterProperties);
            return properties;
        }
    }
}
