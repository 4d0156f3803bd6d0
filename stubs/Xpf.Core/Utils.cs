// Stand-in for DevExpress.Xpf.Core (DevExpress.Xpf.Core.v18.2.dll), namespaces DevExpress.Xpf.Utils(.Themes): only the members this library calls.
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

namespace DevExpress.Xpf.Utils {
	public static class KeyboardHelper {
		public static bool IsShiftPressed { get { return (Keyboard.Modifiers & ModifierKeys.Shift) != 0; } }
		public static bool IsControlPressed { get { return (Keyboard.Modifiers & ModifierKeys.Control) != 0; } }
	}
}
namespace DevExpress.Xpf.Utils.Themes {
	public abstract class ThemeKeyExtensionBase<T> : ResourceKey {
		public T ResourceKey { get; set; }
		public string ThemeName { get; set; }
		public override Assembly Assembly { get { return typeof(T).Assembly; } }
		public override bool Equals(object obj) {
			ThemeKeyExtensionBase<T> other = obj as ThemeKeyExtensionBase<T>;
			return other != null && other.GetType() == GetType() && Equals(other.ResourceKey, ResourceKey);
		}
		public override int GetHashCode() {
			return GetType().GetHashCode() ^ (ResourceKey == null ? 0 : ResourceKey.GetHashCode());
		}
	}
}
