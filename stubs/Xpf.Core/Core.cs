// Stand-in for DevExpress.Xpf.Core (DevExpress.Xpf.Core.v18.2.dll): only the members this library calls.
using System;
using System.Windows;
using System.Windows.Controls;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/core", "DevExpress.Xpf.Core")]

namespace DevExpress.Xpf.Core {
	public class Locker {
		int lockCount;
		public bool IsLocked { get { return lockCount > 0; } }
		public void Lock() {
			lockCount++;
		}
		public void Unlock() {
			if(lockCount > 0)
				lockCount--;
		}
		public void DoLockedAction(Action action) {
			Lock();
			try {
				action();
			} finally {
				Unlock();
			}
		}
		public void DoLockedActionIfNotLocked(Action action) {
			if(!IsLocked)
				DoLockedAction(action);
		}
		public static implicit operator bool(Locker locker) {
			return locker.IsLocked;
		}
	}
	public enum TabContentCacheMode {
		None,
		CacheAllTabs
	}
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class DXToolboxBrowsableAttribute : Attribute {
	}
	public class ColumnWaitIndicator : ContentControl {
	}
	public static class DXMessageBox {
		public static MessageBoxResult Show(FrameworkElement owner, string messageBoxText, string caption, MessageBoxButton button) {
			Window window = owner == null ? null : Window.GetWindow(owner);
			return window == null ? MessageBox.Show(messageBoxText, caption, button) : MessageBox.Show(window, messageBoxText, caption, button);
		}
	}
	public abstract class PanelBase : Panel {
		protected override Size MeasureOverride(Size availableSize) {
			return OnMeasure(availableSize);
		}
		protected override Size ArrangeOverride(Size finalSize) {
			return OnArrange(new Rect(finalSize));
		}
		protected virtual Size OnMeasure(Size availableSize) {
			return new Size(0, 0);
		}
		protected virtual Size OnArrange(Rect bounds) {
			return bounds.Size;
		}
		protected System.Collections.Generic.IList<FrameworkElement> GetLogicalChildren(bool visibleOnly) {
			var result = new System.Collections.Generic.List<FrameworkElement>();
			foreach(UIElement child in InternalChildren) {
				FrameworkElement element = child as FrameworkElement;
				if(element != null && (!visibleOnly || element.Visibility != Visibility.Collapsed))
					result.Add(element);
			}
			return result;
		}
		protected void Changed() {
			InvalidateMeasure();
		}
	}
}
