/*
 * Base for the visual elements inside a KPI item. Each element carries the axis point it
 * represents, plus highlight and selection flags. It forwards every mouse event to its owning KPI
 * view model and passes itself as the sender. The owner uses the sender's axis point and flags to
 * drive highlighting, selection and data-point reporting.
 */
using System.Windows;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;

namespace DevExpress.DashboardWpf.Internal {
	public abstract class KpiInteractivityElementBase : BindableBase, IKpiInteractivityElement {
		/// <summary>
		/// The owner and axis point are fixed at construction; the private setters keep them from
		/// changing later.
		/// </summary>
		protected KpiInteractivityElementBase(KpiItemViewModelXpf owner, AxisPoint axisPoint) {
			Owner = owner;
			AxisPoint = axisPoint;
		}
		public KpiItemViewModelXpf Owner { get; private set; }
		public AxisPoint AxisPoint { get; private set; }
		/// <summary>
		/// Highlight and selection flags, set by the owner in response to mouse moves and selection
		/// changes.
		/// </summary>
		public virtual bool IsHighlighted { get; set; }
		public virtual bool IsSelected { get; set; }
		public void MouseDoubleClick(EventToCommandEventArgs args) {
			Owner.OnMouseDoubleClick(this, args);
		}
		public void MouseDown(EventToCommandEventArgs args) {
			Owner.OnMouseDown(this, args);
		}
		public void MouseLeave(EventToCommandEventArgs args) {
			Owner.OnMouseLeave(this, args);
		}
		public void MouseMove(EventToCommandEventArgs args) {
			Owner.OnMouseMove(this, args);
		}
		public void MouseUp(EventToCommandEventArgs args) {
			Owner.OnMouseUp(this, args);
		}
	}
}
