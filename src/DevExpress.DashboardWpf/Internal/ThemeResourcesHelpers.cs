/*
 * Helpers for dashboard grids and theme resources: a converter that turns an appearance width and
 * a data width into a pixel column width, and a provider that finds a DataTemplate by theme key
 * under a FrameworkElement's editor theme and caches it through caller-supplied get and set
 * callbacks.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DevExpress.Xpf.Utils.Themes;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors.Helpers;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Bars;
using DevExpress.Mvvm.UI.Native;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Core;
using System.Windows.Threading;
namespace DevExpress.DashboardWpf.Internal {
	public class GridColumnWidthConverter : IMultiValueConverter {
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
			// Both values must be boxed doubles, otherwise the default GridColumnWidth is
			// returned; a zero appearance width falls back to the data width, so {0.0, 120.0}
			// gives 120 px and {80.0, 120.0} gives 80 px.
			if(values != null && values.Length > 1 && values[0] is double && values[1] is double) {
				double appearanceWidth = (double)values[0];
				double dataWidth = (double)values[1];
				var width = appearanceWidth != 0 ? appearanceWidth : dataWidth;
				return new GridColumnWidth(width, GridColumnUnitType.Pixel);
			}
			return new GridColumnWidth();
		}
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) {
			throw new NotSupportedException();
		}
	}
	public class DashboardDataTemplateSelector<TKey, T> : DataTemplateSelector where TKey : ThemeKeyExtensionBase<T> {
		protected DashboardResourceProvider<TKey, T> GetResourceProvider(FrameworkElement element) {
			return new DashboardResourceProvider<TKey, T>() { FrameworkElement = element };
		}
	}
	public class DashboardResourceProvider<TKey, T> where TKey : ThemeKeyExtensionBase<T> {
		/// <summary>
		/// A weak reference, so the provider does not keep the element alive; after the element is
		/// collected, FrameworkElement reads null and GetResource just returns what getMethod
		/// gives.
		/// </summary>
		WeakReference frameworkElement;
		internal FrameworkElement FrameworkElement {
			get { return frameworkElement.Target as FrameworkElement; }
			set { frameworkElement = new WeakReference(value); }
		}
		string ThemeName { get { return ThemeHelper.GetEditorThemeName(FrameworkElement); } }
		/// <summary>
		/// getMethod is checked first; on a miss with a live element, a new TKey is filled with the
		/// key and the element's editor theme name, looked up with FindResource, and the result is
		/// passed to setMethod so the next call finds it.
		/// </summary>
		public DataTemplate GetResource(T themeKey, Func<DataTemplate> getMethod, Action<DataTemplate> setMethod) {
			DataTemplate result = getMethod();
			if(result == null && FrameworkElement != null) {
				TKey key = Activator.CreateInstance<TKey>();
				key.ResourceKey = themeKey;
				key.ThemeName = ThemeName;
				result = FrameworkElement.FindResource(key) as DataTemplate;
				setMethod(result);
			}
			return result;
		}
	}
}
