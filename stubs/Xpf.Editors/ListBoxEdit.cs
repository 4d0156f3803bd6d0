// Stand-in for DevExpress.Xpf.Core (DevExpress.Xpf.Core.v18.2.dll), the DXEditors list box, combo box and search control
// (DevExpress.Xpf.Editors): only the members that the library's theme sets. The editors keep their values: they draw no
// items, and building a criteria from the searched text (SearchControl) or filtering items by it (ListBoxEdit) is the real
// editors' work.
using System.Windows;
using System.Windows.Controls;
using DevExpress.Data.Filtering;

namespace DevExpress.Xpf.Editors {
	public abstract class BaseEditStyleSettings : DependencyObject {
	}
	public class RadioListBoxEditStyleSettings : BaseEditStyleSettings {
	}
	public class CheckedListBoxEditStyleSettings : BaseEditStyleSettings {
	}
	public class CheckedComboBoxStyleSettings : BaseEditStyleSettings {
	}
	// EditValue is the picked item, or the list of the checked items under the checked style settings.
	public abstract class LookUpEditBase : Control {
		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(object), typeof(LookUpEditBase));
		public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register("EditValue", typeof(object), typeof(LookUpEditBase));
		public static readonly DependencyProperty StyleSettingsProperty = DependencyProperty.Register("StyleSettings", typeof(BaseEditStyleSettings), typeof(LookUpEditBase));
		public static readonly DependencyProperty ShowCustomItemsProperty = DependencyProperty.Register("ShowCustomItems", typeof(bool), typeof(LookUpEditBase));
		public object ItemsSource {
			get { return GetValue(ItemsSourceProperty); }
			set { SetValue(ItemsSourceProperty, value); }
		}
		public object EditValue {
			get { return GetValue(EditValueProperty); }
			set { SetValue(EditValueProperty, value); }
		}
		public BaseEditStyleSettings StyleSettings {
			get { return (BaseEditStyleSettings)GetValue(StyleSettingsProperty); }
			set { SetValue(StyleSettingsProperty, value); }
		}
		// The "(Select All)" item of the checked editors.
		public bool ShowCustomItems {
			get { return (bool)GetValue(ShowCustomItemsProperty); }
			set { SetValue(ShowCustomItemsProperty, value); }
		}
	}
	public class ListBoxEdit : LookUpEditBase {
		public static readonly DependencyProperty FilterCriteriaProperty = DependencyProperty.Register("FilterCriteria", typeof(CriteriaOperator), typeof(ListBoxEdit));
		public CriteriaOperator FilterCriteria {
			get { return (CriteriaOperator)GetValue(FilterCriteriaProperty); }
			set { SetValue(FilterCriteriaProperty, value); }
		}
	}
	public class ComboBoxEdit : LookUpEditBase {
	}
	public class SearchControl : Control {
		public static readonly DependencyProperty FilterCriteriaProperty = DependencyProperty.Register("FilterCriteria", typeof(CriteriaOperator), typeof(SearchControl));
		public CriteriaOperator FilterCriteria {
			get { return (CriteriaOperator)GetValue(FilterCriteriaProperty); }
			set { SetValue(FilterCriteriaProperty, value); }
		}
	}
}
