/*
 * Holds a display-ready copy of one dimension's master filter. The constructor copies the name and
 * formats each value into a string once, and both properties are read-only from outside.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.DashboardCommon.Printing;
using DevExpress.DashboardCommon.Service;
namespace DevExpress.DashboardWpf.Internal {
	public class TitleMasterFilterValue {
		string name;
		public string Name {
			get {
				return name;
			}
			private set {
				name = value;
			}
		}
		IList<string> values;
		public IList<string> Values {
			get {
				return values;
			}
			private set {
				values = value;
			}
		}
		public TitleMasterFilterValue(DimensionFilterValues filterValue) {
			Name = filterValue.Name;
			Values = filterValue.Values.Select(val => val.FormatValue()).ToList();
		}
	}
}
