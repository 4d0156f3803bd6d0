/*
 * Virtualizes a list of cards: only containers for items the viewport covers are realized, each
 * placed at bounds that the view model's Arranger computes, and the panel serves as IScrollInfo
 * for its ScrollViewer. MeasureOverride walks cells from the current offset, realizing containers
 * through the ItemContainerGenerator and recording their indices in visibleIndices, then
 * CleanUpItems discards every other container. The first realized container's size is handed to
 * the view model once, after which the Arranger supplies the extent and the card bounds. Scroll
 * commands only clamp and store the offset and invalidate measure, and ArrangeOverride shifts each
 * card by that offset.
 */
using System;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Core.Native;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace DevExpress.DashboardWpf.Internal {
    public class CardsPanel : VirtualizingPanel, IScrollInfo {
        /// <summary>
        /// Pixels moved by one mouse-wheel step, three times the line step.
        /// </summary>
        const double _mouseWheelDelta = 48.0;
        /// <summary>
        /// Pixels moved by each LineUp, LineDown, LineLeft and LineRight call.
        /// </summary>
        const double _scrollLineDelta = 16.0;
        /// <summary>
        /// Unbounded measure size given to children by default, so each card reports its natural
        /// size.
        /// </summary>
        static Size InfiniteSize = new Size(double.PositiveInfinity, double.PositiveInfinity);

        /// <summary>
        /// Set once the first realized container has been measured and its size passed to
        /// ViewModel.Update; until then the Arranger is not asked for bounds or extent during
        /// measure. ResetCaches clears it.
        /// </summary>
        bool cellSizeCalculated;
        /// <summary>
        /// Lazily cached item count; null means it has to be recounted from the owner's
        /// ItemsSource.
        /// </summary>
        int? itemsCount;
        /// <summary>
        /// Indices realized in the latest measure pass, stored as both key and value; CleanUpItems
        /// removes every child whose index is not in it.
        /// </summary>
        Hashtable visibleIndices;

        #region IScrollInfo Members
        /// <summary>
        /// Scroll state in content pixels: _Extent is the Arranger's virtual size, _Viewport the
        /// visible size and _Offset the viewport's top-left corner. VerifyScrollData writes all
        /// three together.
        /// </summary>
        Size _Extent = new Size(0, 0);
        Vector _Offset = new Vector(0.0, 0.0);
        Size _Viewport = new Size(0, 0);

        public bool CanHorizontallyScroll {
            get;
            set;
        }

        public bool CanVerticallyScroll {
            get;
            set;
        }

        public double ExtentHeight {
            get { return _Extent.Height; }
        }

        public double ExtentWidth {
            get { return _Extent.Width; }
        }

        public double HorizontalOffset {
            get { return _Offset.X; }
        }

        /// <summary>
        /// Told to refresh its scroll bars by VerifyScrollData each time extent and viewport are
        /// recomputed.
        /// </summary>
        public ScrollViewer ScrollOwner {
            get;
            set;
        }

        public double VerticalOffset {
            get { return _Offset.Y; }
        }

        public double ViewportHeight {
            get { return _Viewport.Height; }
        }

        public double ViewportWidth {
            get { return _Viewport.Width; }
        }

        /// <summary>
        /// If DataContext is itself a FrameworkElement, that element's DataContext is used;
        /// otherwise DataContext itself. The result is null when it does not implement
        /// IKpiItemViewModel.
        /// </summary>
        protected IKpiItemViewModel ViewModel {
            get {
                var viewModel = MayBe.Return(DataContext as FrameworkElement, x => x.DataContext, () => DataContext);
                return viewModel as IKpiItemViewModel;
            }
        }

        /// <summary>
        /// Counted once and cached; only a Reset notification, through ResetCaches, clears the
        /// cached value.
        /// </summary>
        public int ItemsCount {
            get {
                if (!itemsCount.HasValue) {
                    itemsCount = GetItemsCount();
                }

                return itemsCount.Value;
            }
        }

        /// <summary>
        /// Counts by enumerating the items owner's ItemsSource; gives 0 when there is no owner or
        /// no ItemsSource.
        /// </summary>
        int GetItemsCount() {
            return MayBe.Return(MayBe.With(ItemsControl.GetItemsOwner(this), x => x.ItemsSource), x => x.Cast<object>().Count(), () => 0);
        }

        /// <summary>
        /// Line, wheel and page commands all go through SetVerticalOffset or SetHorizontalOffset,
        /// which clamp the target, so scrolling past either end stops at that end.
        /// </summary>
        public void LineDown() {
            SetVerticalOffset(VerticalOffset + _scrollLineDelta);
        }

        public void LineLeft() {
            SetHorizontalOffset(HorizontalOffset - _scrollLineDelta);
        }

        public void LineRight() {
            SetHorizontalOffset(HorizontalOffset + _scrollLineDelta);
        }

        public void LineUp() {
            SetVerticalOffset(VerticalOffset - _scrollLineDelta);
        }

        /// <summary>
        /// Maps the descendant's rectangle into this panel, shifts it into content coordinates,
        /// picks a new offset per axis with ComputeScrollOffset and returns the part left visible
        /// relative to the viewport. Empty rectangles and visuals that are not proper descendants
        /// give Rect.Empty.
        /// </summary>
        public Rect MakeVisible(Visual visual, Rect rectangle) {
            if (rectangle.IsEmpty || visual == null || visual == this || !this.IsAncestorOf(visual))
                return Rect.Empty;
            rectangle = visual.TransformToAncestor(this).TransformBounds(rectangle);

            // The current viewport in content space
            var viewportRect = new Rect(HorizontalOffset, VerticalOffset, ViewportWidth, ViewportHeight);

            // Children are arranged already shifted by the scroll offset, so adding the offset
            // back gives content coordinates comparable with viewportRect.
            rectangle.X += viewportRect.X;
            rectangle.Y += viewportRect.Y;

            // Compute the offset (how far to scroll)
            viewportRect.X = ComputeScrollOffset(viewportRect.Left, viewportRect.Right, rectangle.Left, rectangle.Right);
            viewportRect.Y = ComputeScrollOffset(viewportRect.Top, viewportRect.Bottom, rectangle.Top, rectangle.Bottom);

            SetHorizontalOffset(viewportRect.X);
            SetVerticalOffset(viewportRect.Y);

            // Clip the rect to the new viewport.
            rectangle.Intersect(viewportRect);

            // Return the visible area relative to the viewport.
            rectangle.X -= viewportRect.X;
            rectangle.Y -= viewportRect.Y;

            return rectangle;
        }

        public void MouseWheelDown() {
            SetVerticalOffset(VerticalOffset + _mouseWheelDelta);
        }

        public void MouseWheelLeft() {
            SetHorizontalOffset(HorizontalOffset - _mouseWheelDelta);
        }

        public void MouseWheelRight() {
            SetHorizontalOffset(HorizontalOffset + _mouseWheelDelta);
        }

        public void MouseWheelUp() {
            SetVerticalOffset(VerticalOffset - _mouseWheelDelta);
        }

        public void PageDown() {
            SetVerticalOffset(VerticalOffset + ViewportHeight);
        }

        public void PageLeft() {
            SetHorizontalOffset(HorizontalOffset - ViewportWidth);
        }

        public void PageRight() {
            SetHorizontalOffset(HorizontalOffset + ViewportWidth);
        }

        public void PageUp() {
            SetVerticalOffset(VerticalOffset - ViewportHeight);
        }

        /// <summary>
        /// Clamps to the range from 0 to ExtentWidth - ViewportWidth; Math.Max is applied last, so
        /// a viewport wider than the extent gives 0. Example: extent 1000, viewport 300, requested
        /// 850 gives 700.
        /// </summary>
        public void SetHorizontalOffset(double offset) {
            offset = Math.Max(0, Math.Min(offset, ExtentWidth - ViewportWidth));

            // An unchanged offset returns early, so no extra measure pass is queued.
            if (offset == _Offset.X)
                return;

            _Offset.X = offset;
            // Containers are realized in MeasureOverride, so a new offset needs a fresh measure,
            // not only an arrange.
            this.InvalidateMeasure();
        }

        public void SetVerticalOffset(double offset) {
            offset = Math.Max(0, Math.Min(offset, ExtentHeight - ViewportHeight));

            if (offset == VerticalOffset)
                return;

            _Offset.Y = offset;
            this.InvalidateMeasure();
        }
        #endregion

        /// <summary>
        /// Places each realized child at the Arranger's card bounds for its item index, minus the
        /// scroll offset. Example: a card with Top 400 and VerticalOffset 350 is arranged at y 50.
        /// The child's MaxWidth is capped to the card width, and the viewport size is returned.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize) {
            if (ViewModel == null || InternalChildren.Count == 0) return base.ArrangeOverride(finalSize);
            var childrenList = InternalChildren;
			for (int i = 0; i < childrenList.Count; i++) {
                var child = childrenList[i];
                if (child == null) continue;

                // The Arranger works by item index, so the container is mapped back to its item
                // through the owner's generator rather than by its position among the children.
                var itemIndex = ItemsControl.GetItemsOwner(this).ItemContainerGenerator.IndexFromContainer(child);

                var cellBounds = ViewModel.Arranger.CalcCardBounds(itemIndex);

                child.Arrange(new Rect(cellBounds.Left - HorizontalOffset, cellBounds.Top - VerticalOffset, cellBounds.Width, cellBounds.Height));
                (child as FrameworkElement).MaxWidth = cellBounds.Width;
            }

            return _Viewport;
        }

        void LinkContainerToItem(DependencyObject container, object item) {
            container.SetValue(FrameworkElement.DataContextProperty, item);
        }

        /// <summary>
        /// GaugesPanel and PiesPanel override this to measure at a fixed or view-model-defined
        /// size; here the constraint argument is not used.
        /// </summary>
        protected virtual void MeasureChild(UIElement child, Size constraint) {
            child.Measure(InfiniteSize);
        }

        /// <summary>
        /// Realizes the containers that the current viewport covers and returns the extent. On the
        /// first pass no cell size is known, so the first realized container is measured and its
        /// size handed to ViewModel.Update, and scroll data then comes from the Arranger's virtual
        /// size.
        /// </summary>
        protected override Size MeasureOverride(Size constraint) {
            if (ViewModel == null)
                return base.MeasureOverride(constraint);

            // With a known cell size, extent and viewport are refreshed before the walk so that
            // the offsets used below are already clamped by VerifyScrollData.
            if (cellSizeCalculated) {
                System.Drawing.Size arrangerSize = ViewModel.Arranger.GetVirtualSize(DashboardCommonHelper.ConvertSize(constraint));
                VerifyScrollData(constraint, new Size(arrangerSize.Width, arrangerSize.Height));
            }
            // Rebuilt on every pass; only indices added during this walk survive CleanUpItems.
            visibleIndices = new Hashtable();
            UIElementCollection children = InternalChildren;
            bool newRow = false;
            bool newColumn = false;
            bool eof = false;

            // The walk position (left, top) starts at the viewport's top-left in content pixels
            // and moves by whole item sizes; the outer loop runs while either coordinate is still
            // within the viewport plus two item margins.
            int top = ((int)VerticalOffset);
            int left = (int)HorizontalOffset;
            var measuredIndices = new HashSet<int>();

            while (((top <= VerticalOffset + constraint.Height + 2 * ViewModel.Arranger.ItemMargin.Height)
                || (left <= HorizontalOffset + constraint.Width + 2 * ViewModel.Arranger.ItemMargin.Width))
                && ItemsCount > 0) {

                // Hit-tests the Arranger at the walk position; a result at or past ItemsCount ends
                // the pass.
                var firstVisibleIndex = GetFirstVisibleIndex(left, top);
                if (ItemsCount <= firstVisibleIndex)
                    break;
                var position = ItemContainerGenerator.GeneratorPositionFromIndex(firstVisibleIndex);
                if (eof)
					break;
                newColumn = false;
                newRow = false;
                int currentIndex = firstVisibleIndex;
                // The third argument lets the generator start at an item that is already realized,
                // so existing containers are returned again by GenerateNext instead of being
                // skipped.
                using (ItemContainerGenerator.StartAt(position, GeneratorDirection.Forward, true)) {
                    while (true) {
                        // Reaching an index already measured in this pass ends the walk: eof is
                        // set, the repeated check leaves the inner loop, and the outer loop stops
                        // on eof.
                        if (measuredIndices.Contains(currentIndex)) {
                            if (eof) {
                                break;
                            } else {
                                eof = true;
                                continue;
                            }
                        }

                        if (cellSizeCalculated) {
                            measuredIndices.Add(currentIndex);
                            var cellBounds = ViewModel.Arranger.CalcCardBounds(currentIndex);
                            // newColumn is set when the card starts more than one item margin past
                            // the viewport's right edge, newRow when it starts more than one
                            // margin below the bottom edge.
                            if (HorizontalOffset + constraint.Width < cellBounds.Left - ViewModel.Arranger.ItemMargin.Width) {
                                newColumn = true;
                            }
                            if (VerticalOffset + constraint.Height < cellBounds.Top - ViewModel.Arranger.ItemMargin.Height) {
                                newRow = true;
                            }
                            // On newColumn the walk goes back to the viewport's left edge one item
                            // height lower; on newRow it moves one item width right and back to
                            // the viewport's top. Either way the outer loop hit-tests the new
                            // position. Example: offsets (0, 0), item size 200x120: newColumn
                            // moves the walk to (0, 120).
                            if (newColumn) {
                                left = (int)HorizontalOffset;
                                top += ViewModel.Arranger.ItemSize.Height;
                                break;
                            } else if (newRow) {
                                left += ViewModel.Arranger.ItemSize.Width;
                                top = (int)VerticalOffset;
                                break;
                            }
                        }
                        // Recorded before generation so CleanUpItems keeps this index's container.
                        if (!visibleIndices.Contains(currentIndex)) {
                            visibleIndices[currentIndex] = currentIndex;
                        }
                        bool newlyRealized;

                        // Only newly realized containers are added, prepared and measured;
                        // containers that already existed are reused as they are.
                        UIElement child = ItemContainerGenerator.GenerateNext(out newlyRealized) as UIElement;
                        if (child == null) {
                            if (eof) {
                                break;
                            }
                            eof = true;
                            break;
                        } else {
                            if (newlyRealized) {
                                AddInternalChild(child);
                                ItemContainerGenerator.PrepareItemContainer(child);
                                MeasureChild(child, constraint);
                            }
                            // Only the first container reaching this point sets the cell size: its
                            // DesiredSize and the item count go to ViewModel.Update, and the
                            // extent is taken from the Arranger at once.
                            if (!cellSizeCalculated) {
                                cellSizeCalculated = true;
                                ViewModel.Update(DashboardCommonHelper.ConvertSize(child.DesiredSize), ItemsCount);
                                System.Drawing.Size arrangerSize = ViewModel.Arranger.GetVirtualSize(DashboardCommonHelper.ConvertSize(constraint));
                                VerifyScrollData(constraint, new Size(arrangerSize.Width, arrangerSize.Height));
                                // When the walk did not start at the content origin, the walk
                                // restarts from the now clamped offsets and the indices recorded
                                // so far are cleared.
                                if (top != 0 || left != 0) {
                                    top = (int)VerticalOffset;
                                    left = (int)HorizontalOffset;
                                    visibleIndices.Clear();
                                    break;
                                }
                            }
                            currentIndex++;
                        }
                        // Passing the last item ends the whole pass through eof.
                        if (ItemsCount <= currentIndex) {
                            eof = true;
                            break;
                        }
                    }
                }
            }

            // With no cell size known, the constraint is used as both viewport and extent.
            if (!cellSizeCalculated) {
                VerifyScrollData(constraint, constraint);
            }
            // Runs only after the walk, so visibleIndices holds every index realized in this pass.
            CleanUpItems();

            // Measure reports the extent as desired size, while ArrangeOverride returns the
            // viewport.
            return _Extent;
        }

        protected override void OnClearChildren() {
            base.OnClearChildren();
        }

        /// <summary>
        /// Only a Reset clears the cached count and the cell size; other changes go to the base
        /// class and leave both caches as they are.
        /// </summary>
        protected override void OnItemsChanged(object sender, ItemsChangedEventArgs args) {
            base.OnItemsChanged(sender, args);
            if (args.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset) {
                ResetCaches();
            }
        }

        void ResetCaches() {
            itemsCount = null;
            cellSizeCalculated = false;
        }

        /// <summary>
        /// Returns 0 while no child is realized; otherwise a negative hit index from the Arranger
        /// is raised to 0.
        /// </summary>
        int GetFirstVisibleIndex(int horizontalOffset, int verticalOffset) {

            if (InternalChildren.Count == 0)
                return 0;

            return Math.Max(0, ViewModel.Arranger.GetHitCellIndex(new System.Drawing.Point(horizontalOffset, verticalOffset)));
        }

        /// <summary>
        /// Walks backwards so removing a child does not shift the children still to be visited.
        /// Example: children for items 3 to 7 and visibleIndices {5, 6, 7}: the containers for
        /// items 3 and 4 are removed.
        /// </summary>
        void CleanUpItems() {
            var children = InternalChildren;
            var generator = ItemContainerGenerator;
            for (int i = children.Count - 1; i >= 0; i--) {
                var child = children[i];
                var itemIndex = ItemsControl.GetItemsOwner(this).ItemContainerGenerator.IndexFromContainer(child);

                if (!visibleIndices.Contains(itemIndex)) {
                    // An index of -1 means the container maps to no item, so only the panel child
                    // is removed and the generator is not touched.
                    if (itemIndex != -1) {
                        GeneratorPosition generatorPos = ItemContainerGenerator.GeneratorPositionFromIndex(itemIndex);
                        generator.Remove(generatorPos, 1);
                    }
                    RemoveInternalChildRange(i, 1);
                }
            }
        }

        protected override void BringIndexIntoView(int index) {
            base.BringIndexIntoView(index);
        }

        /// <summary>
        /// An infinite viewport side takes the extent's size, so that axis has no scroll range; the
        /// offset is then clamped and the ScrollOwner refreshed. Example: viewport 300 by infinity,
        /// extent 900 by 1200 gives viewport 300 by 1200 and vertical offset 0.
        /// </summary>
        protected void VerifyScrollData(Size viewport, Size extent) {
            if (double.IsInfinity(viewport.Width)) {
                viewport.Width = extent.Width;
            }

            if (double.IsInfinity(viewport.Height)) {
                viewport.Height = extent.Height;
            }

            _Extent = extent;
            _Viewport = viewport;

            // Keep the scroll offset within the newly set extent/viewport
            _Offset.X = Math.Max(0, Math.Min(_Offset.X, ExtentWidth - ViewportWidth));
            _Offset.Y = Math.Max(0, Math.Min(_Offset.Y, ExtentHeight - ViewportHeight));

            if (ScrollOwner != null)
                ScrollOwner.InvalidateScrollInfo();
        }

        /// <summary>
        /// Chooses the new leading offset along one axis. Example: viewport 100 to 400 (size 300),
        /// child 450 to 500: the child is below and not larger, so the result is 500 - 300 = 200,
        /// lining up the child's bottom with the viewport's bottom.
        /// </summary>
        static double ComputeScrollOffset(double topView, double bottomView, double topChild, double bottomChild) {
            // Classify position of the child relative to the viewport
            bool fAbove = topChild < topView && bottomChild < bottomView;
            bool fBelow = bottomChild > bottomView && topChild > topView;
            bool fLarger = (bottomChild - topChild > bottomView - topView);

            // If the child is neither above nor below, keep the current offset.
            if (!fAbove && !fBelow) {
                return topView;
            }

            // If the child is above and smaller than the viewport,
            // or below and larger than the viewport,
            // line up the top of the child with the top of the viewport.
            // Otherwise line up the bottom of the child with the bottom of the viewport.
            if ((fAbove && !fLarger) || (fBelow && fLarger)) {
                return topChild;
            }
            else {
                return bottomChild - (bottomView - topView);
            }
        }
    }
}
