/*
 * View model contract exposing layout, title and an Invalidate hook that takes an action.
 */
using System;

namespace DevExpress.DashboardWpf.Internal {
	public interface IBaseDashboardViewModel {
		IDashboardItemWrapper Layout { get; }
		DevExpress.Mvvm.BindableBase Title { get; }
		void Invalidate(Action action);
	}
}
