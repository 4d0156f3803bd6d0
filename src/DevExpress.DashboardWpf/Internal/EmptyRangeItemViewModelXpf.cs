/*
 * Implements IRangeItemViewModelXpf with inert answers: it reports itself neither ready nor valid,
 * returns null bounds, empty text and no series points, and rejects every selection range, so a
 * range view can be bound without real data.
 */
using DevExpress.Xpf.Charts;
using System.Collections.Generic;

namespace DevExpress.DashboardWpf.Internal {
	public class EmptyRangeItemViewModelXpf : IRangeItemViewModelXpf {
		public string ArgumentDataMember {
			get { return string.Empty; }
		}
		/// <summary>
		/// Start, End, Min and Max are virtual, so a subclass can supply bounds while keeping the
		/// other inert members.
		/// </summary>
		public virtual object End {
			get { return null; }
		}
		public bool IsContinuousDateTimeScale {
			get { return false; }
		}
		public bool IsQualitativeScale {
			get { return false; }
		}
		public bool IsReady {
			get { return false; }
		}
		public bool IsValid {
			get { return false; }
		}
		public virtual object Max {
			get { return null; }
		}
		public DateTimeMeasureUnit MeasureUnit {
			get { return DateTimeMeasureUnit.Day; }
		}
		public virtual object Min {
			get { return null; }
		}
		public virtual object Start {
			get { return null; }
		}
		public string FormatText(object value) {
			return string.Empty;
		}
		/// <summary>
		/// Comparable and real values do not round-trip: every value maps to 0.0, while
		/// GetRealValue returns the given double itself, so 5.0 comes back as a boxed 5.0.
		/// </summary>
		public double GetComparableValue(object realValue) {
			return 0.0;
		}
		public object GetRealValue(double comparable) {
			return comparable;
		}
		public IEnumerable<IRangeControlSeriesPoint> GetSeriesPoints(object actualAxisY) {
			return new List<IRangeControlSeriesPoint>();
		}
		public bool ValidateSelectionRange(object selectionStart, object selectionEnd) {
			return false;
		}
		public void UpdateScale(double actualWidth) { }
	}
}
