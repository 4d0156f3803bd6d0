// Stand-in for DevExpress.DashboardCommon (DevExpress.Dashboard.v18.2.Core.dll): only the members this library calls.
namespace DevExpress.DashboardCommon.ViewModel {
	public class ValueFormatViewModel {
		public ValueFormatViewModel() {
		}
		public ValueFormatViewModel(NumericFormatViewModel numericFormat) {
			NumericFormat = numericFormat;
		}
		public ValueFormatViewModel(DateTimeFormatViewModel dateTimeFormat) {
			DateTimeFormat = dateTimeFormat;
		}
		public NumericFormatViewModel NumericFormat { get; set; }
		public DateTimeFormatViewModel DateTimeFormat { get; set; }
	}
	/// <summary>
	/// Empty here, while the DevExpress class carries the numeric format's settings.
	/// </summary>
	public class NumericFormatViewModel {
	}
	public class DateTimeFormatViewModel {
	}
}
