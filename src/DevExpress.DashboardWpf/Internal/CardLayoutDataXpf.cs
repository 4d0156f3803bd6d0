/*
 * Builds the WPF visual tree of one card from its layout model. CardLayoutDataXpf carries a card's
 * layout data and axis point. When a CardLayoutBehavior attaches, it creates a CardLayoutBuilder,
 * which copies the data and layout from the grid's DataContext onto the behavior, clears the grid
 * and adds each layout row to a top, center or bottom stack panel. Each row element becomes a
 * ContentControl whose content, template, font and foreground come from the element model, the
 * card's element data, and the brushes and templates on the behavior.
 */
using System;
using DevExpress.DashboardCommon;
using DevExpress.DashboardCommon.Viewer;
using DevExpress.DashboardCommon.ViewModel;
using DevExpress.DashboardCommon.ViewerData;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Editors.Internal;
using System.Drawing;

namespace DevExpress.DashboardWpf.Internal {
	public class CardLayoutDataXpf : KpiInteractivityElementBase, ICardLayoutData {
		readonly CardLayoutData data;
		public CardLayoutDataXpf(CardItemViewModelXpf viewModel, CardLayoutData data, AxisPoint axisPoint)
			: base(viewModel, axisPoint) {
			this.data = data;
		}
		public CardLayoutData Data { get { return data; } }
		/// <summary>
		/// The builder is not kept; all of its work happens in the constructor and stays in the
		/// behavior's grid.
		/// </summary>
		void ICardLayoutData.OnAttached(CardLayoutBehavior behavior) {
			new CardLayoutBuilder(behavior);
		}
	}
	public class CardLayoutBuilder {
		CardLayoutBehavior Behavior { get; set; }
		System.Windows.Controls.Grid Grid { get { return Behavior.Grid; } }
		CardLayoutData Data { get { return Behavior.Data as CardLayoutData; } }

		/// <summary>
		/// Data and Layout are refreshed only when the grid's DataContext is a CardLayoutDataXpf;
		/// otherwise the behavior keeps its existing values. The grid is cleared first, so
		/// attaching again does not stack old panels.
		/// </summary>
		public CardLayoutBuilder(CardLayoutBehavior behavior) {
			this.Behavior = behavior;
			var dataContext = (behavior.Grid.DataContext as CardLayoutDataXpf);
			if(dataContext != null) {
				behavior.Data = dataContext.Data;
				behavior.Layout = dataContext.Data.CardModel;
			}
			Grid.Children.Clear();
			(behavior.Layout as CardLayoutViewModel).Do(x => BuildVisualTree(x));
		}
		/// <summary>
		/// Each panel is created lazily and at most once per builder, so rows with the same
		/// vertical alignment stack in the same panel.
		/// </summary>
		System.Windows.Controls.StackPanel topPanel;
		System.Windows.Controls.StackPanel centerPanel;
		System.Windows.Controls.StackPanel bottomPanel;
		/// <summary>
		/// Converts point sizes to WPF device-independent pixels: 12 pt times 96/72 gives 16 px.
		/// </summary>
		double pointToPixel = 96d / 72d;
		void BuildVisualTree(CardLayoutViewModel layout) {
			if(Grid == null || layout == null)
				return;
			this.Grid.MinWidth = layout.MinWidth;
			if(layout.MaxWidth.HasValue)
				this.Grid.MaxWidth = layout.MaxWidth.Value;
			for(int i = 0; i < layout.Rows.Count; i++) {
				System.Windows.Controls.StackPanel panel = GetPanelByVAlignment(layout.Rows[i].VAlignment);
				panel.Children.Add(BuildRow(layout.Rows[i]));
			}
		}
		System.Windows.FrameworkElement BuildRow(CardRowViewModel row) {
			// A single element is returned without a wrapper. Several elements share a DockPanel,
			// where each docks left by default and the last one fills the remaining width.
			if(row.Elements.Count == 1)
				return GetContainer(row.Elements[0]);
			System.Windows.Controls.DockPanel panel = new System.Windows.Controls.DockPanel();
			row.Elements.ForEach(x => {
				System.Windows.FrameworkElement element = GetContainer(x);
				panel.Children.Add(element);
			});
			if(row.Indent != 0)
				throw new NotImplementedException();
			return panel;
		}
		/// <summary>
		/// The top, center and bottom panels go into grid rows 0, 1 and 2, and each adds one row
		/// definition when it is first created. Any alignment other than Top or Center goes to the
		/// bottom panel. WPF clamps a row index beyond the defined rows to the last row.
		/// </summary>
		System.Windows.Controls.StackPanel GetPanelByVAlignment(CardVerticalAlignment vAlignment) {
			if(vAlignment == CardVerticalAlignment.Top) {
				if(this.topPanel == null) {
					topPanel = new System.Windows.Controls.StackPanel();
					topPanel.VerticalAlignment = System.Windows.VerticalAlignment.Top;
					this.Behavior.Grid.Children.Add(topPanel);
					topPanel.SetValue(System.Windows.Controls.Grid.RowProperty, 0);
					this.Behavior.Grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
				}
				return topPanel;
			}
			if(vAlignment == CardVerticalAlignment.Center) {
				if(this.centerPanel == null) {
					centerPanel = new System.Windows.Controls.StackPanel();
					centerPanel.VerticalAlignment = System.Windows.VerticalAlignment.Center;
					this.Grid.Children.Add(centerPanel);
					centerPanel.SetValue(System.Windows.Controls.Grid.RowProperty, 1);
					this.Grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
				}
				return centerPanel;
			}
			if(this.bottomPanel == null) {
				bottomPanel = new System.Windows.Controls.StackPanel();
				bottomPanel.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
				bottomPanel.SetValue(System.Windows.Controls.Grid.RowProperty, 2);
				this.Grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
				this.Grid.Children.Add(bottomPanel);
			}
			return bottomPanel;
		}
		/// <summary>
		/// Creates a ContentControl and applies alignment, height, font and color to it, then sets
		/// its content and template.
		/// </summary>
		protected virtual System.Windows.FrameworkElement GetContainer(RowElementViewModel elementModel) {
			var result = CreateContainer(elementModel);
			PrepareContainer(result, elementModel);
			LinkContainer(elementModel, result);
			return result;
		}
		void LinkContainer(RowElementViewModel elementModel, System.Windows.FrameworkElement element) {
			(element as System.Windows.Controls.ContentControl).Do(x => {
				// The template is set only when SelectData returns content, so a delta with no
				// indicator stays empty.
				x.Content = SelectData(element, elementModel);
				x.Content.Do(c => {
					x.ContentTemplate = SelectTemplate(elementModel);
				});
			});
		}
		System.Windows.FrameworkElement CreateContainer(RowElementViewModel element) {
			System.Windows.Controls.ContentControl result = new System.Windows.Controls.ContentControl();
			result.Focusable = false;
			result.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
			result.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
			return result;
		}
		protected virtual object SelectData(System.Windows.FrameworkElement container, RowElementViewModel element) {
			// A delta becomes a DeltaValueInfo, or null when it has no indicator. A sparkline
			// becomes a SparklineInfo with its values, tooltips and style. Every other type uses
			// the element's data tuple itself as content.
			var data = Data.GetCardElementTuple(element.Id);
			if(element.Type == CardRowElementType.Delta) {
				if(data.IndicatorType == DashboardCommon.IndicatorType.None)
					return null;
				return new DeltaValueInfo() {
					IndicatorType = data.IndicatorType.ToEnum<DashboardCommon.IndicatorType, IndicatorType>(),
					IsGood = data.IsGood
				};
			}
			if(element.Type == CardRowElementType.Sparkline) {
				return new SparklineInfo() {
					Value = data.Value,
					TooltipValues = data.SparklineTooltipValues,
					StyleSettings = SparklineInfo.CreateStyleSettings(element.SparklineOptions),
				};
			}
			return data;
		}
		System.Windows.DataTemplate SelectTemplateInternal(CardRowElementType type) {
			switch(type) {
				case CardRowElementType.ActualValue: return Behavior.ActualValueTemplate;
				case CardRowElementType.Delta: return Behavior.IndicatorTemplate;
				case CardRowElementType.Title: return Behavior.TitleTemplate;
				case CardRowElementType.SubTitle: return Behavior.SubtitleTemplate;
				case CardRowElementType.PercentVariation: return Behavior.PercentVariationTemplate;
				case CardRowElementType.AbsoluteVariation: return Behavior.AbsoluteVariationTemplate;
				case CardRowElementType.Sparkline: return Behavior.SparklineTemplate;
				// Unknown element types fall back to the title template.
				default: return Behavior.TitleTemplate;
			}
		}
		System.Windows.DataTemplate SelectTemplate(RowElementViewModel elementModel) {
			// A template selector on the behavior takes priority over the per-type templates.
			if(Behavior.RowElementTemplateSelector != null) {
				return Behavior.RowElementTemplateSelector.SelectTemplate(elementModel, Behavior);
			}
			return SelectTemplateInternal(elementModel.Type);
		}
		System.Windows.FrameworkElement PrepareContainer(System.Windows.FrameworkElement element, RowElementViewModel model) {
			element.HorizontalAlignment = GetHorizontalAlignment(element, model);
			// A size of 0 leaves the height to layout.
			if(model.Size != 0) {
				element.Height = model.Size;
			}
			(element as System.Windows.Controls.ContentControl).Do(x => {
				if(model.FontSize.HasValue) {
					// A 10 pt font becomes about 13.33 px.
					x.FontSize = model.FontSize.Value * pointToPixel;
				}
				if(model.FontFamily != null) {
					x.FontFamily = new System.Windows.Media.FontFamily(model.FontFamily);
				}
				var fontStyle = GetFontStyle(model.FontStyle);
				// The stored byte is read as System.Drawing.FontStyle flags, so Bold and Italic
				// can combine; only those two flags are applied.
				x.FontStyle = (fontStyle & FontStyle.Italic) != 0 ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;
				x.FontWeight = (fontStyle & FontStyle.Bold) != 0 ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;

				var data = Data.GetCardElementTuple(model.Id);
				x.Foreground = GetForeground(model, data.IndicatorType, data.IsGood);
			});
			return element;
		}
		/// <summary>
		/// A Left-aligned sparkline stretches to fill the width instead. Center, Right and Left for
		/// other types map directly, and any other value stretches.
		/// </summary>
		protected System.Windows.HorizontalAlignment GetHorizontalAlignment(System.Windows.FrameworkElement element, RowElementViewModel model) {
			if(model.HAlignment == CardHorizontalAlignment.Center)
				return System.Windows.HorizontalAlignment.Center;
			if(model.HAlignment == CardHorizontalAlignment.Left && model.Type != CardRowElementType.Sparkline)
				return System.Windows.HorizontalAlignment.Left;
			if(model.HAlignment == CardHorizontalAlignment.Right)
				return System.Windows.HorizontalAlignment.Right;
			return System.Windows.HorizontalAlignment.Stretch;
		}
		protected System.Drawing.FontStyle GetFontStyle(byte fontStyle) {
			return (System.Drawing.FontStyle)Enum.ToObject(typeof(FontStyle), fontStyle);
		}
		/// <summary>
		/// Predefined colors map to the behavior's brushes, and Auto picks a brush from the
		/// indicator. Custom or unlisted values use the ARGB Color when one is set; without it,
		/// deltas are colored by indicator and everything else uses the main text brush.
		/// </summary>
		System.Windows.Media.Brush GetForeground(RowElementViewModel model, DashboardCommon.IndicatorType indicatorType = DashboardCommon.IndicatorType.None, bool isGood = false) {
			var color = model.Color;
			switch(model.PredefinedColor) {
				case CardPredefinedColor.None: return Behavior.MainTextForeground;
				case CardPredefinedColor.Good: return Behavior.GoodForeground;
				case CardPredefinedColor.Bad: return Behavior.BadForeground;
				case CardPredefinedColor.Warning: return Behavior.WarningForeground;
				case CardPredefinedColor.Neutral: return Behavior.NeutralForeground;
				case CardPredefinedColor.Auto: return GetVariation(indicatorType, isGood);
				case CardPredefinedColor.Custom:
				default:
					if(color.HasValue) {
						return new System.Windows.Media.SolidColorBrush(WindowsFormsHelper.ConvertColor(Color.FromArgb(color.Value)));
					} else {
						if(model.Type == CardRowElementType.Delta)
							return GetVariation(indicatorType, isGood);
						return Behavior.MainTextForeground;
					}
			}
		}
		/// <summary>
		/// Warning uses the warning brush. An up or down arrow is colored by isGood, not by
		/// direction: a down arrow with isGood true uses the good brush. None and other types use
		/// the neutral brush.
		/// </summary>
		protected System.Windows.Media.Brush GetVariation(DashboardCommon.IndicatorType indicatorType, bool isGood) {
			switch(indicatorType) {
				case DashboardCommon.IndicatorType.Warning: return Behavior.WarningForeground;
				case DashboardCommon.IndicatorType.UpArrow:
				case DashboardCommon.IndicatorType.DownArrow: {
						if(!isGood)
							return Behavior.BadForeground;
						return Behavior.GoodForeground;
					}
				default: return Behavior.NeutralForeground;
			}
		}
	}
}
