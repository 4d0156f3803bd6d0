/*
 * Presents a card dashboard item in the WPF viewer, building one CardLayoutDataXpf element per
 * axis point from the loaded multidimensional data. When there is data and any card lacks a
 * layout, it hides the cards and shows a localized warning instead. A clicked card is mapped to a
 * DataPointInfo holding its dimension path and its measure or delta IDs, and the card margins are
 * added to the client state.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Localization;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using DevExpress.DashboardCommon.Service;
using DevExpress.DashboardCommon.Viewer;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.Mvvm.POCO;

namespace DevExpress.DashboardWpf.Internal {
	public class CardItemViewModelXpf : KpiItemViewModelXpf {
		public override bool ShowBorder { get { return ViewModel.ShowCaption; } }
		public override DashboardItemType ItemType { get { return DashboardItemType.Card; } }
		public virtual Visibility ShowCards { get; set; }
		public virtual Visibility ShowWarning { get; set; }
		public virtual string WarningMessage { get { return DashboardLocalizer.GetString(DashboardStringId.WarnTooMuchDataForCard); } }
		protected override bool IsVisualInteractivitySupported { get { return true; } }
		CardDashboardItemViewModel ViewModel { get { return (CardDashboardItemViewModel)ItemViewModel; } }
		public CardItemViewModelXpf(object parent, string itemName) : base(parent, itemName) {
			ShowCards = Visibility.Visible;
			ShowWarning = Visibility.Collapsed;
		}
		public override DashboardLayoutItem CreateLayoutItem() {
			return new CardDashboardLayoutItem();
		}
		/// <summary>
		/// The controller returns axis points and their layout data as two parallel lists, so index
		/// i of one matches index i of the other.
		/// </summary>
		protected override IEnumerable GetDataSource(DashboardItemDataInfo dataInfo) {
			var data = new List<IKpiInteractivityElement>();
			if(dataInfo != null) {
				var multiDimensionalData = dataInfo.MDData;
				var controller = new CardViewerDataController(multiDimensionalData, ViewModel, IsDrillUpButtonVisible, false);
				var root = multiDimensionalData.GetAxis(TargetAxis[0]).RootPoint;
				// The callback passed in does nothing.
				var result = controller.GetAxisPointCardLayoutData(t => { });
				var axisPoints = result.Item1;
				var cardLayoutData = result.Item2;
				for(int i = 0; i < axisPoints.Count; i++) {
					data.Add(ViewModelSource.Create(() => new CardLayoutDataXpf(this, cardLayoutData[i], axisPoints[i])));
				}
			}
			// Manual mode needs at least one element and a card whose Layout is null; an empty
			// list is then returned so no cards render. With no data at all, the cards stay
			// visible and the warning stays hidden.
			bool isManual = data.Count > 0 && ViewModel.Cards.Any(card => card.Layout == null);
			ShowCards = isManual ? Visibility.Collapsed : Visibility.Visible;
			ShowWarning = isManual ? Visibility.Visible : Visibility.Collapsed;
			return isManual ? new List<IKpiInteractivityElement>() : data;
		}
		public override IList<string> GetPdfProperties() {
			return PdfPropertiesContainer.ExportToPdfCardsOptions;
		}
		/// <summary>
		/// Adds the element's axis-point path under the "Default" key, then files its measure ID as
		/// a delta or a measure, depending on the matching card's data item type; an ID that
		/// matches no card adds nothing.
		/// </summary>
		public override DataPointInfo GetDataPointInfo(IKpiInteractivityElement sender, EventToCommandEventArgs args) {
			var info = new DataPointInfo();
			var data = (CardLayoutDataXpf)sender;
			var dataPoint = data.AxisPoint;
			if(dataPoint != null) {
				info.DimensionValues.Add("Default", GetDataPointPath(dataPoint));
			}
			foreach(CardViewModel card in ViewModel.Cards) {
				string id = card.ID;
				if(id == data.Data.MeasureID) {
					if(card.DataItemType == KpiElementDataItemType.Delta) {
						info.Deltas.Add(id);
					} else {
						info.Measures.Add(id);
					}
				}
			}
			return info;
		}
		/// <summary>
		/// Replaces any specific state set by the base call with a new dictionary holding the
		/// arranger's horizontal and vertical card margins.
		/// </summary>
		protected override void PrepareClientState(ItemViewerClientState state, ILayoutItemProviderService service) {
			base.PrepareClientState(state, service);
			state.SpecificState = new Dictionary<string, object>();
			((Dictionary<string, object>)state.SpecificState).Add("CardMarginX", Arranger.ItemMargin.Width);
			((Dictionary<string, object>)state.SpecificState).Add("CardMarginY", Arranger.ItemMargin.Height);
		}
	}
}
