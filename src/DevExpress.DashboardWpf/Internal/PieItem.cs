/*
 * Models one pie in a pie dashboard item and forwards chart events to its owning view model. It
 * turns mouse events on its view into event arguments that name the pie and the slice under the
 * pointer, found by hit-testing the chart inside the sender. It also raises its minimum width from
 * measured label text so the two widest labels seen so far fit.
 */
#pragma warning disable 1591

namespace DevExpress.DashboardWpf.Internal {
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media;
	using DevExpress.DashboardCommon.ViewerData;
	using DevExpress.Mvvm;
	using DevExpress.Mvvm.Native;
	using DevExpress.Mvvm.UI;
	using DevExpress.Xpf.Charts;
	public class PieItem : KpiInteractivityElementBase, IPieItem {
		public bool IsInteractivityEnabled {
			get { return base.Owner.IsInteractivityEnabled; }
		}
		public object Series { get; set; }
		public bool ShowTitle { get; set; }
		public string Title { get; set; }
		/// <summary>
		/// A new options object is built on every read, with point highlighting on only while the
		/// owner allows interactivity.
		/// </summary>
		public CrosshairOptions CrosshairOptions {
			get {
				return new CrosshairOptions() { HighlightPoints = IsInteractivityEnabled };
			}
		}
		public PieItemViewModelXpf Owner {
			get { return (PieItemViewModelXpf)base.Owner; }
		}
		public virtual double MinWidth { get; set; }
		public virtual double MinHeight { get; set; }
		/// <summary>
		/// Holds at most two widths, the widest labels measured so far.
		/// </summary>
		List<double> maxLabelWidths = new List<double>();
		public PieItem(PieItemViewModelXpf owner, AxisPoint axisPoint) : base(owner, axisPoint) { }
		public virtual void OnBoundDataChanged(EventToCommandEventArgs args) {
			Owner.OnBoundDataChanged(args);
		}
		public virtual void OnCustomDrawSeriesPoint(EventToCommandEventArgs args) {
			Owner.OnCustomDrawSeriesPoint(args);
		}
		public virtual void OnToolTipOpening(EventToCommandEventArgs args) {
			Owner.OnToolTipOpening(args);
		}
		/// <summary>
		/// The sender must be a FrameworkElement or the cast throws; when no chart is found or the
		/// pointer is not over a point, PiePoint stays null.
		/// </summary>
		public object CreatePieItemMouseEventArgs(EventToCommandEventArgs args) {
			ChartControl chart = LayoutTreeHelper.GetVisualChildren((FrameworkElement)args.Sender).OfType<ChartControl>().FirstOrDefault();
			PiePointItem piePoint = null;
			var original = args.Cast<MouseEventArgs>();
			if(chart != null) {
				Point point = original.GetPosition(chart);
				SeriesPoint seriesPoint = chart.CalcHitInfo(point).SeriesPoint;
				// The slice comes from the point's Tag, so a point whose Tag is not a PiePointItem
				// also yields null.
				piePoint = seriesPoint.With(x => x.Tag as PiePointItem);
			}
			return new PieItemMouseEventArgs(args.Sender, original) { Pie = this, PiePoint = piePoint };
		}
		/// <summary>
		/// Keeps the two widest labels and sets MinWidth to their sum plus 80, never lowering it;
		/// for widths 30 and 50 it is 130, then 40 replaces 30 and it becomes 170, while 20 or a
		/// width equal to the smaller kept width is ignored.
		/// </summary>
		public void UpdateMinWidth(string label, Control control) {
			var width = MeasureWidth(label, control);
			if(maxLabelWidths.Count < 2 || width > maxLabelWidths.Min()) {
				maxLabelWidths.Add(width);
				if(maxLabelWidths.Count > 2) {
					maxLabelWidths.Remove(maxLabelWidths.Min());
				}
				var result = maxLabelWidths.Sum() + 80;
				if(result > MinWidth) {
					MinWidth = result;
				}
			}
		}
		/// <summary>
		/// Lays the text out with the control's font, direction, size and formatting mode and
		/// returns the width of the resulting text.
		/// </summary>
		private double MeasureWidth(string label, Control control) {
			var typeface = new Typeface(control.FontFamily, control.FontStyle, control.FontWeight, control.FontStretch);
			var formattedText = new FormattedText(
				label, 
				CultureInfo.CurrentCulture, 
				control.FlowDirection,
				typeface,
				control.FontSize,
				control.Foreground,
				new NumberSubstitution() { Substitution = NumberSubstitution.GetSubstitution(control) }, TextOptions.GetTextFormattingMode(control));
			return formattedText.Width;
		}
	}
	/// <summary>
	/// Mouse arguments that also carry the pie and the hit slice, which may be null.
	/// </summary>
	class PieItemMouseEventArgs : ItemMouseEventArgs {
		public PieItem Pie { get; set; }
		public PiePointItem PiePoint { get; set; }
		public PieItemMouseEventArgs(object sender, MouseEventArgs originalEvent) : base(sender, originalEvent) { }
	}
}

#pragma warning restore 1591
