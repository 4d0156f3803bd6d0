// Stand-in for DevExpress.XtraPrinting (DevExpress.Printing.v18.2.Core.dll) and DevExpress.XtraReports (DevExpress.XtraReports.v18.2.dll): only the members this library calls.
namespace DevExpress.XtraPrinting {
	public interface IPrintable {
	}
	// Builds and renders documents in the real product; here it is only the object a report carries.
	public class PrintingSystemBase {
	}
}
namespace DevExpress.XtraReports {
	using DevExpress.XtraPrinting;
	public interface IReport {
		PrintingSystemBase PrintingSystemBase { get; }
	}
}
namespace DevExpress.XtraReports.UI {
	using DevExpress.XtraPrinting;
	public class XtraReport : IReport {
		readonly PrintingSystemBase printingSystem = new PrintingSystemBase();
		PrintingSystemBase IReport.PrintingSystemBase { get { return printingSystem; } }
	}
}
namespace DevExpress.XtraReports.Localization {
	public enum ReportStringId { PrintPreview_RibbonTab_File }
	public static class ReportLocalizer {
		public static string GetString(ReportStringId id) {
			switch(id) {
				case ReportStringId.PrintPreview_RibbonTab_File: return "Print Preview";
				default: return id.ToString();
			}
		}
	}
}
