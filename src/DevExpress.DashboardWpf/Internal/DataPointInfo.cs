/*
 * Describes the data under the pointer for item mouse-action events. It holds dimension value
 * lists keyed by string and lists of measure and delta strings, all empty at first. They can be
 * filled but not replaced.
 */
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.DashboardWpf.Internal {
	public class DataPointInfo {
		public DataPointInfo() {
			DimensionValues = new Dictionary<string, IList>();
			Measures = new List<string>();
			Deltas = new List<string>();
		}
		public Dictionary<string, IList> DimensionValues { get; private set; }
		public List<string> Measures { get; private set; }
		public List<string> Deltas { get; private set; }
	}
}
