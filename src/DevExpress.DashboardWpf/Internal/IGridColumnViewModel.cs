/*
 * Declares what a WPF dashboard grid column view model must provide. It covers per-column zero
 * position and value normalization, delta and sparkline data per row, editor and sparkline
 * settings, and theme template choice.
 */
using System.Windows;
using System.Drawing;
using DevExpress.Xpf.Dashboard.Themes;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using Point = System.Drawing.Point;

namespace DevExpress.DashboardWpf.Internal {
	public interface IGridColumnViewModel {
		decimal GetZeroPosition(string columnId);
		decimal NormalizeValue(string columnId, object value);
		string DataId { get; }
		bool IgnoreDeltaColor { get; }
		string GetSparklineTextValue(int rowIndex, bool isStartValue);
		BaseEditSettings CreateEditSettings();
		DeltaValueInfo CreateDeltaValueInfo(int rowIndex);
		SparklineStyleSettings CreateSparklineEditSettings();
		DataTemplate SelectColumnTemplate(GridColumnGeneratorTemplateSelector selector, DashboardResourceProvider<GridItemThemeKeyExtension, GridItemThemeKeys> resourceProvider);
		/// <summary>
		/// Takes a decimal normalized value and zero position, plus a negative-axis flag, and
		/// returns a System.Drawing rectangle derived from the given one.
		/// </summary>
		Rectangle CalculateBounds(Rectangle rectangle, decimal normalizedValue, decimal zeroPosition, bool allowNegativeAxis);
	}
}
