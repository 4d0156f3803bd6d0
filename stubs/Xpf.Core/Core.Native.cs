// Stand-in for DevExpress.Xpf.Core (DevExpress.Xpf.Core.v18.2.dll), namespace DevExpress.Xpf.Core.Native: only the members this library calls.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DevExpress.Xpf.Core.Native {
	public class PostponedAction {
		readonly Func<bool> shouldPostpone;
		readonly List<Action> actions = new List<Action>();
		public PostponedAction(Func<bool> shouldPostpone) {
			this.shouldPostpone = shouldPostpone;
		}
		public void PerformPostpone(Action action) {
			if(shouldPostpone())
				actions.Add(action);
			else
				action();
		}
		public void Perform() {
			Action[] pending = actions.ToArray();
			actions.Clear();
			foreach(Action action in pending)
				action();
		}
	}
	public static class LayoutHelper {
		public static FrameworkElement FindElement(FrameworkElement root, Predicate<FrameworkElement> predicate) {
			if(root == null)
				return null;
			if(predicate(root))
				return root;
			int count = VisualTreeHelper.GetChildrenCount(root);
			for(int i = 0; i < count; i++) {
				FrameworkElement result = FindElement(VisualTreeHelper.GetChild(root, i) as FrameworkElement, predicate);
				if(result != null)
					return result;
			}
			return null;
		}
		public static FrameworkElement FindElementByName(FrameworkElement root, string name) {
			return FindElement(root, x => x.Name == name);
		}
		public static T FindElementByType<T>(FrameworkElement root) where T : FrameworkElement {
			return (T)FindElement(root, x => x is T);
		}
	}
	public static class TemplateHelper {
		public static T LoadFromTemplate<T>(DataTemplate template) where T : class {
			return template == null ? null : template.LoadContent() as T;
		}
	}
	public static class SizeHelper {
		public static Size Zero { get { return new Size(0, 0); } }
		public static void UpdateMaxSize(ref Size maxSize, Size size) {
			maxSize.Width = Math.Max(maxSize.Width, size.Width);
			maxSize.Height = Math.Max(maxSize.Height, size.Height);
		}
	}
	public static class ImageHelper {
		public static ImageSource CreateImageFromEmbeddedResource(Assembly assembly, string resourceName) {
			System.IO.Stream stream = assembly.GetManifestResourceStream(resourceName);
			return stream == null ? null : BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
		}
	}
	public static class DXTypeExtensions {
		public static Assembly GetAssembly(Type type) {
			return type.Assembly;
		}
	}
}
