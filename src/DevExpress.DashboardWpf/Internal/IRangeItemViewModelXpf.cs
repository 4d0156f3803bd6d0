/*
 * Range filter view model contract for the WPF range control. It covers scale bounds and selection
 * (Min, Max, Start, End), scale kind and readiness flags, text formatting, series points for a
 * given Y axis, selection validation, and scale update from actual width.
 */
using System.Windows;
using DevExpress.Xpf.Charts;
using System.Collections.Generic;
using System.Windows.Controls;
using DevExpress.DashboardCommon.ViewModel;

namespace DevExpress.DashboardWpf.Internal {
	public interface IRangeItemViewModelXpf {
		string ArgumentDataMember { get; }
		object End { get; }
		bool IsContinuousDateTimeScale { get; }
		bool IsQualitativeScale { get; }
		bool IsReady { get; }
		bool IsValid { get; }
		object Max { get; }
		DateTimeMeasureUnit MeasureUnit { get; }
		object Min { get; }
		object Start { get; }
		string FormatText(object value);
		/// <summary>
		/// Pairs with GetRealValue to convert between real axis values and doubles used for range
		/// comparison.
		/// </summary>
		double GetComparableValue(object realValue);
		object GetRealValue(double comparable);
		IEnumerable<IRangeControlSeriesPoint> GetSeriesPoints(object actualAxisY);
		bool ValidateSelectionRange(object selectionStart, object selectionEnd);
		void UpdateScale(double actualWidth);
	}
}
