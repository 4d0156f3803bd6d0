/*
 * Holds one line of tooltip text with its font weight, which defaults to FontWeights.Normal.
 */
using System.Windows;

namespace DevExpress.DashboardWpf.Internal {
	public class TooltipItem {
		public virtual string Text { get; set; }
		public virtual FontWeight FontWeight { get; set; }
		public TooltipItem(string text) : this(text, FontWeights.Normal) { }
		public TooltipItem(string text, FontWeight fontWeight) {
			Text = text;
			FontWeight = fontWeight;
		}
	}
}
