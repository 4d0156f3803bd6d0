// Stand-in for DevExpress.Data (DevExpress.Data.v18.2.dll): only the members this library calls. No PresentationCore/Framework here.
using System;
using System.Linq.Expressions;

namespace DevExpress.Data {
	public enum ColumnSortOrder { Ascending, Descending }
	public interface IParameter {
		string Name { get; }
		object Value { get; set; }
	}
}
namespace DevExpress.Data.Filtering {
	/// <summary>
	/// This stub's class declares no members, while the DevExpress class also has members such as
	/// the static Parse method and text formatting through ToString.
	/// </summary>
	public abstract class CriteriaOperator {
	}
	public abstract class CriteriaCompilerDescriptor {
		public abstract Type ObjectType { get; }
		public abstract Expression MakePropertyAccess(Expression baseExpression, string propertyPath);
	}
	public class CriteriaCompilerAuxSettings {
		public CriteriaCompilerAuxSettings(bool caseSensitive) {
			CaseSensitive = caseSensitive;
		}
		public bool CaseSensitive { get; private set; }
	}
	public static class CriteriaCompiler {
		// Compiling a criteria into a predicate is the data engine's work: this stand-in filters nothing out.
		public static Func<T, bool> ToPredicate<T>(CriteriaOperator criteria, CriteriaCompilerDescriptor descriptor, CriteriaCompilerAuxSettings settings) {
			return x => true;
		}
	}
}
namespace DevExpress.Data.Utils {
	public class WeakEventHandler<TOwner, TEventArgs, THandler> where TOwner : class {
		readonly WeakReference owner;
		readonly Action<TOwner, object, TEventArgs> onEventAction;
		readonly Action<WeakEventHandler<TOwner, TEventArgs, THandler>, object> onDetachAction;
		public WeakEventHandler(TOwner owner, Action<TOwner, object, TEventArgs> onEventAction, Action<WeakEventHandler<TOwner, TEventArgs, THandler>, object> onDetachAction, Func<WeakEventHandler<TOwner, TEventArgs, THandler>, THandler> createHandlerFunction) {
			this.owner = new WeakReference(owner);
			this.onEventAction = onEventAction;
			this.onDetachAction = onDetachAction;
			Handler = createHandlerFunction(this);
		}
		public THandler Handler { get; private set; }
		public void OnEvent(object sender, TEventArgs e) {
			var target = (TOwner)owner.Target;
			if(target != null)
				onEventAction(target, sender, e);
			else
				onDetachAction(this, sender);
		}
	}
}
