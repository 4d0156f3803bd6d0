/*
 * Abstract view model for KPI items such as cards and gauges. A loaded data result is stored in
 * DataInfo, and OnDataInfoChanged rebuilds ItemsSource from it through the subclass's
 * GetDataSource. Element mouse events flow back here to maintain the highlighted list and to turn
 * clicks and double clicks into axis-point tuples. A double click sets a flag that stops later
 * mouse-ups from acting as clicks until the next data load. Selection is pushed onto the elements
 * by matching axis points. Client-state preparation records the scroll position of any visible
 * scroll bars.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.Service;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.Utils;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.Xpf.Core.Native;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;

namespace DevExpress.DashboardWpf.Internal {
	public abstract class KpiItemViewModelXpf : BaseDashboardItemViewModelXpf, IKpiItemViewModel {
		/// <summary>
		/// Set after a handled double click so the following mouse-up is not treated as a click;
		/// reset in OnDataLoaded.
		/// </summary>
		bool suppressInteractivity;
		protected KpiItemViewModelXpf(object parent, string itemName) : base(parent, itemName) {
			// Calls the virtual factory from the base constructor. A subclass override therefore
			// runs before the subclass's own constructor body and cannot rely on fields that body
			// sets.
			Arranger = CreateCardContentArranger();
		}
		public virtual DashboardItemDataInfo DataInfo { get; set; }
		public virtual IEnumerable ItemsSource { get; set; }
		protected ContentArrangementMode ArrangementMode { get { return ItemViewModel.ContentDescription.ArrangementMode; } }
		protected int LineCount { get { return ItemViewModel.ContentDescription.LineCount; } }
		/// <summary>
		/// Passes the layout size and item count to the arranger, together with the arrangement
		/// mode, line count and caption flag from the item's content description.
		/// </summary>
		void IKpiItemViewModel.Update(System.Drawing.Size size, int itemsCount) {
			Arranger.Update(size, itemsCount, ArrangementMode, LineCount, ShowCaption);
		}
		ICardContentArranger IKpiItemViewModel.Arranger { get { return Arranger; } }
		public CardContentArrangerXpf Arranger { get; protected set; }
		public void OnMouseDoubleClick(IKpiInteractivityElement sender, EventToCommandEventArgs args) {
			// The button check and double-click processing only run when the base check accepts
			// the mouse-button args. The data-point notification below is raised in every case.
			if(CheckMouseButtonEventArgs((MouseButtonEventArgs)args.EventArgs)) {
				AxisPointTuple tuple = GetAxisPointTuple(sender, args);
				if(tuple != null) {
					ProcessMouseDoubleClick(args.Cast<MouseButtonEventArgs>(), tuple);
					// The double click has already been processed, so the click that ends with the
					// next mouse-up must not apply a second selection.
					suppressInteractivity = true;
				}
			}
			// The data-point info is passed as a delegate and is not computed here.
			RaiseMouseDoubleClick(() => GetDataPointInfo(sender, args));
		}
		public void OnMouseLeave(IKpiInteractivityElement sender, EventToCommandEventArgs args) {
			// Un-highlights every element highlighted so far and empties the list.
			highlighted.ForEach(x => x.IsHighlighted = false);
			highlighted.Clear();
		}
		public void OnMouseMove(IKpiInteractivityElement sender, EventToCommandEventArgs args) {
			// The highlight is cleared on every move, so at most the element under the pointer
			// stays highlighted. When highlighting is disabled, nothing is highlighted.
			highlighted.ForEach(x => x.IsHighlighted = false);
			highlighted.Clear();
			if(IsHighlightEnabled)
				OnMouseMoveOverride(sender, args);
			RaiseMouseMove(() => GetDataPointInfo(sender, args));
		}
		public void OnMouseUp(IKpiInteractivityElement sender, EventToCommandEventArgs args) {
			// A click is only processed while no double click has suppressed it and the button
			// args pass the base check.
			if(!suppressInteractivity && CheckMouseButtonEventArgs((MouseButtonEventArgs)args.EventArgs)) {
				AxisPointTuple tuple = GetAxisPointTuple(sender, args);
				if(tuple != null)
					ProcessMouseClick(new List<AxisPointTuple> { tuple });
			}
			RaiseMouseUp(() => GetDataPointInfo(sender, args));
		}
		public void OnMouseDown(IKpiInteractivityElement sender, EventToCommandEventArgs args) {
			RaiseMouseDown(() => GetDataPointInfo(sender, args));
		}
		protected virtual Point GetPosition(IKpiInteractivityElement sender, EventToCommandEventArgs args) {
			// The default position is the origin (0,0).
			return new Point();
		}
		protected virtual AxisPointTuple GetAxisPointTuple(IKpiInteractivityElement sender, EventToCommandEventArgs args) {
			// By default an element yields a tuple with its single axis point.
			return new AxisPointTuple(sender.AxisPoint);
		}
		protected override DashboardItemDataInfo LoadDataCore(XpfItemState state) {
			return XpfDataService.GetDashboardItemData(state);
		}
		protected void OnDataInfoChanged(DashboardItemDataInfo oldValue) {
			ItemsSource = GetDataSource(DataInfo);
		}
		public abstract DataPointInfo GetDataPointInfo(IKpiInteractivityElement sender, EventToCommandEventArgs args);
		protected override void OnDataLoaded(DashboardItemDataInfo result) {
			// Stores the result, which then rebuilds ItemsSource through OnDataInfoChanged.
			DataInfo = result;
			// New data re-enables click handling after a double click.
			suppressInteractivity = false;
		}
		protected virtual void OnMouseMoveOverride(IKpiInteractivityElement sender, EventToCommandEventArgs args) {
			SetHighlighted(sender, true);
		}
		/// <summary>
		/// Records highlighted elements in the list so that the next move or leave can reset them.
		/// </summary>
		protected void SetHighlighted(IKpiInteractivityElement sender, bool isHighlighted) {
			sender.IsHighlighted = isHighlighted;
			if(isHighlighted)
				highlighted.Add(sender);
			else
				highlighted.Remove(sender);
		}
		protected override void SetSelection(List<AxisPointTuple> values) {
			base.SetSelection(values);
			// Only the first axis point of each tuple is compared. For example, tuples (P1,Q1) and
			// (P2) select the elements whose axis point is P1 or P2.
			List<AxisPoint> selectedAxisPoints = values.Select(p => p.AxisPoints[0]).ToList();
			// Each entry of ItemsSource is cast to IKpiInteractivityElement, and every element's
			// flag is overwritten. Elements missing from the selection are therefore deselected.
			foreach(IKpiInteractivityElement element in ItemsSource)
				element.IsSelected = selectedAxisPoints.Contains(element.AxisPoint);
		}
		protected abstract IEnumerable GetDataSource(DashboardItemDataInfo dataInfo);
		/// <summary>
		/// Elements currently highlighted, so a later move or leave can clear them in one pass.
		/// </summary>
		readonly List<IKpiInteractivityElement> highlighted = new List<IKpiInteractivityElement>();
		protected virtual CardContentArrangerXpf CreateCardContentArranger() {
			return new CardContentArrangerXpf();
		}
		protected override void PrepareClientState(ItemViewerClientState state, ILayoutItemProviderService service) {
			base.PrepareClientState(state, service);
			// Uses the first ScrollViewer found under the item's framework element, which must
			// exist for the visibility checks below.
			ScrollViewer scrollViewer = LayoutHelper.FindElementByType<ScrollViewer>(service.FrameworkElement);
			// A scrolling state is only recorded for a direction whose scroll bar is currently
			// visible.
			if(scrollViewer.ComputedHorizontalScrollBarVisibility == Visibility.Visible)
				state.HScrollingState = GetScrollingState(scrollViewer, System.Windows.Controls.Orientation.Horizontal, scrollViewer.ExtentWidth);
			if(scrollViewer.ComputedVerticalScrollBarVisibility == Visibility.Visible)
				state.VScrollingState = GetScrollingState(scrollViewer, System.Windows.Controls.Orientation.Vertical, scrollViewer.ExtentHeight);
		}
		/// <summary>
		/// Finds a visible scroll bar of the given orientation. PositionRatio is the bar's value
		/// divided by the extent, so a value of 150 over an extent of 600 gives 0.25. The bar size
		/// is its thickness: height for a horizontal bar, width for a vertical one. Returns null
		/// when no matching bar is found.
		/// </summary>
		ScrollingState GetScrollingState(FrameworkElement element, System.Windows.Controls.Orientation orientation, double extentSize) {
			ScrollBar scrollBar = LayoutHelper.FindElement(element, c => {
				ScrollBar bar = c as ScrollBar;
				return bar != null && bar.Visibility == Visibility.Visible && bar.Orientation == orientation;
			}) as ScrollBar;
			if(scrollBar != null)
				return new ScrollingState {
					PositionRatio = scrollBar.Value / extentSize,
					VirtualSize = (int)extentSize,
					ScrollBarSize = orientation == System.Windows.Controls.Orientation.Horizontal ? (int)scrollBar.ActualHeight : (int)scrollBar.ActualWidth
				};
			return null;
		}
	}
}
