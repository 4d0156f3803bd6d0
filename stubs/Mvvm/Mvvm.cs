// Stand-in for DevExpress.Mvvm (DevExpress.Mvvm.v18.2.dll): only the members this library calls. No PresentationCore/Framework here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows.Input;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/mvvm", "DevExpress.Mvvm")]

namespace DevExpress.Mvvm {
	public abstract class BindableBase : INotifyPropertyChanged {
		public event PropertyChangedEventHandler PropertyChanged;
		protected void RaisePropertyChanged(string propertyName) {
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
		protected void RaisePropertyChanged<T>(Expression<Func<T>> expression) {
			RaisePropertyChanged(((MemberExpression)expression.Body).Member.Name);
		}
		protected void RaisePropertiesChanged(params string[] propertyNames) {
			foreach(string name in propertyNames)
				RaisePropertyChanged(name);
		}
		protected bool SetProperty<T>(ref T storage, T value, string propertyName) {
			if(EqualityComparer<T>.Default.Equals(storage, value))
				return false;
			storage = value;
			RaisePropertyChanged(propertyName);
			return true;
		}
		readonly Dictionary<string, object> propertyBag = new Dictionary<string, object>();
		protected T GetValue<T>([CallerMemberName] string propertyName = null) {
			object value;
			return propertyBag.TryGetValue(propertyName, out value) ? (T)value : default(T);
		}
		protected bool SetValue<T>(T value, Action changedCallback, [CallerMemberName] string propertyName = null) {
			if(EqualityComparer<T>.Default.Equals(GetValue<T>(propertyName), value))
				return false;
			propertyBag[propertyName] = value;
			RaisePropertyChanged(propertyName);
			changedCallback?.Invoke();
			return true;
		}
	}
	public interface ISupportParentViewModel {
		object ParentViewModel { get; set; }
	}
	public interface ISupportServices {
		IServiceContainer ServiceContainer { get; }
	}
	public abstract class ViewModelBase : BindableBase, ISupportParentViewModel, ISupportServices, ICustomTypeDescriptor {
		object parentViewModel;
		IServiceContainer serviceContainer;
		public object ParentViewModel {
			get { return parentViewModel; }
			set { SetProperty(ref parentViewModel, value, "ParentViewModel"); }
		}
		IServiceContainer ISupportServices.ServiceContainer {
			get { return serviceContainer ?? (serviceContainer = new ServiceContainer(this)); }
		}
		AttributeCollection ICustomTypeDescriptor.GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
		string ICustomTypeDescriptor.GetClassName() { return TypeDescriptor.GetClassName(this, true); }
		string ICustomTypeDescriptor.GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
		TypeConverter ICustomTypeDescriptor.GetConverter() { return TypeDescriptor.GetConverter(this, true); }
		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(this, true); }
		object ICustomTypeDescriptor.GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents() { return TypeDescriptor.GetEvents(this, true); }
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() { return ((ICustomTypeDescriptor)this).GetProperties(null); }
		/// <summary>
		/// Returns only the type's own properties. The DevExpress ViewModelBase also uses this
		/// descriptor to expose commands generated from methods marked with the Command attribute,
		/// so a binding to such a command finds nothing in this stub.
		/// </summary>
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes) { return TypeDescriptor.GetProperties(this, attributes, true); }
		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) { return this; }
	}
	public enum ServiceSearchMode { PreferLocal }
	public interface IServiceContainer {
		void RegisterService(object service, bool yieldToParent = false);
		void UnregisterService(object service);
		T GetService<T>(ServiceSearchMode searchMode = ServiceSearchMode.PreferLocal) where T : class;
	}
	public class ServiceContainer : IServiceContainer {
		readonly object owner;
		readonly List<KeyValuePair<object, bool>> services = new List<KeyValuePair<object, bool>>();
		public ServiceContainer(object owner) {
			this.owner = owner;
		}
		public void RegisterService(object service, bool yieldToParent = false) {
			UnregisterService(service);
			services.Add(new KeyValuePair<object, bool>(service, yieldToParent));
		}
		public void UnregisterService(object service) {
			services.RemoveAll(x => x.Key == service);
		}
		public T GetService<T>(ServiceSearchMode searchMode = ServiceSearchMode.PreferLocal) where T : class {
			var local = services.LastOrDefault(x => x.Key is T);
			if(local.Key != null && !local.Value)
				return (T)local.Key;
			var parent = ((owner as ISupportParentViewModel)?.ParentViewModel as ISupportServices)?.ServiceContainer;
			return (parent == null || parent == this ? null : parent.GetService<T>(searchMode)) ?? (T)local.Key;
		}
	}
	public class DelegateCommand<T> : ICommand {
		readonly Action<T> execute;
		public DelegateCommand(Action<T> executeMethod) {
			execute = executeMethod;
		}
		/// <summary>
		/// CanExecute is fixed at true, and handlers added to CanExecuteChanged are dropped. The
		/// DevExpress DelegateCommand takes an optional canExecute method and raises
		/// CanExecuteChanged, so here a bound control is never disabled by the command.
		/// </summary>
		event EventHandler ICommand.CanExecuteChanged { add { } remove { } }
		public bool CanExecute(object parameter) {
			return true;
		}
		public void Execute(object parameter) {
			execute(parameter is T ? (T)parameter : default(T));
		}
	}
	public interface IDispatcherService {
	}
	public class UICommand {
		public object Caption { get; set; }
		public bool IsDefault { get; set; }
		public bool IsCancel { get; set; }
		public object Tag { get; set; }
	}
	public enum MessageButton { OKCancel }
	public enum MessageResult { None, OK, Cancel }
	public interface IDialogService {
		UICommand ShowDialog(IEnumerable<UICommand> dialogCommands, string title, object viewModel);
	}
	public static class DialogServiceExtensions {
		/// <summary>
		/// dialogButtons is ignored and OK and Cancel are always offered, whereas the DevExpress
		/// extension builds the buttons from that value.
		/// </summary>
		public static MessageResult ShowDialog(this IDialogService service, MessageButton dialogButtons, string title, object viewModel) {
			var commands = new[] {
				new UICommand { Caption = "OK", IsDefault = true, Tag = MessageResult.OK },
				new UICommand { Caption = "Cancel", IsCancel = true, Tag = MessageResult.Cancel }
			};
			UICommand result = service.ShowDialog(commands, title, viewModel);
			return result == null ? MessageResult.Cancel : (MessageResult)result.Tag;
		}
	}
}
