/*
 * Serves the print-preview auto-arrange option for cards, gauges and pies with one view model. The
 * item type decides which of the three per-type options in DashboardPrintPreviewOptions is read by
 * Initialize and written by GetOptions. GetProperties lists the title properties, then this
 * option, then the filter properties.
 */
namespace DevExpress.DashboardWpf.Internal {
    using System.Collections.Generic;
    using System.ComponentModel;
    using DevExpress.DashboardCommon;

    public class KpiPrintPreviewPropertiesViewModel : DashboardItemPrintPreviewPropertiesViewModel {
        /// <summary>
        /// Must match the AutoArrangeContent property name, because GetProperties uses these
        /// strings to choose the properties shown.
        /// </summary>
        public static string[] KpiProperties = new string[] { "AutoArrangeContent" };

        [NotifyParentProperty(true)]
        [DashboardDisplayName(DashboardCommon.Localization.DashboardStringId.Viewer_PrintPreview_AutoArrangeContent, ": ")]
        public virtual bool AutoArrangeContent { get; set; }

        internal override void Initialize(DashboardPrintPreviewOptions printPreviewOptions, string title, DashboardItemType? itemType) {
            base.Initialize(printPreviewOptions, title, itemType);
            // A null item type, or any type other than Card, Gauge or Pie, leaves
            // AutoArrangeContent at its current value.
            if(itemType.HasValue) {
                switch(itemType.Value) {
                    case DashboardItemType.Card:
                        AutoArrangeContent = printPreviewOptions.CardAutoArrangeContent;
                        break;
                    case DashboardItemType.Gauge:
                        AutoArrangeContent = printPreviewOptions.GaugeAutoArrangeContent;
                        break;
                    case DashboardItemType.Pie:
                        AutoArrangeContent = printPreviewOptions.PieAutoArrangeContent;
                        break;
                }
            }
        }
        internal override DashboardPrintPreviewOptions GetOptions() {
            DashboardPrintPreviewOptions options = base.GetOptions();
            // Uses the base ItemType rather than a parameter. When it has no value or names
            // another type, the options come back without an auto-arrange change.
            if(ItemType.HasValue) {
                switch(ItemType.Value) {
                    case DashboardItemType.Card:
                        options.CardAutoArrangeContent = AutoArrangeContent;
                        break;
                    case DashboardItemType.Gauge:
                        options.GaugeAutoArrangeContent = AutoArrangeContent;
                        break;
                    case DashboardItemType.Pie:
                        options.PieAutoArrangeContent = AutoArrangeContent;
                        break;
                }
            }
            return options;
        }
        protected override List<string> GetProperties() {
            // The order is title properties, then the KPI option, then the filter properties.
            List<string> properties = new List<string>();
            properties.AddRange(TitlePrintPreviewPropertiesViewModel.TitleProperties);
            properties.AddRange(KpiProperties);
            properties.AddRange(DashboardPrintPreviewPropertiesViewModel.FilterProperties);
            return properties;
        }
    }
}
