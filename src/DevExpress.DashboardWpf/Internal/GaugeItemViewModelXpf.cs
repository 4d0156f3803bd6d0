/*
 * Turns gauge dashboard-item data into per-gauge, per-axis-point element objects that a WPF gauge
 * view can bind to. GaugeItemViewModelXpf.GetDataSource asks a GaugeViewerDataController for each
 * gauge's range and axis data, packs each data entry into a GaugeModel, and wraps it in a
 * GaugeElementInfo. The element then derives clamped values, labels, a format string and an angle
 * pair from that model and from the owner's view type. GetDataPointInfo maps a clicked element
 * back to its axis-point path and to the matching measure or delta ID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Data;
using DevExpress.DashboardCommon.Native;
using DevExpress.DashboardCommon.Native.DashboardRestfulService;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.DashboardCommon.Viewer;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.DashboardWpf;
using DevExpress.Data.PivotGrid;
using DevExpress.Mvvm.POCO;

namespace DevExpress.DashboardWpf.Internal {
	public class GaugeElementInfo : KpiInteractivityElementBase, IGaugeViewTypeProvider {
		/// <summary>
		/// The view type is read from the owner once and converted to the local enum, so the angle
		/// and limit properties reflect the view type at creation time.
		/// </summary>
		public GaugeElementInfo(string id, GaugeItemViewModelXpf viewModel, GaugeModel gaugeModel, AxisPoint axisPoint) : base(viewModel, axisPoint) { 
			ID = id;
			GaugeModel = gaugeModel;
			ViewType = viewModel.ViewType.ToEnum<DashboardCommon.GaugeViewType, GaugeViewType>();
		}
		public string ID { get; private set; }
		public double EndAngle { get { return GetEndAngle(); } }
		public GaugeModel GaugeModel { get; set; }
		public IndicatorType IndicatorType { get { return GaugeModel.DeltaIndicatorType.ToEnum<DevExpress.DashboardCommon.IndicatorType, IndicatorType>(); } }
		public DashboardCommon.Viewer.GaugeRangeModel GaugeRangeModel { get { return GaugeModel.Range; } }
		public bool IsHorizontal { get { return ViewType == GaugeViewType.LinearHorizontalBullet; } }
		public bool IsLinear { get { return ViewType == GaugeViewType.LinearHorizontalBullet || ViewType == GaugeViewType.LinearVerticalBullet; } }
		public new GaugeItemViewModelXpf Owner { get { return (GaugeItemViewModelXpf)base.Owner; } }
		public virtual bool Selected { get; set; }
		/// <summary>
		/// Returns the first caption, or null when the model carries no series labels.
		/// </summary>
		public string SeriesLabel { get { return GaugeModel.SeriesLabel.Length == 0 ? null : GaugeModel.SeriesLabel[0]; } }
		/// <summary>
		/// Needs at least two labels; with one or none it returns null.
		/// </summary>
		public string SeriesSubLabel { get { return GaugeModel.SeriesLabel.Length <= 1 ? null : GaugeModel.SeriesLabel[1]; } }
		public bool ShowGaugeCaptions { get { return Owner.ShowGaugeCaptions; } }
		public double StartAngle { get { return GetStartAngle(); } }
		/// <summary>
		/// A missing target is treated as 0 before clamping, so check HasTarget before using it.
		/// </summary>
		public float Target { get { return CoerceValue(GaugeModel.Range, GaugeModel.Target.HasValue ? GaugeModel.Target.Value : 0f); } }
		public float Value { get { return CoerceValue(GaugeModel.Range, GaugeModel.Value); } }
		public bool HasTarget { get { return GaugeModel.Target.HasValue; } }
		public string ValueLabel { get { return GetLabelCaption(GaugeModel.ValueLabel); } }
		/// <summary>
		/// Doubles the braces to emit a composite format item: a pattern of "N2" yields "{0:N2}".
		/// </summary>
		public string ValueLabelFormat { get { return string.Format("{{0:{0}}}", GaugeModel.Formatter.FormatPattern); } }
		public GaugeViewType ViewType { get; private set; }
		/// <summary>
		/// Min and max are reordered first, so a reversed range still clamps correctly.
		/// Out-of-range values are placed slightly beyond the nearest edge rather than on it. For
		/// example, with range 0..100, CircularFull and value 120, the limit is 100/30 ≈ 3.33, so
		/// 103.33 is returned; a value of -5 becomes -3.33.
		/// </summary>
		protected float CoerceValue(DashboardCommon.Viewer.GaugeRangeModel range, float value) {
			float minValue = Convert.ToSingle(Math.Min(range.MinRangeValue, range.MaxRangeValue));
			float maxValue = Convert.ToSingle(Math.Max(range.MinRangeValue, range.MaxRangeValue));
			if (value < minValue) {
				value = minValue - this.GetValueLimit(Math.Abs(maxValue - minValue));
			}
			if (value > maxValue) {
				value = maxValue + this.GetValueLimit(Math.Abs(maxValue - minValue));
			}
			return value;
		}
		/// <summary>
		/// Only the first two entries are used, joined by a newline; an empty array gives an empty
		/// string and extra entries are ignored.
		/// </summary>
		protected string GetLabelCaption(string[] caption) {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			if (caption.Length > 0) {
				sb.Append(caption[0]);
				if (caption.Length > 1) {
					sb.Append('\n').Append(caption[1]);
				}
			}
			return sb.ToString();
		}
		/// <summary>
		/// The overshoot is a fraction of the range that depends on the view type. Half circles use
		/// 1/15, full circles 1/30, three-quarter circles 1/45 and any other type 1/60.
		/// </summary>
		protected float GetValueLimit(float range) {
			switch(ViewType) {
				case GaugeViewType.CircularFull: return range / 30;
				case GaugeViewType.CircularHalf:
				case GaugeViewType.CircularHalfRotate: return range / 15;
				case GaugeViewType.CircularThreeFouth: return range / 45;
				default: return range / 60;
			}
		}
		/// <summary>
		/// View types not listed here, including both linear bullets, fall to the default and
		/// return 0. For CircularThreeFouth the pair with GetStartAngle is 135 to 405, which is 270
		/// degrees apart.
		/// </summary>
		double GetEndAngle() {
			switch (ViewType) {
				case GaugeViewType.Default:
					return 60;
				case GaugeViewType.CircularFull:
					return 360;
				case GaugeViewType.CircularHalf:
					return 360;
				case GaugeViewType.CircularHalfRotate:
					return 270;
				case GaugeViewType.CircularThreeFouth:
					return 405;
				default:
					return 0;
			}
		}
		double GetStartAngle() {
			switch (ViewType) {
				case GaugeViewType.Default:
					return -240;
				case GaugeViewType.CircularFull:
					return 180;
				case GaugeViewType.CircularHalf:
					return 270;
				case GaugeViewType.CircularHalfRotate:
					return 180;
				case GaugeViewType.CircularThreeFouth:
					return 135;
				default:
					return 0;
			}
		}
	}
	public class GaugeItemViewModelXpf : KpiItemViewModelXpf {
		protected override bool IsVisualInteractivitySupported { get { return true; } }
		public override DashboardItemType ItemType { get { return DashboardItemType.Gauge; } }
		public bool ShowGaugeCaptions { get { return ViewModel.ShowGaugeCaptions; } }
		public DashboardCommon.GaugeViewType ViewType { get { return ViewModel.ViewType; } }
		DashboardCommon.ViewModel.GaugeDashboardItemViewModel ViewModel { get { return (DashboardCommon.ViewModel.GaugeDashboardItemViewModel)ItemViewModel; } }
		public GaugeItemViewModelXpf(object parent, string itemName) : base(parent, itemName) { }
		public override DashboardLayoutItem CreateLayoutItem() {
			return new GaugeDashboardLayoutItem();
		}
		/// <summary>
		/// A null dataInfo yields an empty list. Otherwise the range is computed once per gauge and
		/// shared by every element that gauge produces, giving one element per axis entry.
		/// </summary>
		protected override IEnumerable GetDataSource(DashboardItemDataInfo dataInfo) {
			List<IKpiInteractivityElement> elements = new List<IKpiInteractivityElement>();
			if (dataInfo != null) {
				GaugeViewerDataController viewerDataController = new GaugeViewerDataController(dataInfo.MDData, ViewModel, IsDrillUpButtonVisible, false);
				foreach (GaugeViewModel gauge in ViewModel.Gauges) {
					DashboardCommon.Viewer.GaugeRangeModel rangeModel = viewerDataController.CalculateGaugeRange(gauge);
					foreach (var dataInformation in viewerDataController.GetAxisElementData(gauge)) {
						var gaugeModel = CreateGaugeModel(gauge, CreateGaugeData(dataInformation.Value), rangeModel);
						// Built through ViewModelSource so the virtual Selected property is
						// generated as a bindable property on the created element.
						GaugeElementInfo elementInfo = ViewModelSource.Create<GaugeElementInfo>(() => new GaugeElementInfo(gauge.ID, this, gaugeModel, dataInformation.Key));
						elements.Add(elementInfo);
					}
				}
			}
			return elements;
		}
		GaugeData CreateGaugeData(KpiViewerElementData kpiData) {
			return new GaugeData(kpiData.Title, kpiData.SelectionData, kpiData.DeltaValues);
		}
		/// <summary>
		/// In single-value mode the gauge shows Value with no target, no indicator and isGood left
		/// true. Otherwise it uses ActualValue, TargetValue and the delta's indicator state.
		/// </summary>
		GaugeModel CreateGaugeModel(GaugeViewModel gaugeViewModel, GaugeData gaugeData, DashboardCommon.Viewer.GaugeRangeModel rangeModel) {
			float? target = null;
			DashboardCommon.IndicatorType indicator = DashboardCommon.IndicatorType.None;
			bool isGood = true;
			string valueTextForGauge = gaugeData.ValueText;
			float gaugeValue = Convert.ToSingle(gaugeData.Value);
			if (!gaugeData.SingleValue) {
				gaugeValue = Convert.ToSingle(gaugeData.ActualValue);
				target = Convert.ToSingle(gaugeData.TargetValue);
				indicator = gaugeData.IndicatorType;
				isGood = gaugeData.IsGood;
			}
			IList selectionValues = gaugeData.SelectionValues;
			string[] seriesLabels = new string[0];
			// Series labels stay empty when captions are hidden. When captions are shown, the
			// gauge title is replaced by the selection captions' main title, plus the subtitle if
			// it is not empty, whenever selection values exist.
			if (ViewModel.ShowGaugeCaptions) {
				seriesLabels = new string[] { gaugeData.Title };
				if (selectionValues != null) {
					ElementTitleFormatter titleFormatter = new ElementTitleFormatter(gaugeData.SelectionCaptions);
					string mainTitle = titleFormatter.MainTitle;
					string subTitle = titleFormatter.SubTitle;
					seriesLabels = string.IsNullOrEmpty(subTitle) ? new string[] { mainTitle } : new string[] { mainTitle, subTitle };
				}
			}
			string[] labels = new string[] { valueTextForGauge };
			DashboardCommon.ViewModel.NumericFormatViewModel format = gaugeViewModel.ScaleFormat;
			NumericFormatter formatter = null;
			// A scale format from the gauge gets its unit adjusted to the range bounds. Without
			// one, a formatter is built from the current thread culture and the same bounds.
			if (format != null) formatter = NumericFormatter.CreateInstance(NumericFormatViewModelGenerator.UpdateUnit(gaugeViewModel.ScaleFormat, rangeModel.MinRangeValue, rangeModel.MaxRangeValue));
			else formatter = NumericFormatter.CreateInstance(System.Threading.Thread.CurrentThread.CurrentCulture, rangeModel.MinRangeValue, rangeModel.MaxRangeValue);
			var gaugeModel = new GaugeModel(labels, seriesLabels, gaugeValue, target, rangeModel, selectionValues, indicator, isGood, System.Drawing.Color.Transparent, gaugeViewModel.ID, formatter);
			return gaugeModel;
		}
		public override IList<string> GetPdfProperties() {
			return PdfPropertiesContainer.ExportToPdfGaugesOptions;
		}
		/// <summary>
		/// The axis path is stored under the "Default" key. Only the gauge whose ID matches the
		/// element is added, as a delta or as a measure depending on its data item type.
		/// </summary>
		public override DataPointInfo GetDataPointInfo(IKpiInteractivityElement sender, EventToCommandEventArgs args) {
			DataPointInfo dataPointInfo = new DataPointInfo();
			GaugeElementInfo elementInfo = (GaugeElementInfo)sender;
			AxisPoint axisPoint = elementInfo.AxisPoint;
			if (axisPoint != null) {
				dataPointInfo.DimensionValues.Add("Default", GetDataPointPath(axisPoint));
			}
			foreach (GaugeViewModel gauge in ViewModel.Gauges) {
				string id = gauge.ID;
				if (id == elementInfo.ID) {
					if (gauge.DataItemType == KpiElementDataItemType.Delta) {
						dataPointInfo.Deltas.Add(id);
					} else {
						dataPointInfo.Measures.Add(id);
					}
				}
			}
			return dataPointInfo;
		}
	}
}
