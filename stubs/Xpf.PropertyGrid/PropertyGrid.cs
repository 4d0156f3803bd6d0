// Stand-in for DevExpress.Xpf.PropertyGrid (DevExpress.Xpf.PropertyGrid.v18.2.dll): only the members this library and its theme use.
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/propertygrid", "DevExpress.Xpf.PropertyGrid")]

namespace DevExpress.Xpf.PropertyGrid {
	public class RowData {
		public object Parent { get; set; }
	}
	public class EditableDataObject {
		public object Value { get; set; }
	}
	// An editor cell: it shows the object of its DataContext as a row (RowData whose Parent holds the object) with the template that
	// CellTemplateSelector chooses for that row and this cell.
	public class CellEditor : ContentControl {
		public static readonly DependencyProperty PropertyGridProperty = DependencyProperty.Register("PropertyGrid", typeof(FrameworkElement), typeof(CellEditor), new PropertyMetadata(null, (d, e) => ((CellEditor)d).UpdateRow()));
		public static readonly DependencyProperty CellTemplateSelectorProperty = DependencyProperty.Register("CellTemplateSelector", typeof(DataTemplateSelector), typeof(CellEditor), new PropertyMetadata(null, (d, e) => ((CellEditor)d).UpdateRow()));
		public CellEditor() {
			DataContextChanged += (s, e) => UpdateRow();
		}
		public FrameworkElement PropertyGrid {
			get { return (FrameworkElement)GetValue(PropertyGridProperty); }
			set { SetValue(PropertyGridProperty, value); }
		}
		public DataTemplateSelector CellTemplateSelector {
			get { return (DataTemplateSelector)GetValue(CellTemplateSelectorProperty); }
			set { SetValue(CellTemplateSelectorProperty, value); }
		}
		void UpdateRow() {
			RowData row = new RowData { Parent = new EditableDataObject { Value = DataContext } };
			ContentTemplate = CellTemplateSelector != null && PropertyGrid != null ? CellTemplateSelector.SelectTemplate(row, this) : null;
			Content = row;
		}
	}
	// A row for each browsable property of SelectedObject (as its type descriptor gives them, so that an ICustomTypeDescriptor chooses them):
	// the display name and an editor bound to the property (a check box for bool, the converter's standard values for an enum, else a text box).
	public class PropertyGridControl : ContentControl {
		public static readonly DependencyProperty SelectedObjectProperty = DependencyProperty.Register("SelectedObject", typeof(object), typeof(PropertyGridControl), new PropertyMetadata(null, (d, e) => ((PropertyGridControl)d).UpdateRows()));
		public object SelectedObject {
			get { return GetValue(SelectedObjectProperty); }
			set { SetValue(SelectedObjectProperty, value); }
		}
		void UpdateRows() {
			System.Windows.Controls.Grid grid = new System.Windows.Controls.Grid();
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			grid.ColumnDefinitions.Add(new ColumnDefinition());
			if(SelectedObject != null)
				foreach(PropertyDescriptor property in TypeDescriptor.GetProperties(SelectedObject).Cast<PropertyDescriptor>().Where(p => p.IsBrowsable)) {
					grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
					TextBlock label = new TextBlock { Text = property.DisplayName, Margin = new Thickness(2), VerticalAlignment = VerticalAlignment.Center };
					FrameworkElement editor = CreateEditor(property);
					editor.Margin = new Thickness(2);
					editor.IsEnabled = !property.IsReadOnly;
					System.Windows.Controls.Grid.SetRow(label, grid.RowDefinitions.Count - 1);
					System.Windows.Controls.Grid.SetRow(editor, grid.RowDefinitions.Count - 1);
					System.Windows.Controls.Grid.SetColumn(editor, 1);
					grid.Children.Add(label);
					grid.Children.Add(editor);
				}
			Content = grid;
		}
		FrameworkElement CreateEditor(PropertyDescriptor property) {
			Binding binding = new Binding { Source = SelectedObject, Path = new PropertyPath("(0)", property), Mode = property.IsReadOnly ? BindingMode.OneWay : BindingMode.TwoWay };
			if(property.PropertyType == typeof(bool)) {
				CheckBox checkBox = new CheckBox();
				checkBox.SetBinding(ToggleButton.IsCheckedProperty, binding);
				return checkBox;
			}
			if(property.PropertyType.IsEnum) {
				ComboBox comboBox = new ComboBox { ItemsSource = property.Converter.GetStandardValuesSupported() ? (System.Collections.IEnumerable)property.Converter.GetStandardValues() : Enum.GetValues(property.PropertyType) };
				comboBox.SetBinding(Selector.SelectedItemProperty, binding);
				return comboBox;
			}
			TextBox textBox = new TextBox();
			textBox.SetBinding(TextBox.TextProperty, binding);
			return textBox;
		}
	}
}
