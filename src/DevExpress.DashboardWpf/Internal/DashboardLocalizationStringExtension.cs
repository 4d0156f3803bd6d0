/*
 * Markup extension that fills a XAML value with text from the static localizer. It passes the name
 * of the StringId enum member as the key, so Instance must be set before any markup that uses it
 * is loaded.
 */
using System;
using System.Windows.Markup;
using DevExpress.DashboardCommon.Localization;

namespace DevExpress.DashboardWpf.Internal {
	public class DashboardLocalizationStringExtension : MarkupExtension {
		public static IDashboardLocalizer Instance { get; set; }
		public DashboardStringId StringId { get; set; }
		public override object ProvideValue(IServiceProvider serviceProvider) {
			return Instance.GetString(StringId.ToString());
		}
	}
}
