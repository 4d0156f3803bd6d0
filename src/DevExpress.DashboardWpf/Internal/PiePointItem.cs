/*
 * Represents one pie slice for interaction, holding its argument, its owning pie and its
 * presentation data. PointColor is read from Presentation and announced again whenever any
 * presentation property changes.
 */
using System.Windows.Markup;
using System.Windows.Media;
using DevExpress.DashboardCommon.Viewer;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.Xpf.Charts;

namespace DevExpress.DashboardWpf.Internal {
	public class PiePointItem : KpiInteractivityElementBase, IPiePointItem {
		public object Argument { get; set; }
		public PieItem Pie { get; set; }

		[DependsOn("Presentation")]
		public Color PointColor { get { return Presentation.PointColor; } }
		public virtual SeriesPointPresentationData Presentation { get; set; }

		public PiePointItem(KpiItemViewModelXpf owner, AxisPoint axisPoint) : base(owner, axisPoint) {
		}
		/// <summary>
		/// Call this after Presentation is replaced, passing the old value. The old handler is
		/// detached before the new one is attached, so only the current presentation raises
		/// PointColor updates.
		/// </summary>
		protected void OnPresentationChanged(SeriesPointPresentationData oldValue) {
			if(oldValue != null)
				oldValue.PropertyChanged -= OnPresentationPropertyChanged;
			if(Presentation != null)
				Presentation.PropertyChanged += OnPresentationPropertyChanged;
		}
		void OnPresentationPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
			UpdatePresentation();
		}
		void UpdatePresentation() {
			RaisePropertyChanged(() => PointColor);
		}
	}
}
