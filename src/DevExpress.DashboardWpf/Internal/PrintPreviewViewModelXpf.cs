/*
 * Backs the print-preview options dialog for a report built from the dashboard. It holds the
 * report holder and export info passed in, plus a properties view model. Apply converts the edited
 * properties into PDF report options for the item type and regenerates the report through
 * DashboardExportModelConfigurator. Reset and CanReset delegate to the properties.
 */
namespace DevExpress.DashboardWpf.Internal {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using DevExpress.DashboardCommon;
    using DevExpress.DashboardCommon.Native;
    using DevExpress.DashboardCommon.Printing;
    using DevExpress.DashboardCommon.Service;
    using DevExpress.Mvvm;
    using DevExpress.Mvvm.POCO;
    using DevExpress.XtraReports;
    using DevExpress.XtraReports.Localization;
    using DevExpress.XtraReports.UI;

    public class PrintPreviewViewModelXpf : ViewModelBase {
        public XtraReport Report { get { return ReportHolder.Report; } }
        /// <summary>
        /// Resolved on each access from the parent set in the constructor, so DashboardControl also
        /// depends on that parent.
        /// </summary>
        public DashboardViewModelXpf DashboardViewModel { get { return this.GetParentViewModel<DashboardViewModelXpf>(); } }
        public DevExpress.DashboardWpf.DashboardControl DashboardControl { get { return DashboardViewModel.DashboardControl; } }

        public virtual string Caption { get { return ReportLocalizer.GetString(ReportStringId.PrintPreview_RibbonTab_File); } }
        public virtual TitlePrintPreviewPropertiesViewModel Properties { get; set; }
        public IReportHolder ReportHolder { get; private set; }
        public ExportInfo ExportInfo { get; private set; }
        public string ItemType { get; private set; }

        /// <summary>
        /// The tuple's first item is the report holder and its second is the export info used when
        /// the report is updated.
        /// </summary>
        public PrintPreviewViewModelXpf(DashboardViewModelXpf parent, Tuple<IReportHolder, ExportInfo> reportInfo, TitlePrintPreviewPropertiesViewModel properties, string itemType) {
            this.SetParentViewModel(parent);
            ReportHolder = reportInfo.Item1;
            ExportInfo = reportInfo.Item2;
            Properties = properties;
            ItemType = itemType;
        }

        public void ShowOptions() {
            var dialogService = this.GetService<IDialogService>();
            // No commands are passed, and the view model itself is given to the dialog as its
            // content.
            dialogService.ShowDialog((IEnumerable<UICommand>)null, Caption, this);
        }
        public virtual void Apply() {
            UpdateReport();
        }
        public virtual void Reset() {
            Properties.Reset();
        }
        public virtual bool CanReset() {
            return Properties.CanReset();
        }

        /// <summary>
        /// Applies the edited options and the title, and resolves them for the PDF format and this
        /// item type. The resolved options are stored on ExportInfo before UpdateReport, so the
        /// regenerated report uses them.
        /// </summary>
        void UpdateReport() {
            var options = ReportOptionsContainer.Empty;
            options.PrintPreviewOptions = Properties.GetOptions();
            options.Title = Properties.Title;
            var reportOptions = options.GetOptions(ExtendedExportFormat.Pdf, ItemType);
            // The report must implement IReport, or the cast throws.
            var report = (IReport)Report;
            DashboardExportModelConfigurator.UpdateReportOptions(report, reportOptions);
            ExportInfo.ExportOptions = reportOptions;
            DashboardExportModelConfigurator.UpdateReport(report.PrintingSystemBase, DashboardControl, ReportHolder, ExportInfo);
        }
    }
}
