/*
 * Filters list box items by criteria and keeps checked items across filtering. The compiler
 * descriptor lets a CriteriaOperator be compiled into a predicate over FilterElementData by direct
 * property access. The list box view model splits checked items into visible ones (passing
 * FilterCriteria) and invisible ones (filtered out). When the criteria change, the two sets are
 * merged and split again, and their union is reported as the selection. Loading new data discards
 * both sets.
 */
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.Utils;
using DevExpress.Xpf.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.Data.Filtering;
using DevExpress.DashboardCommon.Printing;
using System.Windows.Documents;
using DevExpress.Data.Utils;
using System.Windows.Controls;
using System.Windows;
namespace DevExpress.DashboardWpf.Internal {
	public class ListBoxDashboardItemCriteriaCompilerDescriptor : CriteriaCompilerDescriptor {
		public override Type ObjectType {
			get {
				return typeof(FilterElementData);
			}
		}
		/// <summary>
		/// Each property path becomes a single Expression.Property access on FilterElementData, so
		/// paths must name one of its properties.
		/// </summary>
		public override System.Linq.Expressions.Expression MakePropertyAccess(System.Linq.Expressions.Expression baseExpression, string propertyPath) {
			return System.Linq.Expressions.Expression.Property(baseExpression, propertyPath);
		}
	}
	public class ListBoxDashboardItemViewModelXpf : FilterElementDashboardItemViewModelXpf<FilterElementData> {
		public override bool IsChecked { get { return ViewModel.ListBoxType == ListBoxDashboardItemType.Checked; } }
		public override DashboardItemType ItemType { get { return DashboardItemType.ListBox; } }
		DashboardCommon.ViewModel.ListBoxDashboardItemViewModel ViewModel {
			get { return (DashboardCommon.ViewModel.ListBoxDashboardItemViewModel)ItemViewModel; }
		}
		public virtual CriteriaOperator FilterCriteria { get; set; }
		DevExpress.Xpf.Core.Locker SelectedItemsLocker { get; set; }
		/// <summary>
		/// Checked items hidden by the current FilterCriteria; they stay in the reported selection
		/// while hidden.
		/// </summary>
		IList<FilterElementData> invisibleCheckedItems = new List<FilterElementData>();
		/// <summary>
		/// Checked items that are currently shown, refreshed from SelectedItems whenever the
		/// selection changes.
		/// </summary>
		IList<FilterElementData> visibleCheckedItems = new List<FilterElementData>();
		public ListBoxDashboardItemViewModelXpf(object parent, string itemName)
			: base(parent, itemName) {
			SelectedItemsLocker = new DevExpress.Xpf.Core.Locker();
		}
		public override void OnSelectedItemsChanged() {
			// The visible set is always refreshed, even while the locker blocks the base
			// notification.
			visibleCheckedItems = WrapSelectedItems(() => SelectedItems).ToList();
			if(!SelectedItemsLocker)
				base.OnSelectedItemsChanged();
		}
		public override DevExpress.DashboardWpf.DashboardLayoutItem CreateLayoutItem() {
			return new DevExpress.DashboardWpf.ListBoxDashboardLayoutItem();
		}
		/// <summary>
		/// Re-partitions every checked item by the new predicate. For example, with A and B checked
		/// and a filter matching only A, SelectedItems becomes [A] and B moves to the invisible
		/// set. Clearing the filter makes both pass, so both are selected and the invisible set
		/// empties.
		/// </summary>
		public virtual void OnFilterCriteriaChanged() {
			Func<FilterElementData, bool> predicate = GetPredicate();
			// Union removes duplicates, so an item present in both sets is counted once.
			IEnumerable<FilterElementData> items = invisibleCheckedItems.Union(visibleCheckedItems);
			SelectedItems = items.Where(x => predicate(x)).ToList();
			invisibleCheckedItems = items.Where(x => !predicate(x)).ToList();
		}
		Func<FilterElementData, bool> GetPredicate() {
			// A null criteria passes every item.
			if(object.Equals(null, FilterCriteria))
				return x => true;
			return CriteriaCompiler.ToPredicate<FilterElementData>(FilterCriteria, new ListBoxDashboardItemCriteriaCompilerDescriptor(), new CriteriaCompilerAuxSettings(false));
		}
		/// <summary>
		/// The reported selection includes the checked items that the filter hides as well as the
		/// visible ones.
		/// </summary>
		protected override object GetSelectedItemsInternal() {
			return invisibleCheckedItems.Union(visibleCheckedItems);
		}
		protected override FilterElementData CreateItem(AxisPoint point) {
			return new FilterElementData(point);
		}
		protected override ObservableCollection<FilterElementData> CreateDataSource(MultiDimensionalData mdData) {
			var retVal = base.CreateDataSource(mdData);
			// In single-selection mode with ShowAllValue on, an element built from the target
			// axis's root point is inserted at index 0.
			if(ShowAllValue && !IsChecked)
				retVal.Insert(0, new FilterElementData(mdData.GetAxis(TargetAxis[0]).RootPoint));
			return retVal;
		}
		protected override void OnDataLoaded(DashboardItemDataInfo result) {
			// Clears the checked sets before the base load runs, so selections from the previous
			// data are not carried into the new one.
			ResetFilter();
			base.OnDataLoaded(result);
		}
		protected virtual void ResetFilter() {
			visibleCheckedItems = new List<FilterElementData>();
			invisibleCheckedItems = new List<FilterElementData>();
		}
	}
}
