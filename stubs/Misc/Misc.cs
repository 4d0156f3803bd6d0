// Stand-in for small DevExpress pieces: DevExpress.Xpf.About (DevExpress.Xpf.Core.v18.2.dll) and DevExpress.PropertyGrid.Internal (DevExpress.Xpf.PropertyGrid.v18.2.dll).
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace DevExpress.Xpf {
	public static class About {
		// Licence check: no licence is ever found, so the trial notice is written.
		public static void CheckLicenseShowNagScreen(Type type) {
			// In this stub the notice goes only to Trace listeners, while the DevExpress licence
			// check can show a trial window on screen.
			Trace.WriteLine("DevExpress: no licence was found for " + type.FullName + "; this is a trial version.");
		}
	}
}
namespace DevExpress.PropertyGrid.Internal {
	[AttributeUsage(AttributeTargets.Property)]
	public class PropertyDescriptorWrapperAttribute : Attribute {
		public Func<PropertyDescriptor> BasePropertyDescriptor { get; set; }
		public bool IsReadOnly { get; set; }
		public PropertyDescriptor WrapPropertyDescriptor(string name) {
			return new WrappedPropertyDescriptor(name, this);
		}
		class WrappedPropertyDescriptor : PropertyDescriptor {
			readonly PropertyDescriptorWrapperAttribute owner;
			public WrappedPropertyDescriptor(string name, PropertyDescriptorWrapperAttribute owner) : base(name, null) {
				this.owner = owner;
			}
			PropertyDescriptor Base { get { return owner.BasePropertyDescriptor(); } }
			public override AttributeCollection Attributes { get { return Base.Attributes; } }
			public override Type ComponentType { get { return Base.ComponentType; } }
			public override bool IsReadOnly { get { return owner.IsReadOnly; } }
			public override Type PropertyType { get { return Base.PropertyType; } }
			public override bool CanResetValue(object component) { return Base.CanResetValue(component); }
			public override object GetValue(object component) { return Base.GetValue(component); }
			public override void ResetValue(object component) { Base.ResetValue(component); }
			public override void SetValue(object component, object value) { Base.SetValue(component, value); }
			public override bool ShouldSerializeValue(object component) { return Base.ShouldSerializeValue(component); }
		}
	}
}
