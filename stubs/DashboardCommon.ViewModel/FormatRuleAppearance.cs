// Stand-in for DevExpress.DashboardCommon (DevExpress.Dashboard.v18.2.Core.dll): only the members this library calls.
using System;
using System.Drawing;
using DevExpress.DashboardCommon.ViewModel;

namespace DevExpress.DashboardCommon {
	public static class FormatConditionAppearanceTypeExtensions {
		/// <summary>
		/// Both converters ignore the scheme, which the engine's palettes depend on; these styles
		/// carry only the type.
		/// </summary>
		public static StyleSettingsModel ToAppearanceSettingsModel(this FormatConditionAppearanceType type, FormatConditionColorScheme scheme) {
			return new StyleSettingsModel { AppearanceType = type };
		}
		public static StyleSettingsModel ToBarStyleSettingsModel(this FormatConditionAppearanceType type, FormatConditionColorScheme scheme) {
			return new StyleSettingsModel { AppearanceType = type, IsBarStyle = true };
		}
		public static Color ToBackColor(this FormatConditionAppearanceType type, FormatConditionColorScheme scheme) {
			// The predefined appearance palettes live in the engine: no colour here.
			return Color.Empty;
		}
	}
}
namespace DevExpress.DashboardCommon.ViewModel {
	public static class FormatConditionalStyleSettingsProvider {
		public static StyleSettingsModel GetStyleSettingsModel(int rangeIndex, ConditionModel condition, bool isDarkTheme, Color defaultBackColor, Func<FormatConditionAppearanceType, FormatConditionColorScheme, StyleSettingsModel> appearanceConverter) {
			// Only the engine computes the style of a range from its condition: empty style here.
			return new StyleSettingsModel { RangeIndex = rangeIndex };
		}
		public static StyleSettingsModel PrepareStyle(StyleSettingsModel style, bool isDarkTheme, Color defaultBackColor, Func<FormatConditionAppearanceType, FormatConditionColorScheme, StyleSettingsModel> appearanceConverter) {
			// Only the engine resolves a predefined appearance into colours: the style stays as given.
			return style;
		}
	}
}
