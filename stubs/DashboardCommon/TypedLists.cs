// Stand-in for DevExpress.DashboardCommon (DevExpress.Dashboard.v18.2.Core.dll): the typed-list and parameter look-up types. No PresentationCore/Framework here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.DashboardCommon {
	public abstract class ParameterLookUpSettings {
	}
	public class DynamicListLookUpSettings : ParameterLookUpSettings {
		public string DataSourceName { get; set; }
	}
}
namespace DevExpress.DashboardCommon.Native {
	public class PropertiesRepository : PropertyDescriptorCollection {
		public PropertiesRepository() : base(null, false) {
		}
		public bool Contains(string name) {
			return Find(name, false) != null;
		}
	}
	public class ReadOnlyTypedList : ITypedList, IEnumerable {
		protected readonly List<object> Rows = new List<object>();
		public PropertiesRepository Properties { get; } = new PropertiesRepository();
		public virtual int Count { get { return Rows.Count; } }
		public virtual object this[int index] { get { return Rows[index]; } }
		public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) {
			return Properties;
		}
		public string GetListName(PropertyDescriptor[] listAccessors) {
			return string.Empty;
		}
		public IEnumerator GetEnumerator() {
			return Rows.GetEnumerator();
		}
	}
	public abstract class ReadOnlyPropertyDescriptor : PropertyDescriptor {
		protected ReadOnlyPropertyDescriptor(string name) : base(name, null) {
		}
		public override Type ComponentType { get { return typeof(object); } }
		public override bool IsReadOnly { get { return true; } }
		public override bool CanResetValue(object component) { return false; }
		public override void ResetValue(object component) { }
		public override void SetValue(object component, object value) { }
		public override bool ShouldSerializeValue(object component) { return false; }
	}
}
