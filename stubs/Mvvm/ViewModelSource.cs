// Stand-in for DevExpress.Mvvm (DevExpress.Mvvm.v18.2.dll): ViewModelSource, which makes at run time the notifying subclass of a POCO view model.
// The subclass overrides each public virtual auto-implemented property with a setter: a new value is stored, OnXxxChanging()/OnXxxChanging(newValue)
// and OnXxxChanged()/OnXxxChanged(oldValue) are called where the view model declares them, and PropertyChanged is raised for the property and for
// the properties that name it in [DependsOnProperties] (or System.Windows.Markup's [DependsOn]). Each public void method Xxx() or Xxx(T) gets a command
// property XxxCommand, with CanXxx as its CanExecute where declared, and a virtual get-only ...Service property of an interface type returns
// the service of that type registered for it. One subclass a view model type, cached.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows.Input;
using DevExpress.Mvvm.DataAnnotations;

namespace DevExpress.Mvvm.POCO {
	public static class ViewModelSource {
		static readonly Dictionary<Type, Type> pocoTypes = new Dictionary<Type, Type>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static readonly ConditionalWeakTable<object, Dictionary<string, ICommand>> commands = new ConditionalWeakTable<object, Dictionary<string, ICommand>>();
		static ModuleBuilder module;

		public static T Create<T>(Expression<Func<T>> constructorExpression) where T : class {
			MemberInitExpression init = constructorExpression.Body as MemberInitExpression;
			NewExpression newExpression = init != null ? init.NewExpression : constructorExpression.Body as NewExpression;
			if(newExpression == null)
				throw new ArgumentException("The expression must call a constructor: () => new T(...)");
			Type pocoType = GetPOCOType(newExpression.Type);
			ConstructorInfo constructor = pocoType.GetConstructor(newExpression.Constructor.GetParameters().Select(p => p.ParameterType).ToArray());
			T viewModel = (T)Invoke(constructor, null, newExpression.Arguments.Select(Evaluate).ToArray());
			if(init != null)
				foreach(MemberAssignment assignment in init.Bindings)
					((PropertyInfo)assignment.Member).SetValue(viewModel, Evaluate(assignment.Expression), null);
			return viewModel;
		}
		public static T Create<T>() where T : class, new() {
			return (T)Activator.CreateInstance(GetPOCOType(typeof(T)));
		}
		public static Type GetPOCOType(Type type) {
			lock(pocoTypes) {
				Type pocoType;
				if(!pocoTypes.TryGetValue(type, out pocoType))
					pocoTypes[type] = pocoType = CreatePOCOType(type);
				return pocoType;
			}
		}
		static object Evaluate(Expression expression) {
			ConstantExpression constant = expression as ConstantExpression;
			if(constant != null)
				return constant.Value;
			MemberExpression member = expression as MemberExpression;
			if(member != null && member.Member is FieldInfo)
				return ((FieldInfo)member.Member).GetValue(member.Expression == null ? null : Evaluate(member.Expression));
			return Expression.Lambda<Func<object>>(Expression.Convert(expression, typeof(object))).Compile()();
		}
		static object Invoke(MethodBase method, object target, object[] arguments) {
			try {
				return method is ConstructorInfo ? ((ConstructorInfo)method).Invoke(arguments) : method.Invoke(target, arguments);
			} catch(TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		static Type CreatePOCOType(Type type) {
			if(module == null)
				module = AssemblyBuilder.DefineDynamicAssembly(new AssemblyName("DevExpress.Mvvm.POCO.Types"), AssemblyBuilderAccess.Run).DefineDynamicModule("DevExpress.Mvvm.POCO.Types");
			TypeBuilder builder = module.DefineType(type.Namespace + "." + type.Name + "_" + pocoTypes.Count, TypeAttributes.Public, type);
			foreach(ConstructorInfo constructor in type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(IsVisibleToSubclass)) {
				Type[] parameters = constructor.GetParameters().Select(p => p.ParameterType).ToArray();
				ILGenerator il = builder.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, parameters).GetILGenerator();
				for(short i = 0; i <= parameters.Length; i++)
					il.Emit(OpCodes.Ldarg, i);
				il.Emit(OpCodes.Call, constructor);
				il.Emit(OpCodes.Ret);
			}
			MethodInfo raisePropertyChanged = typeof(BindableBase).IsAssignableFrom(type)
				? typeof(BindableBase).GetMethod("RaisePropertyChanged", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(string) }, null)
				: ImplementINotifyPropertyChanged(builder);
			ILookup<string, string> dependents = type.GetProperties(BindingFlags.Instance | BindingFlags.Public)
				.SelectMany(p => Attribute.GetCustomAttributes(p, typeof(DependsOnPropertiesAttribute), true).SelectMany(a => ((DependsOnPropertiesAttribute)a).Properties)
					.Concat(Attribute.GetCustomAttributes(p, typeof(System.Windows.Markup.DependsOnAttribute), true).Select(a => ((System.Windows.Markup.DependsOnAttribute)a).Name))
					.Select(name => new { name, p.Name }))
				.ToLookup(x => x.name, x => x.Name);
			HashSet<string> names = new HashSet<string>(type.GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Select(m => m.Name));
			foreach(PropertyInfo property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(IsBindable).GroupBy(p => p.Name).Select(g => g.First()))
				OverrideSetter(builder, property, raisePropertyChanged, dependents[property.Name]);
			foreach(PropertyInfo property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(IsServiceProperty))
				OverrideServiceGetter(builder, property);
			// Only public methods returning void get a command here, and a [Command] attribute on
			// a method is not read, unlike DevExpress, which also makes an AsyncCommand of a
			// method returning Task and leaves out a method marked [Command(false)].
			foreach(MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public).Where(IsCommandMethod)) {
				if(!names.Add(method.Name + "Command"))
					continue;
				PropertyBuilder property = builder.DefineProperty(method.Name + "Command", PropertyAttributes.None, typeof(ICommand), null);
				MethodBuilder getter = builder.DefineMethod("get_" + property.Name, MethodAttributes.Public | MethodAttributes.HideBySig | MethodAttributes.SpecialName, typeof(ICommand), Type.EmptyTypes);
				ILGenerator il = getter.GetILGenerator();
				il.Emit(OpCodes.Ldarg_0);
				il.Emit(OpCodes.Ldstr, method.Name);
				il.Emit(OpCodes.Call, typeof(ViewModelSource).GetMethod("GetCommand"));
				il.Emit(OpCodes.Ret);
				property.SetGetMethod(getter);
			}
			return builder.CreateType();
		}
		static bool IsBindable(PropertyInfo property) {
			MethodInfo getter = property.GetGetMethod();
			MethodInfo setter = property.GetSetMethod(true);
			return getter != null && setter != null && setter.IsVirtual && !setter.IsFinal && IsVisibleToSubclass(setter)
				&& property.GetIndexParameters().Length == 0 && getter.IsDefined(typeof(CompilerGeneratedAttribute), false);
		}
		// A virtual get-only property of an interface type named ...Service returns the service of that type that the view registered.
		static bool IsServiceProperty(PropertyInfo property) {
			MethodInfo getter = property.GetGetMethod(true);
			return property.PropertyType.IsInterface && property.Name.EndsWith("Service") && property.GetSetMethod(true) == null && getter != null
				&& getter.IsVirtual && !getter.IsFinal && IsVisibleToSubclass(getter);
		}
		static bool IsVisibleToSubclass(MethodBase method) {
			return method.IsPublic || method.IsFamily || method.IsFamilyOrAssembly;
		}
		static MethodBuilder DefineOverride(TypeBuilder builder, MethodInfo method) {
			return builder.DefineMethod(method.Name, (method.IsPublic ? MethodAttributes.Public : MethodAttributes.Family) | MethodAttributes.Virtual | MethodAttributes.HideBySig | MethodAttributes.SpecialName,
				method.ReturnType, method.GetParameters().Select(p => p.ParameterType).ToArray());
		}
		static void OverrideServiceGetter(TypeBuilder builder, PropertyInfo property) {
			ILGenerator il = DefineOverride(builder, property.GetGetMethod(true)).GetILGenerator();
			il.Emit(OpCodes.Ldarg_0);
			il.Emit(OpCodes.Call, typeof(ViewModelSource).GetMethod("GetServiceOf").MakeGenericMethod(property.PropertyType));
			il.Emit(OpCodes.Ret);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static T GetServiceOf<T>(object viewModel) where T : class {
			return viewModel.GetService<T>();
		}
		static bool IsCommandMethod(MethodInfo method) {
			return !method.IsSpecialName && !method.IsGenericMethodDefinition && method.ReturnType == typeof(void) && method.GetParameters().Length <= 1
				&& !method.GetParameters().Any(p => p.ParameterType.IsByRef) && method.DeclaringType != typeof(object) && method.DeclaringType.Assembly != typeof(ViewModelSource).Assembly;
		}
		/// <summary>
		/// The type made here implements INotifyPropertyChanged and no other interface, unlike
		/// DevExpress, whose POCO types also implement ISupportServices, ISupportParentViewModel
		/// and IPOCOViewModel.
		/// </summary>
		static MethodInfo ImplementINotifyPropertyChanged(TypeBuilder builder) {
			builder.AddInterfaceImplementation(typeof(INotifyPropertyChanged));
			FieldBuilder field = builder.DefineField("propertyChanged", typeof(PropertyChangedEventHandler), FieldAttributes.Private);
			EventBuilder propertyChanged = builder.DefineEvent("PropertyChanged", EventAttributes.None, typeof(PropertyChangedEventHandler));
			foreach(string accessor in new[] { "Combine", "Remove" }) {
				MethodBuilder method = builder.DefineMethod(accessor == "Combine" ? "add_PropertyChanged" : "remove_PropertyChanged",
					MethodAttributes.Public | MethodAttributes.Virtual | MethodAttributes.Final | MethodAttributes.NewSlot | MethodAttributes.HideBySig | MethodAttributes.SpecialName,
					null, new[] { typeof(PropertyChangedEventHandler) });
				ILGenerator il = method.GetILGenerator();
				il.Emit(OpCodes.Ldarg_0);
				il.Emit(OpCodes.Ldarg_0);
				il.Emit(OpCodes.Ldfld, field);
				il.Emit(OpCodes.Ldarg_1);
				il.Emit(OpCodes.Call, typeof(Delegate).GetMethod(accessor, new[] { typeof(Delegate), typeof(Delegate) }));
				il.Emit(OpCodes.Castclass, typeof(PropertyChangedEventHandler));
				il.Emit(OpCodes.Stfld, field);
				il.Emit(OpCodes.Ret);
				if(accessor == "Combine")
					propertyChanged.SetAddOnMethod(method);
				else
					propertyChanged.SetRemoveOnMethod(method);
			}
			MethodBuilder raise = builder.DefineMethod("RaisePropertyChanged", MethodAttributes.Private | MethodAttributes.HideBySig, null, new[] { typeof(string) });
			ILGenerator raiseIL = raise.GetILGenerator();
			Label noHandlers = raiseIL.DefineLabel();
			raiseIL.Emit(OpCodes.Ldarg_0);
			raiseIL.Emit(OpCodes.Ldfld, field);
			raiseIL.Emit(OpCodes.Dup);
			raiseIL.Emit(OpCodes.Brfalse_S, noHandlers);
			raiseIL.Emit(OpCodes.Ldarg_0);
			raiseIL.Emit(OpCodes.Ldarg_1);
			raiseIL.Emit(OpCodes.Newobj, typeof(PropertyChangedEventArgs).GetConstructor(new[] { typeof(string) }));
			raiseIL.Emit(OpCodes.Callvirt, typeof(PropertyChangedEventHandler).GetMethod("Invoke"));
			raiseIL.Emit(OpCodes.Ret);
			raiseIL.MarkLabel(noHandlers);
			raiseIL.Emit(OpCodes.Pop);
			raiseIL.Emit(OpCodes.Ret);
			return raise;
		}
		static void OverrideSetter(TypeBuilder builder, PropertyInfo property, MethodInfo raisePropertyChanged, IEnumerable<string> dependents) {
			MethodInfo setter = property.GetSetMethod(true);
			Type type = property.PropertyType;
			ILGenerator il = DefineOverride(builder, setter).GetILGenerator();
			LocalBuilder oldValue = il.DeclareLocal(type);
			Label end = il.DefineLabel();
			il.Emit(OpCodes.Ldarg_0);
			il.Emit(OpCodes.Call, property.GetGetMethod());
			il.Emit(OpCodes.Stloc, oldValue);
			il.Emit(OpCodes.Ldloc, oldValue);
			il.Emit(OpCodes.Ldarg_1);
			il.Emit(OpCodes.Call, typeof(ViewModelSource).GetMethod("AreEqual").MakeGenericMethod(type));
			il.Emit(OpCodes.Brtrue, end);
			EmitCallback(il, "OnPropertyChanging", property.Name, () => il.Emit(OpCodes.Ldarg_1), type);
			il.Emit(OpCodes.Ldarg_0);
			il.Emit(OpCodes.Ldarg_1);
			il.Emit(OpCodes.Call, setter);
			foreach(string name in new[] { property.Name }.Concat(dependents)) {
				il.Emit(OpCodes.Ldarg_0);
				il.Emit(OpCodes.Ldstr, name);
				il.Emit(OpCodes.Call, raisePropertyChanged);
			}
			EmitCallback(il, "OnPropertyChanged", property.Name, () => il.Emit(OpCodes.Ldloc, oldValue), type);
			il.MarkLabel(end);
			il.Emit(OpCodes.Ret);
		}
		static void EmitCallback(ILGenerator il, string callback, string propertyName, Action loadValue, Type type) {
			il.Emit(OpCodes.Ldarg_0);
			il.Emit(OpCodes.Ldstr, propertyName);
			loadValue();
			if(type.IsValueType)
				il.Emit(OpCodes.Box, type);
			il.Emit(OpCodes.Call, typeof(ViewModelSource).GetMethod(callback));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static bool AreEqual<T>(T oldValue, T newValue) {
			return EqualityComparer<T>.Default.Equals(oldValue, newValue);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OnPropertyChanging(object viewModel, string propertyName, object newValue) {
			InvokeCallback(viewModel, "On" + propertyName + "Changing", newValue);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void OnPropertyChanged(object viewModel, string propertyName, object oldValue) {
			InvokeCallback(viewModel, "On" + propertyName + "Changed", oldValue);
		}
		static void InvokeCallback(object viewModel, string name, object value) {
			MethodInfo method = FindMethod(viewModel.GetType().BaseType, name, m => m.GetParameters().Length <= 1);
			if(method != null)
				Invoke(method, viewModel, method.GetParameters().Length == 0 ? new object[0] : new[] { value });
		}
		static MethodInfo FindMethod(Type type, string name, Func<MethodInfo, bool> match) {
			lock(methods) {
				Tuple<Type, string> key = Tuple.Create(type, name);
				MethodInfo method;
				if(!methods.TryGetValue(key, out method)) {
					for(Type current = type; current != null && method == null; current = current.BaseType)
						method = current.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name && match(m));
					methods[key] = method;
				}
				return method;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static ICommand GetCommand(object viewModel, string methodName) {
			Dictionary<string, ICommand> viewModelCommands = commands.GetOrCreateValue(viewModel);
			ICommand command;
			if(!viewModelCommands.TryGetValue(methodName, out command)) {
				MethodInfo execute = viewModel.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).First(m => m.Name == methodName && IsCommandMethod(m));
				MethodInfo canExecute = FindMethod(viewModel.GetType().BaseType, "Can" + methodName, m => m.ReturnType == typeof(bool) && m.GetParameters().Length == execute.GetParameters().Length);
				viewModelCommands[methodName] = command = new POCOCommand(viewModel, execute, canExecute);
			}
			return command;
		}

		class POCOCommand : ICommand {
			readonly object viewModel;
			readonly MethodInfo execute;
			readonly MethodInfo canExecute;
			public POCOCommand(object viewModel, MethodInfo execute, MethodInfo canExecute) {
				this.viewModel = viewModel;
				this.execute = execute;
				this.canExecute = canExecute;
			}
			public event EventHandler CanExecuteChanged {
				add { CommandManager.RequerySuggested += value; }
				remove { CommandManager.RequerySuggested -= value; }
			}
			public bool CanExecute(object parameter) {
				return canExecute == null || (bool)Invoke(canExecute, viewModel, Arguments(canExecute, parameter));
			}
			public void Execute(object parameter) {
				if(CanExecute(parameter))
					Invoke(execute, viewModel, Arguments(execute, parameter));
			}
			static object[] Arguments(MethodInfo method, object parameter) {
				ParameterInfo[] parameters = method.GetParameters();
				if(parameters.Length == 0)
					return new object[0];
				Type type = parameters[0].ParameterType;
				if(parameter is string && type != typeof(string))
					return new[] { TypeDescriptor.GetConverter(type).ConvertFromInvariantString((string)parameter) };
				return new[] { type.IsInstanceOfType(parameter) ? parameter : type.IsValueType ? Activator.CreateInstance(type) : null };
			}
		}
	}
}
