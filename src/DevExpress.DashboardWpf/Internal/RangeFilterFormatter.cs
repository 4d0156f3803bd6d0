/*
 * Builds one formatter at construction from a format model chosen by the range filter argument
 * type, and Format passes every value through it. Numeric models are fitted to the data
 * controller's first and last argument values.
 */
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.ViewModel;

namespace DevExpress.DashboardWpf.Internal {
	public class RangeFilterFormatter : DevExpress.DashboardCommon.Viewer.IRangeFilterFormatter {
		readonly FormatterBase formatter;
		readonly ValueFormatViewModel formatModel;
		public ValueFormatViewModel FormatModel { get { return formatModel; } }
		public RangeFilterFormatter(RangeFilterArgumentViewModel argument, DevExpress.DashboardCommon.Viewer.RangeFilterViewerDataController dataController) {
			// String arguments get a default model, and DateTime arguments reuse the axis label
			// format.
			switch (argument.Type) {
				case ChartArgumentType.String:
					formatModel = new ValueFormatViewModel();
					break;
				case ChartArgumentType.DateTime:
					formatModel = argument.AxisXLabelFormat;
					break;
				default:
					formatModel = new ValueFormatViewModel(GetNumericFormatViewModel(argument, dataController));
					break;
			}
			formatter = FormatterBase.CreateFormatter(formatModel);
		}
		public string Format(object value) {
			return formatter.Format(value);
		}
		NumericFormatViewModel GetNumericFormatViewModel(RangeFilterArgumentViewModel argument, DevExpress.DashboardCommon.Viewer.RangeFilterViewerDataController dataController) {
			// Null when there is no axis label format or it has no numeric format.
			NumericFormatViewModel viewModel = argument.AxisXLabelFormat == null ? null : argument.AxisXLabelFormat.NumericFormat;
			// Auto-scales when no numeric format exists; otherwise it updates that format's unit
			// for the argument range.
			return viewModel == null
				? NumericFormatViewModelGenerator.CreateAutoScaleModel(dataController.FirstArgumentValue, dataController.LastArgumentValue)
				: NumericFormatViewModelGenerator.UpdateUnit(viewModel, dataController.FirstArgumentValue, dataController.LastArgumentValue);
		}
	}
}
