// Stand-in for DevExpress.Mvvm (DevExpress.Mvvm.v18.2.dll): POCO view models, data annotations and MayBe helpers. No PresentationCore/Framework here.
using System;
using System.Collections.Generic;

namespace DevExpress.Mvvm.POCO {
	public static class POCOViewModelExtensions {
		public static T GetParentViewModel<T>(this object viewModel) where T : class {
			return (viewModel as ISupportParentViewModel)?.ParentViewModel as T;
		}
		public static void SetParentViewModel(this object viewModel, object parentViewModel) {
			((ISupportParentViewModel)viewModel).ParentViewModel = parentViewModel;
		}
		public static T GetService<T>(this object viewModel) where T : class {
			return (viewModel as ISupportServices)?.ServiceContainer.GetService<T>();
		}
		public static T GetRequiredService<T>(this object viewModel) where T : class {
			T service = viewModel.GetService<T>();
			if(service == null)
				throw new InvalidOperationException("Service not found: " + typeof(T).Name);
			return service;
		}
	}
}
namespace DevExpress.Mvvm.DataAnnotations {
	/// <summary>
	/// This stub's attribute carries no settings, while the DevExpress attribute has options such
	/// as ImplementIDataErrorInfo.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class POCOViewModelAttribute : Attribute {
	}
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
	public class DependsOnPropertiesAttribute : Attribute {
		public DependsOnPropertiesAttribute(params string[] properties) {
			Properties = properties;
		}
		public string[] Properties { get; private set; }
	}
	[AttributeUsage(AttributeTargets.Property)]
	public class PropertyGridEditorAttribute : Attribute {
		public string TemplateKey { get; set; }
	}
}
namespace DevExpress.Mvvm.Native {
	public static class MayBe {
		public static TR With<TI, TR>(this TI input, Func<TI, TR> evaluator) where TI : class where TR : class {
			return input == null ? null : evaluator(input);
		}
		public static TR Return<TI, TR>(this TI input, Func<TI, TR> evaluator, Func<TR> fallback) where TI : class {
			return input != null ? evaluator(input) : fallback();
		}
		public static TI Do<TI>(this TI input, Action<TI> action) where TI : class {
			if(input != null)
				action(input);
			return input;
		}
	}
	public static class LinqExtensions {
		public static void ForEach<T>(this IEnumerable<T> source, Action<T> action) {
			foreach(T item in source)
				action(item);
		}
		public static void ForEach<T>(this IEnumerable<T> source, Action<T, int> action) {
			int index = 0;
			foreach(T item in source)
				action(item, index++);
		}
	}
}
