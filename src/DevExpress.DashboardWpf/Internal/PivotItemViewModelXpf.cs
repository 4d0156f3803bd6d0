/*
 * Adapts a pivot item's view model to the WPF pivot grid: after each data load it exposes the
 * data, the field list and format conditions built from the conditional formatting model, and it
 * reports mouse events with the measure under the mouse. Fields and FormatConditions are
 * recomputed on every read from ViewModel and ConditionalModel, which is why OnDataLoaded raises
 * change notices for them as well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Dashboard.Themes;
using DevExpress.Xpf.PivotGrid;

namespace DevExpress.DashboardWpf.Internal {
	public class PivotItemViewModelXpf : BaseDashboardItemViewModelXpf {
		public PivotItemViewModelXpf(object parent, string itemName) : base(parent, itemName) { }
		public override DashboardItemType ItemType { get { return DashboardItemType.Pivot; } }
		public PivotDashboardItemViewModel ViewModel { get { return (PivotDashboardItemViewModel)ItemViewModel; } }
		public ConditionalFormattingModel ConditionalModel { get; private set; }
		public object Data { get; private set; }
		public IEnumerable<PivotFieldViewModelXpf> Fields {
			get {
				// Fields come in column, row, value order; each formatting rule then adds hidden
				// data-area fields for its condition and normalized-value measures, so the grid
				// has those measures without showing them.
				List<PivotFieldViewModelXpf> fields = new List<PivotFieldViewModelXpf>();
				fields.AddRange(ViewModel.Columns.Select(column => CreateField(column, FieldArea.ColumnArea, true)));
				fields.AddRange(ViewModel.Rows.Select(column => CreateField(column, FieldArea.RowArea, true)));
				fields.AddRange(ViewModel.Values.Select(column => CreateField(column, FieldArea.DataArea, true)));
				if(ConditionalModel != null)
					foreach(PivotFormatRuleModel rule in ConditionalModel.RuleModels)
						foreach(string dataId in new[] { rule.FormatConditionMeasureId, rule.NormalizedValueMeasureId }.Where(id => id != null))
							fields.Add(CreateField(new PivotColumnViewModel { DataId = dataId }, FieldArea.DataArea, false));
				return fields;
			}
		}
		public IEnumerable<PivotFormatConditionInfo> FormatConditions {
			get {
				// A lazy iterator: nothing, not even the theme resource lookup, runs until the
				// sequence is enumerated; it yields one condition per rule per style index.
				if(ConditionalModel == null)
					yield break;
				Color defaultBackColor = (Color)FindResource(PivotItemThemeKeys.DefaultBackgroundColor);
				FormatConditionProvider formatProvider = new FormatConditionProvider(this, ConditionalModel);
				for(int ruleIndex = 0; ruleIndex < ConditionalModel.RuleModels.Count; ruleIndex++) {
					// Every rule in the model must be a PivotFormatRuleModel or this cast throws.
					PivotFormatRuleModel rule = (PivotFormatRuleModel)ConditionalModel.RuleModels[ruleIndex];
					foreach(int styleIndex in formatProvider.GetStyleIndexes(ruleIndex)) {
						StyleSettingsModel settings = ConditionalModel.FormatConditionStyleSettings[styleIndex];
						bool isBar = rule.ConditionModel is BarConditionModel;
						// Bar rules use the normalized value itself as the expression; other rules
						// test the condition measure for the style marker, e.g. measure id m1 with
						// style 3 gives Contains([m1], 's3s'). SelectiveExpression uses that
						// marker test for both kinds.
						yield return new PivotFormatConditionInfo {
							Rule = rule,
							StyleSettingsModel = settings,
							MeasureName = rule.ApplyToDataId,
							NormalizedValueMeasureId = rule.NormalizedValueMeasureId,
							FormatConditionMeasureId = rule.FormatConditionMeasureId,
							FormatConditionStyleSettingsIndex = styleIndex,
							Expression = isBar ? string.Format("[{0}]", rule.NormalizedValueMeasureId) : string.Format("Contains([{0}], 's{1}s')", rule.FormatConditionMeasureId, styleIndex),
							SelectiveExpression = string.Format("Contains([{0}], 's{1}s')", rule.FormatConditionMeasureId, styleIndex),
							Format = isBar ? (object)formatProvider.GetBarConditionFormat(rule.ConditionModel, settings, defaultBackColor) : formatProvider.GetConditionFormat(rule.ConditionModel, settings, defaultBackColor)
						};
					}
				}
			}
		}
		public override DashboardLayoutItem CreateLayoutItem() {
			return new PivotDashboardLayoutItem();
		}
		public override IList<string> GetPdfProperties() {
			return PdfPropertiesContainer.ExportToPdfPivotOptions;
		}
		protected override void OnDataLoaded(DashboardItemDataInfo result) {
			base.OnDataLoaded(result);
			// Both are stored before the notice, since Fields and FormatConditions read
			// ConditionalModel when the grid queries them again.
			ConditionalModel = result.ConditionalModel;
			Data = result.Data;
			RaisePropertiesChanged("ConditionalModel", "Data", "Fields", "FormatConditions");
		}
		// The pivot grid's mouse events (PivotMouseEventArgsConverter): the dashboard's item mouse events, with the measure of the cell under the mouse.
		public void OnMouseUp(ItemEventArgsBase<EventArgs> args) {
			RaiseMouseUp(() => GetDataPointInfo(args));
		}
		public void OnMouseDown(ItemEventArgsBase<EventArgs> args) {
			RaiseMouseDown(() => GetDataPointInfo(args));
		}
		public void OnMouseMove(ItemEventArgsBase<EventArgs> args) {
			RaiseMouseMove(() => GetDataPointInfo(args));
		}
		public void OnMouseDoubleClick(ItemEventArgsBase<EventArgs> args) {
			RaiseMouseDoubleClick(() => GetDataPointInfo(args));
		}
		DataPointInfo GetDataPointInfo(ItemEventArgsBase<EventArgs> args) {
			// Returns null when the converter finds no pivot point; a cell with a data field adds
			// that field's name as the only measure, and no dimension values are filled.
			PivotDataPointInfo point = ((IEventArgsConverter)new PivotDataPointInfoConverter()).Convert(args.Sender, args.OriginalEvent) as PivotDataPointInfo;
			if(point == null)
				return null;
			DataPointInfo info = new DataPointInfo();
			if(point.CellInfo != null && point.CellInfo.DataField != null)
				info.Measures.Add(point.CellInfo.DataField.FieldName);
			return info;
		}
		PivotFieldViewModelXpf CreateField(PivotColumnViewModel column, FieldArea area, bool isVisible) {
			// The component name is the data id with a prefix, e.g. DataId d1 gives fieldd1.
			return new PivotFieldViewModelXpf { Name = column.DataId, ComponentName = "field" + column.DataId, Model = column, Area = area, IsVisible = isVisible };
		}
		object FindResource(PivotItemThemeKeys key) {
			// Looks the key up through the dashboard control under this item's theme name.
			return DashboardViewModel.DashboardControl.FindResource(new PivotItemThemeKeyExtension() { ResourceKey = key, ThemeName = GetThemeName() });
		}
	}
}
