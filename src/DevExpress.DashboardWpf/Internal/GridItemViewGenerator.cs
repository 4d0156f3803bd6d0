/*
 * Behavior for a GridControl that, on Initialized, creates the grid's view from GridViewTemplate
 * unless a view is already set, and asks the grid's DataContext view model to best-fit columns
 * whenever the column collection changes. Both event subscriptions are made in OnAttached and
 * removed in OnDetaching.
 */
using DevExpress.Mvvm.UI.Native;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Grid;
using System;
using System.Windows;
using DevExpress.Mvvm.Native;
using System.Collections.Specialized;
using DevExpress.Xpf.Core;
using System.Windows.Controls;

namespace DevExpress.DashboardWpf.Internal {
	public class GridItemViewGenerator : Behavior<GridControl> {
		public static readonly DependencyProperty GridViewTemplateProperty;
		static GridItemViewGenerator() {
			var dProp = DependencyPropertyRegistrator<GridItemViewGenerator>.New();
			dProp.Register(x => x.GridViewTemplate, out GridViewTemplateProperty, null);
		}
		/// <summary>
		/// Wraps each BestFit call, so a column change raised while a best-fit is already running
		/// through this locker is not handled again.
		/// </summary>
		private Locker BestFitLocker { get; set; }
		public GridItemViewGenerator() {
			BestFitLocker = new Locker();
		}
		public DataTemplate GridViewTemplate {
			get { return (DataTemplate)GetValue(GridViewTemplateProperty); }
			set { SetValue(GridViewTemplateProperty, value); }
		}
		protected override void OnAttached() {
			base.OnAttached();
			AssociatedObject.Initialized += AssociatedObject_Initialized;
			AssociatedObject.Columns.CollectionChanged += Columns_CollectionChanged;
		}
		void Columns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			BestFitLocker.DoLockedActionIfNotLocked(() => {
				var viewModel = AssociatedObject.DataContext as IGridItemViewModel;
				// Grids whose DataContext is not an IGridItemViewModel skip best fit without
				// error.
				if(viewModel == null) return;
				viewModel.BestFit(AssociatedObject);
			});
		}
		protected override void OnDetaching() {
			AssociatedObject.Initialized -= AssociatedObject_Initialized;
			AssociatedObject.Columns.CollectionChanged -= Columns_CollectionChanged;
			base.OnDetaching();
		}
		void AssociatedObject_Initialized(object sender, EventArgs e) {
			// Uses the same not-set rule as the chart behavior, so a View assigned in markup wins
			// over the template.
			AssociatedObject.SetCurrentValueIfNotSet(GridControl.ViewProperty, () => TemplateHelper.LoadFromTemplate<DataViewBase>(GridViewTemplate));
		}
	}
}
