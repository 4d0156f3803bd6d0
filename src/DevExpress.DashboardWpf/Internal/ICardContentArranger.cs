/*
 * Contracts for card layout: bounds for each card index, item size and margin, virtual size, and
 * hit-testing a point to a cell index.
 */
using System.Drawing;

namespace DevExpress.DashboardWpf.Internal {
	public interface ICardContentArranger {
		Rectangle CalcCardBounds(int index);
		Size ItemSize { get; }
		Size ItemMargin { get; }
		Size GetVirtualSize(Size size);
		int GetHitCellIndex(Point point);
	}
	public interface ICardLayoutData {
		void OnAttached(CardLayoutBehavior behavior);
	}
}
