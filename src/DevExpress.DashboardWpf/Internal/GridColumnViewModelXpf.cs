/*
 * Adapts one grid column's view model to the WPF grid by choosing its editor settings, cell
 * template and tooltip binding. It also answers per-row delta, sparkline and bar queries against
 * the owning grid's data. Data and bar calculations go through GridViewModel.Data, cast either to
 * GridDataTypedList or to IBarInfoProvider. OnLoaded runs when the grid column loads and sets
 * tooltip bindings by field name.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.DashboardCommon.Viewer;
using DevExpress.Xpf.Dashboard.Themes;
using DevExpress.Xpf.Data;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;

namespace DevExpress.DashboardWpf.Internal {
	public class GridColumnViewModelXpf : IGridColumnViewModel {
		/// <summary>
		/// Falls back to DataAttributeId when the column has no DataId.
		/// </summary>
		public string DataId { get { return ColumnViewModel.DataId ?? ColumnViewModel.DataAttributeId; } }
		/// <summary>
		/// Evaluates to null when the grid data is not a GridDataTypedList, so the row-based
		/// helpers below depend on that type.
		/// </summary>
		public GridDataTypedList Data { get { return GridViewModel.Data as GridDataTypedList; } }
		public bool IgnoreDeltaColor { get { return ColumnViewModel.IgnoreDeltaColor; } }
		public GridItemViewModelXpf GridViewModel { get; private set; }
		public GridColumnViewModel ColumnViewModel { get; private set; }
		public bool IsHiddenColumn { get; set; }
		public BindingBase ToolTip { get; set; }
		public bool AllowFiltering { get { return ColumnViewModel.ColumnType != GridColumnType.Sparkline; } }
		/// <summary>
		/// Built from DataId alone, without the DataAttributeId fallback that DataId uses.
		/// </summary>
		public string HyperlinkDisplayTextDataId { get { return ColumnViewModel.DataId + GridMultiDimensionalDataSource.DisplayTextPostfix; } }
		public string HyperlinkUrlDataId { get { return ColumnViewModel.DataId; } }
		public FormatterBase Formatter { get; set; }
		public decimal GetZeroPosition(string columnId) {
			return (GridViewModel.Data as IBarInfoProvider).GetZeroPosition(columnId);
		}
		public decimal NormalizeValue(string columnId, object value) {
			return (GridViewModel.Data as IBarInfoProvider).NormalizeValue(columnId, value);
		}
		public GridColumnViewModelXpf(GridItemViewModelXpf gridViewModel, GridColumnViewModel columnViewModel) {
			GridViewModel = gridViewModel;
			ColumnViewModel = columnViewModel;
		}
		/// <summary>
		/// The sparkline binding is assigned second, so it replaces the bar-only binding if a
		/// column meets both conditions. Both bindings point at sibling fields formed by appending
		/// a postfix to a name.
		/// </summary>
		public void OnLoaded(GridColumn sender) {
			if (GridViewModel.IsBarOnlyColumn(sender.FieldName))
				sender.CellToolTipBinding = new Binding("DataContext." + sender.FieldName + GridMultiDimensionalDataSource.DisplayTextPostfix);
			GridColumnViewModelXpf viewModel = (GridColumnViewModelXpf)sender.DataContext;
			if (viewModel.ColumnViewModel.ColumnType == GridColumnType.Sparkline)
				sender.CellToolTipBinding = new Binding("DataContext." + viewModel.DataId + XpfGridSparklineToolTipPD.PostFix);
		}
		public BaseEditSettings CreateEditSettings() {
			// Bar mode passes this view model to the bar editor so it can call back for zero
			// position, normalization and bounds. Image mode draws unstretched. Every other mode
			// gets text settings, where any alignment other than Left is rendered right-aligned.
			switch (ColumnViewModel.DisplayMode) {
				case GridColumnDisplayMode.Bar:
					return new BarEditSettings(this);
				case GridColumnDisplayMode.Image:
					ImageEditSettings imgEditSettings = new ImageEditSettings();
					imgEditSettings.Stretch = Stretch.None;
					return imgEditSettings;
				default:
					TextEditSettings textEditSettings = new TextEditSettings();
					textEditSettings.TextWrapping = GridViewModel.ViewModel.WordWrap ? TextWrapping.Wrap : TextWrapping.NoWrap;
					textEditSettings.HorizontalContentAlignment = ColumnViewModel.HorzAlignment == GridColumnHorzAlignment.Left ? EditSettingsHorizontalAlignment.Left : EditSettingsHorizontalAlignment.Right;
					return textEditSettings;
			}
		}
		public DeltaValueInfo CreateDeltaValueInfo(int rowIndex) {
			// Unless the delta display mode is Advanced, this returns no indicator without reading
			// row data.
			if (ColumnViewModel.DeltaDisplayMode != GridDeltaDisplayMode.Advanced) {
				return new DeltaValueInfo {
					IndicatorType = IndicatorType.None
				};
			}
			DeltaValue deltaValue = Data.GetDeltaValue(DataId, rowIndex);
			return new DeltaValueInfo {
				IndicatorType = deltaValue.IndicatorType.ToEnum<DevExpress.DashboardCommon.IndicatorType, IndicatorType>(),
				IsGood = deltaValue.IsGood
			};
		}
		public SparklineStyleSettings CreateSparklineEditSettings() {
			return SparklineInfo.CreateStyleSettings(ColumnViewModel.SparklineOptions);
		}
		/// <summary>
		/// Hidden columns take priority over the column type. Delta columns get a template only in
		/// Text mode, and hyperlink columns only when DataId is set. Every other case returns null.
		/// Each template is resolved through the resource provider with a getter and setter on the
		/// selector's matching property.
		/// </summary>
		public DataTemplate SelectColumnTemplate(GridColumnGeneratorTemplateSelector selector, DashboardResourceProvider<GridItemThemeKeyExtension, GridItemThemeKeys> resourceProvider) {
			if (IsHiddenColumn) {
				return resourceProvider.GetResource(GridItemThemeKeys.HiddenColumnTemplate, () => selector.HiddenColumnTemplate, x => selector.HiddenColumnTemplate = x);
			}
			switch (ColumnViewModel.ColumnType) {
				case GridColumnType.Delta:
					if (ColumnViewModel.DisplayMode == GridColumnDisplayMode.Text) {
						return resourceProvider.GetResource(GridItemThemeKeys.DeltaTemplate, () => selector.DeltaTemplate, x => selector.DeltaTemplate = x);
					}
					break;
				case GridColumnType.Sparkline:
					if (!ColumnViewModel.ShowStartEndValues) {
						return resourceProvider.GetResource(GridItemThemeKeys.SparklineTemplate, () => selector.SparklineTemplate, x => selector.SparklineTemplate = x);
					} else {
						return resourceProvider.GetResource(GridItemThemeKeys.StartEndSparklineTemplate, () => selector.StartEndSparklineTemplate, x => selector.StartEndSparklineTemplate = x);
					}
				case GridColumnType.Hyperlink:
					if (ColumnViewModel.DataId != null) {
						return resourceProvider.GetResource(GridItemThemeKeys.HyperlinkColumnTemplate, () => selector.HyperlinkColumnTemplate, x => selector.HyperlinkColumnTemplate = x);
					}
					break;
			}
			return null;
		}
		public string GetSparklineTextValue(int rowIndex, bool isStartValue) {
			return Data.GetSparklineTextValue(DataId, rowIndex, isStartValue);
		}
		/// <summary>
		/// Delegates to BarBoundsCalculator with the normalized and zero values from NormalizeValue
		/// and GetZeroPosition.
		/// </summary>
		public Rectangle CalculateBounds(Rectangle targetBounds, decimal normalizedValue, decimal zeroValue, bool allowNegativeAxis) {
			return BarBoundsCalculator.CalculateBounds(targetBounds, normalizedValue, zeroValue, allowNegativeAxis);
		}
	}
}
