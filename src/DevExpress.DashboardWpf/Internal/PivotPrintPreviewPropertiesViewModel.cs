/*
 * Keeps the pivot's print-headers-on-every-page flag in step with DashboardPrintPreviewOptions.
 * Initialize copies it in after the base setup, and GetOptions writes it onto the options from the
 * base. GetProperties lists the title properties, then this flag, then the filter properties.
 */
namespace DevExpress.DashboardWpf.Internal {
    using System.Collections.Generic;
    using DevExpress.DashboardCommon;

    public class PivotPrintPreviewPropertiesViewModel : DashboardItemPrintPreviewPropertiesViewModel {
        /// <summary>
        /// Must match the PrintHeadersOnEveryPage property name, because GetProperties uses these
        /// strings to choose the properties shown.
        /// </summary>
        public static string[] PivotProperties = new string[] { "PrintHeadersOnEveryPage" };

        [DashboardDisplayName(DashboardCommon.Localization.DashboardStringId.Viewer_PrintPreview_PrintHeadersOnEveryPage, ": ")]
        public virtual bool PrintHeadersOnEveryPage { get; set; }

        internal override void Initialize(DashboardPrintPreviewOptions printPreviewOptions, string title, DashboardItemType? itemType) {
            base.Initialize(printPreviewOptions, title, itemType);
            PrintHeadersOnEveryPage = printPreviewOptions.PivotPrintHeadersOnEveryPage;
        }
        internal override DashboardPrintPreviewOptions GetOptions() {
            DashboardPrintPreviewOptions options = base.GetOptions();
            // The flag is copied unconditionally, so the value shown always replaces the stored
            // one.
            options.PivotPrintHeadersOnEveryPage = PrintHeadersOnEveryPage;
            return options;
        }
        protected override List<string> GetProperties() {
            List<string> properties = new List<string>();
            properties.AddRange(TitlePrintPreviewPropertiesViewModel.TitleProperties);
            properties.AddRange(PivotProperties);
            properties.AddRange(DashboardPrintPreviewPropertiesViewModel.FilterProperties);
            return properties;
        }
    }
}
