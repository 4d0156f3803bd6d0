// Stand-in for DevExpress.Xpf.Core (DevExpress.Xpf.Core.v18.2.dll), namespace DevExpress.Mvvm.UI.Native: registers real WPF dependency properties.
using System;
using System.Linq.Expressions;
using System.Windows;

namespace DevExpress.Mvvm.UI.Native {
	public class DependencyPropertyRegistrator<T> where T : DependencyObject {
		public static DependencyPropertyRegistrator<T> New() {
			return new DependencyPropertyRegistrator<T>();
		}
		public DependencyPropertyRegistrator<T> OverrideDefaultStyleKey() {
			DefaultStyleKeyAccessor.Property.OverrideMetadata(typeof(T), new FrameworkPropertyMetadata(typeof(T)));
			return this;
		}
		public DependencyPropertyRegistrator<T> Register<TProperty>(Expression<Func<T, TProperty>> property, out DependencyProperty dependencyProperty, TProperty defaultValue = default(TProperty), FrameworkPropertyMetadataOptions options = FrameworkPropertyMetadataOptions.None) {
			dependencyProperty = DependencyProperty.Register(GetName(property), typeof(TProperty), typeof(T), new FrameworkPropertyMetadata(defaultValue, options));
			return this;
		}
		public DependencyPropertyRegistrator<T> Register<TProperty>(Expression<Func<T, TProperty>> property, out DependencyProperty dependencyProperty, TProperty defaultValue, Action<T, DependencyPropertyChangedEventArgs> changedCallback, FrameworkPropertyMetadataOptions options = FrameworkPropertyMetadataOptions.None) {
			dependencyProperty = DependencyProperty.Register(GetName(property), typeof(TProperty), typeof(T), new FrameworkPropertyMetadata(defaultValue, options, ToCallback(changedCallback)));
			return this;
		}
		public DependencyPropertyRegistrator<T> Register<TProperty>(Expression<Func<T, TProperty>> property, out DependencyProperty dependencyProperty, TProperty defaultValue, Action<T, TProperty, TProperty> changedCallback, FrameworkPropertyMetadataOptions options = FrameworkPropertyMetadataOptions.None) {
			dependencyProperty = DependencyProperty.Register(GetName(property), typeof(TProperty), typeof(T), new FrameworkPropertyMetadata(defaultValue, options, ToCallback(changedCallback)));
			return this;
		}
		public DependencyPropertyRegistrator<T> RegisterReadOnly<TProperty>(Expression<Func<T, TProperty>> property, out DependencyPropertyKey propertyKey, out DependencyProperty dependencyProperty, TProperty defaultValue, Action<T, TProperty, TProperty> changedCallback = null, Func<T, TProperty, TProperty> coerceCallback = null) {
			propertyKey = DependencyProperty.RegisterReadOnly(GetName(property), typeof(TProperty), typeof(T), new FrameworkPropertyMetadata(defaultValue, ToCallback(changedCallback), ToCallback(coerceCallback)));
			dependencyProperty = propertyKey.DependencyProperty;
			return this;
		}
		public DependencyPropertyRegistrator<T> RegisterAttached<TProperty>(Expression<Func<DependencyObject, TProperty>> getMethod, out DependencyProperty dependencyProperty, TProperty defaultValue = default(TProperty), FrameworkPropertyMetadataOptions options = FrameworkPropertyMetadataOptions.None) {
			dependencyProperty = DependencyProperty.RegisterAttached(GetName(getMethod), typeof(TProperty), typeof(T), new FrameworkPropertyMetadata(defaultValue, options));
			return this;
		}
		public DependencyPropertyRegistrator<T> OverrideMetadata(DependencyProperty property, Action<T> changedCallback) {
			property.OverrideMetadata(typeof(T), new FrameworkPropertyMetadata((d, e) => changedCallback((T)d)));
			return this;
		}
		public DependencyPropertyRegistrator<T> OverrideMetadata<TProperty>(DependencyProperty property, Action<T, TProperty, TProperty> changedCallback) {
			property.OverrideMetadata(typeof(T), new FrameworkPropertyMetadata(ToCallback(changedCallback)));
			return this;
		}
		public DependencyPropertyRegistrator<T> OverrideMetadata<TProperty>(DependencyProperty property, Action<T, TProperty, TProperty> changedCallback, Func<T, TProperty, TProperty> coerceCallback) {
			property.OverrideMetadata(typeof(T), new FrameworkPropertyMetadata(ToCallback(changedCallback), ToCallback(coerceCallback)));
			return this;
		}
		public DependencyPropertyRegistrator<T> OverrideMetadata<TProperty>(DependencyProperty property, TProperty defaultValue, Action<T, TProperty, TProperty> changedCallback, FrameworkPropertyMetadataOptions options) {
			property.OverrideMetadata(typeof(T), new FrameworkPropertyMetadata(defaultValue, options, ToCallback(changedCallback)));
			return this;
		}
		static PropertyChangedCallback ToCallback(Action<T, DependencyPropertyChangedEventArgs> callback) {
			return (d, e) => callback((T)d, e);
		}
		static PropertyChangedCallback ToCallback<TProperty>(Action<T, TProperty, TProperty> callback) {
			if(callback == null)
				return null;
			return (d, e) => callback((T)d, (TProperty)e.OldValue, (TProperty)e.NewValue);
		}
		static CoerceValueCallback ToCallback<TProperty>(Func<T, TProperty, TProperty> callback) {
			if(callback == null)
				return null;
			return (d, value) => callback((T)d, (TProperty)value);
		}
		static string GetName(LambdaExpression expression) {
			System.Linq.Expressions.Expression body = expression.Body;
			UnaryExpression unary = body as UnaryExpression;
			if(unary != null)
				body = unary.Operand;
			MemberExpression member = body as MemberExpression;
			if(member != null)
				return member.Member.Name;
			string methodName = ((MethodCallExpression)body).Method.Name;
			return methodName.StartsWith("Get") ? methodName.Substring(3) : methodName;
		}
	}
	class DefaultStyleKeyAccessor : FrameworkElement {
		internal static DependencyProperty Property { get { return DefaultStyleKeyProperty; } }
	}
	public static class DependencyPropertyManager {
		public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata) {
			return DependencyProperty.Register(name, propertyType, ownerType, typeMetadata);
		}
	}
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class IgnoreDependencyPropertiesConsistencyCheckerAttribute : Attribute {
	}
}
