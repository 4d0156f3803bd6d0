/*
 * Adapts a CardContentArranger to the ICardContentArranger interface, passing bounds, hit testing
 * and sizing calls straight through to it.
 */
using System.Drawing;
using DevExpress.DashboardCommon.Viewer;

namespace DevExpress.DashboardWpf.Internal {
	public class CardContentArrangerXpf : ICardContentArranger {
		readonly CardContentArranger arranger = new CardContentArranger();
		public Rectangle CalcCardBounds(int index) {
			return arranger.CalcCardBounds(index);
		}
		public Size GetVirtualSize(Size size) {
			// The second argument is always passed as zero here.
			return arranger.GetVirtualSize(size, 0);
		}
		public int GetHitCellIndex(Point point) {
			return arranger.GetHitCellIndex(point);
		}
		public Size ItemSize { get { return new System.Drawing.Size(arranger.CellSize.Width, arranger.CellSize.Height); } }
		public Size ItemMargin { get { return arranger.ItemMargin; } }
		public void Update(Size size, int itemsCount, DevExpress.DashboardCommon.ContentArrangementMode arrangementMode, int lineCount, bool showCaption) {
			arranger.Update(size, itemsCount, arrangementMode, lineCount);
			// Margins between cards are kept only when the caption is shown; with captions hidden,
			// the arranger is told to ignore them.
			arranger.IgnoreMargins = !showCaption;
		}
	}
}
