/*
 * Keeps the treemap's print-preview size mode in step with
 * DashboardPrintPreviewOptions.TreemapSizeMode. Only None and Zoom are mapped in either direction,
 * and ExportSizeModeFilterConverter is attached to the property. GetProperties puts the size mode
 * between the title and filter properties.
 */
namespace DevExpress.DashboardWpf.Internal {
    using System.Collections.Generic;
    using System.ComponentModel;
    using DevExpress.DashboardCommon;
    using DevExpress.Mvvm.DataAnnotations;

    public class TreemapPrintPreviewPropertiesViewModel : DashboardItemPrintPreviewPropertiesViewModel {
        /// <summary>
        /// Must match the SizeMode property name, because GetProperties adds these strings to the
        /// list of shown properties.
        /// </summary>
        public static string[] TreemapProperties = new string[] { "SizeMode" };

        [TypeConverter(typeof(ExportSizeModeFilterConverter))]
        [PropertyGridEditor(TemplateKey = "RadioList")]
        [DashboardDisplayName(DashboardCommon.Localization.DashboardStringId.Viewer_PrintPreview_SizeMode, ": ")]
        public virtual WpfExportSizeMode SizeMode { get; set; }

        internal override void Initialize(DashboardPrintPreviewOptions printPreviewOptions, string title, DashboardItemType? itemType) {
            base.Initialize(printPreviewOptions, title, itemType);
            // Only None and Zoom are handled. Any other TreemapSizeMode leaves SizeMode at its
            // current value.
            switch(printPreviewOptions.TreemapSizeMode) {
                case TreemapExportSizeMode.None:
                    SizeMode = WpfExportSizeMode.None;
                    break;
                case TreemapExportSizeMode.Zoom:
                    SizeMode = WpfExportSizeMode.Zoom;
                    break;
            }
        }
        internal override DashboardPrintPreviewOptions GetOptions() {
            DashboardPrintPreviewOptions options = base.GetOptions();
            // A SizeMode other than None or Zoom, such as Stretch, leaves TreemapSizeMode as the
            // base options hold it.
            switch(SizeMode) {
                case WpfExportSizeMode.None:
                    options.TreemapSizeMode = TreemapExportSizeMode.None;
                    break;
                case WpfExportSizeMode.Zoom:
                    options.TreemapSizeMode = TreemapExportSizeMode.Zoom;
                    break;
            }
            return options;
        }
        protected override List<string> GetProperties() {
            // The order is title properties, then the treemap size mode, then the filter
            // properties.
            List<string> properties = new List<string>();
            properties.AddRange(TitlePrintPreviewPropertiesViewModel.TitleProperties);
            properties.AddRange(TreemapProperties);
            properties.AddRange(DashboardPrintPreviewPropertiesViewModel.FilterProperties);
            return properties;
        }
    }
}
