/*
 * Converts a pivot grid event into a PivotDataPointInfo for the data point under it. The cell
 * converter is tried first, and only if it yields no CellInfo is the field-value converter tried;
 * null is returned when neither matches. Each PivotDataPointInfo therefore carries either CellInfo
 * or FieldValueInfo, with the other left null.
 */
using System;
using System.Text;
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.PivotGrid;

namespace DevExpress.DashboardWpf.Internal {
    public class PivotDataPointInfoConverter : EventArgsConverterBase<EventArgs> {
        readonly IEventArgsConverter cellConverter = new EventArgsToCellInfoConverter();
        readonly IEventArgsConverter fieldConverter = new EventArgsToFieldValueInfoConverter();

        protected override object Convert(object sender, EventArgs args) {
            var cellInfo = cellConverter.Convert(sender, args) as CellInfo;
            if(cellInfo != null)
                return new PivotDataPointInfo(cellInfo);
            var fieldValueInfo = fieldConverter.Convert(sender, args) as FieldValueInfo;
            if(fieldValueInfo != null)
                return new PivotDataPointInfo(fieldValueInfo);
            return null;
        }
    }
    public class PivotDataPointInfo {
        public CellInfo CellInfo { get; private set; }
        public FieldValueInfo FieldValueInfo { get; private set; }

        public PivotDataPointInfo(CellInfo cellInfo) {
            CellInfo = cellInfo;
        }
        public PivotDataPointInfo(FieldValueInfo fieldValueInfo) {
            FieldValueInfo = fieldValueInfo;
        }
    }

}
