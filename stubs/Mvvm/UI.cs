// Stand-in for DevExpress.Mvvm.UI (DevExpress.Mvvm.v18.2.dll, WPF side): behaviours, services, converters and property registration.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using DevExpress.Mvvm.UI.Interactivity;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/mvvm", "DevExpress.Mvvm.UI")]
[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/mvvm", "DevExpress.Mvvm.UI.Interactivity")]

namespace DevExpress.Mvvm.UI.Interactivity {
	public abstract class Behavior : Freezable {
		public DependencyObject AssociatedObject { get; private set; }
		public bool IsAttached { get { return AssociatedObject != null; } }
		public void Attach(DependencyObject obj) {
			if(obj == AssociatedObject)
				return;
			Detach();
			AssociatedObject = obj;
			OnAttached();
		}
		public void Detach() {
			if(!IsAttached)
				return;
			OnDetaching();
			AssociatedObject = null;
		}
		protected virtual void OnAttached() { }
		protected virtual void OnDetaching() { }
		protected override Freezable CreateInstanceCore() {
			return (Freezable)Activator.CreateInstance(GetType());
		}
	}
	public abstract class Behavior<T> : Behavior where T : DependencyObject {
		public new T AssociatedObject { get { return (T)base.AssociatedObject; } }
	}
	public class BehaviorCollection : FreezableCollection<Behavior> {
		readonly List<Behavior> attached = new List<Behavior>();
		DependencyObject owner;
		public BehaviorCollection() {
			((INotifyCollectionChanged)this).CollectionChanged += (s, e) => Sync();
		}
		internal void Attach(DependencyObject obj) {
			owner = obj;
			Sync();
		}
		void Sync() {
			if(owner == null)
				return;
			foreach(Behavior behavior in attached.Except(this).ToList()) {
				behavior.Detach();
				attached.Remove(behavior);
			}
			foreach(Behavior behavior in this.Except(attached).ToList()) {
				behavior.Attach(owner);
				attached.Add(behavior);
			}
		}
		protected override Freezable CreateInstanceCore() {
			return new BehaviorCollection();
		}
	}
	public static class Interaction {
		public static readonly DependencyProperty BehaviorsProperty =
			DependencyProperty.RegisterAttached("Behaviors", typeof(BehaviorCollection), typeof(Interaction), new PropertyMetadata(null));
		public static BehaviorCollection GetBehaviors(DependencyObject d) {
			var behaviors = (BehaviorCollection)d.GetValue(BehaviorsProperty);
			if(behaviors == null) {
				behaviors = new BehaviorCollection();
				d.SetValue(BehaviorsProperty, behaviors);
				behaviors.Attach(d);
			}
			return behaviors;
		}
	}
}
namespace DevExpress.Mvvm.UI {
	public interface IEventArgsConverter {
		object Convert(object sender, object args);
	}
	public abstract class EventArgsConverterBase<TArgs> : IEventArgsConverter {
		object IEventArgsConverter.Convert(object sender, object args) {
			return args is TArgs ? Convert(sender, (TArgs)args) : null;
		}
		protected abstract object Convert(object sender, TArgs args);
	}
	// Runs its command when the named event of the object it is attached to fires, with the event's arguments converted by
	// EventArgsConverter where one is set (or the arguments themselves where PassEventArgsToCommand, else CommandParameter).
	public class EventToCommand : Behavior<DependencyObject> {
		public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command", typeof(System.Windows.Input.ICommand), typeof(EventToCommand));
		public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register("CommandParameter", typeof(object), typeof(EventToCommand));
		System.Reflection.EventInfo eventInfo;
		Delegate handler;
		public string EventName { get; set; }
		public IEventArgsConverter EventArgsConverter { get; set; }
		public bool PassEventArgsToCommand { get; set; }
		public System.Windows.Input.ICommand Command {
			get { return (System.Windows.Input.ICommand)GetValue(CommandProperty); }
			set { SetValue(CommandProperty, value); }
		}
		public object CommandParameter {
			get { return GetValue(CommandParameterProperty); }
			set { SetValue(CommandParameterProperty, value); }
		}
		protected override void OnAttached() {
			base.OnAttached();
			// This stub looks the event up only on the attached object, as a CLR event found by
			// its name. The DevExpress behaviour can also listen on another object named by
			// SourceName or SourceObject, which this stub lacks. An EventName that matches no
			// event leaves eventInfo null here, so the next line fails.
			eventInfo = AssociatedObject.GetType().GetEvent(EventName);
			handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, typeof(EventToCommand).GetMethod("OnEvent", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic));
			eventInfo.AddEventHandler(AssociatedObject, handler);
		}
		protected override void OnDetaching() {
			eventInfo.RemoveEventHandler(AssociatedObject, handler);
			base.OnDetaching();
		}
		void OnEvent(object sender, EventArgs e) {
			object parameter = EventArgsConverter != null ? EventArgsConverter.Convert(sender, e) : PassEventArgsToCommand ? e : CommandParameter;
			if(Command != null && Command.CanExecute(parameter))
				Command.Execute(parameter);
		}
	}
	public abstract class ViewServiceBase : Behavior<FrameworkElement> {
		ISupportServices client;
		protected override void OnAttached() {
			base.OnAttached();
			AssociatedObject.DataContextChanged += OnDataContextChanged;
			SetClient(AssociatedObject.DataContext as ISupportServices);
		}
		protected override void OnDetaching() {
			AssociatedObject.DataContextChanged -= OnDataContextChanged;
			SetClient(null);
			base.OnDetaching();
		}
		void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {
			SetClient(e.NewValue as ISupportServices);
		}
		void SetClient(ISupportServices newClient) {
			client?.ServiceContainer.UnregisterService(this);
			client = newClient;
			client?.ServiceContainer.RegisterService(this);
		}
	}
	public static class LayoutTreeHelper {
		public static IEnumerable<DependencyObject> GetVisualChildren(DependencyObject parent) {
			int count = VisualTreeHelper.GetChildrenCount(parent);
			for(int i = 0; i < count; i++) {
				DependencyObject child = VisualTreeHelper.GetChild(parent, i);
				yield return child;
				foreach(DependencyObject descendant in GetVisualChildren(child))
					yield return descendant;
			}
		}
	}
}
namespace DevExpress.Mvvm.UI.Native {
	public static class DependencyObjectExtensions {
		public static bool IsPropertySet(this DependencyObject d, DependencyProperty property) {
			return DependencyPropertyHelper.GetValueSource(d, property).BaseValueSource != BaseValueSource.Default;
		}
		public static bool IsInDesignMode(this DependencyObject d) {
			return DesignerProperties.GetIsInDesignMode(d);
		}
	}
}
