/*
 * Turns conditional-formatting style models into WPF cell formats and data-bar formats. The
 * constructor groups style settings that StyleSettingsModelComparer finds equal, and maps each
 * rule index to the positions of every style in its group; GetStyleIndexes reads that map.
 * GetConditionFormat and GetBarConditionFormat read the dark-theme flag from the resource searcher
 * on every call. Range-based styles are resolved through FormatConditionalStyleSettingsProvider,
 * and the colors, fonts, icons and zero line are then built as WPF brushes and decorations.
 */
namespace DevExpress.DashboardWpf.Internal {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows;
    using System.Windows.Media;
    using DevExpress.DashboardCommon;
    using DevExpress.DashboardCommon.ViewModel;
    using DevExpress.Utils;
    using DevExpress.Xpf.Core.ConditionalFormatting;
    using DevExpress.Xpf.Core.Native;
    using DevExpress.Xpf.Dashboard.Themes;
    using DevExpress.Xpf.Utils;

    public class FormatConditionProvider {
        /// <summary>
        /// {0} is "Dark" or "Light" and {1} is the FormatConditionIconType name, so each icon has
        /// one image per theme.
        /// </summary>
        static string iconPathTemplate = "DevExpress.DashboardCommon.ConditionalFormatting.Images.{0}.{1}.png";

        readonly IDashboardControlResourceSearcher resourceSearcher;
        /// <summary>
        /// Maps a rule index to positions in FormatConditionStyleSettings. The positions are those
        /// of every style equal, under the comparer, to a style owned by that rule.
        /// </summary>
        readonly Dictionary<int, List<int>> styles = new Dictionary<int, List<int>>();

        public FormatConditionProvider(IDashboardControlResourceSearcher resourceSearcher, ConditionalFormattingModel cfModel) {
            this.resourceSearcher = resourceSearcher;
            Initialize(cfModel);
        }

        /// <summary>
        /// Both dictionaries use the same comparer, so they group identically. dict collects the
        /// rule indexes of each distinct style and dictIndexes collects its positions. Example:
        /// positions 0, 1 and 2 have rule indexes 5, 6 and 7, and positions 0 and 2 are equal. That
        /// gives dict {A:[5,7], B:[6]} and dictIndexes {A:[0,2], B:[1]}. The result is styles
        /// {5:[0,2], 7:[0,2], 6:[1]}. The comparer indexes cfModel.RuleModels by RuleIndex, so
        /// every RuleIndex must be a valid position there.
        /// </summary>
        void Initialize(ConditionalFormattingModel cfModel) {
            StyleSettingsModelComparer comparer = new StyleSettingsModelComparer(cfModel);
            Dictionary<StyleSettingsModel, List<int>> dict = new Dictionary<StyleSettingsModel, List<int>>(comparer);
            Dictionary<StyleSettingsModel, List<int>> dictIndexes = new Dictionary<StyleSettingsModel, List<int>>(comparer);
            for(int i = 0; i < cfModel.FormatConditionStyleSettings.Count; i++) {
                StyleSettingsModel styleModel = cfModel.FormatConditionStyleSettings[i];
                int ruleIndex = styleModel.RuleIndex;
                if(dict.ContainsKey(styleModel)) {
                    dict[styleModel].Add(ruleIndex);
                    dictIndexes[styleModel].Add(i);
                }
                else {
                    dict.Add(styleModel, new List<int>() { ruleIndex });
                    dictIndexes.Add(styleModel, new List<int>() { i });
                }
            }
            foreach(KeyValuePair<StyleSettingsModel, List<int>> pair in dict) {
                StyleSettingsModel key = pair.Key;
                List<int> items = dictIndexes[key];
                foreach(int item in pair.Value) {
                    // A rule owning several distinct styles gathers the positions of each of their
                    // groups into one list.
                    if(styles.ContainsKey(item)) {
                        styles[item].AddRange(items);
                    }
                    else {
                        // A new list is created here so that rules sharing a group do not share
                        // one mutable list.
                        styles.Add(item, new List<int>(items));
                    }
                }
            }
        }

        /// <summary>
        /// A rule index that had no style settings at construction is absent from the map, and the
        /// indexer throws KeyNotFoundException.
        /// </summary>
        public IEnumerable<int> GetStyleIndexes(int ruleIndex) {
            return styles[ruleIndex];
        }

        public Format GetConditionFormat(ConditionModel conditionModel, StyleSettingsModel style, System.Windows.Media.Color defaultBackColor)
        {
            Format format = new Format();
            // The resource must resolve to a boxed bool; otherwise the cast throws.
            bool isDarkTheme = (bool)resourceSearcher.FindResource(DashboardControlThemeKeys.IsDarkTheme);
            var defaultColor = ColorHelper.ToColor(defaultBackColor);
            // A style tied to a range of the condition is replaced by settings computed for that
            // range index. With no condition model, the style is used as given.
            if(style.RangeIndex.HasValue && conditionModel != null) {
                style = FormatConditionalStyleSettingsProvider.GetStyleSettingsModel(style.RangeIndex.Value, conditionModel, isDarkTheme, defaultColor,
                    (type, scheme) => type.ToAppearanceSettingsModel(scheme));
            }
            // Colors and fonts apply only when there is an appearance. The icon below is handled
            // independently, so a style can carry an icon alone.
            if(style.AppearanceType != FormatConditionAppearanceType.None) {
                style = FormatConditionalStyleSettingsProvider.PrepareStyle(style, isDarkTheme, defaultColor,
                (type, scheme) => type.ToAppearanceSettingsModel(scheme));
                if(style.ForeColor.HasValue) {
                    format.Foreground = new SolidColorBrush(ColorHelper.FromARGB(style.ForeColor.Value));
                }
                if(style.Color.HasValue) {
                    format.Background = new SolidColorBrush(ColorHelper.FromARGB(style.Color.Value));
                }
                // A font size of zero or less leaves the Format font size unset.
                if(style.FontSize > 0) {
                    format.FontSize = style.FontSize;
                }
                if(style.FontStyle.HasValue) {
                    // The stored value is read as System.Drawing.FontStyle flags and split into
                    // WPF italic style, bold weight and text decorations. Example:
                    // Bold|Underline|Strikeout (1|4|8 = 13) gives a Bold weight, a Normal style,
                    // and underline plus strikethrough.
                    System.Drawing.FontStyle fontStyle = (System.Drawing.FontStyle)style.FontStyle.Value;
                    format.FontStyle = (fontStyle & System.Drawing.FontStyle.Italic) != 0 ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;
                    format.FontWeight = (fontStyle & System.Drawing.FontStyle.Bold) != 0 ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
                    if((fontStyle & System.Drawing.FontStyle.Underline) != 0) {
                        format.TextDecorations = TextDecorations.Underline;
                    }
                    // When underline was set just above, the collection is rebuilt to hold both
                    // decorations. Otherwise strikethrough is used alone.
                    if((fontStyle & System.Drawing.FontStyle.Strikeout) != 0) {
                        format.TextDecorations = format.TextDecorations == null ? TextDecorations.Strikethrough : new TextDecorationCollection(new[] { TextDecorations.Underline[0], TextDecorations.Strikethrough[0] });
                    }
                }
                if(!string.IsNullOrEmpty(style.FontFamily)) {
                    format.FontFamily = new System.Windows.Media.FontFamily(style.FontFamily);
                }
            }
            if(style.IconType != FormatConditionIconType.None) {
                var path = string.Format(iconPathTemplate, isDarkTheme ? "Dark" : "Light", style.IconType);
                // The icon image is loaded from the assembly that defines FormatConditionIconType.
                format.Icon = ImageHelper.CreateImageFromEmbeddedResource(DXTypeExtensions.GetAssembly(typeof(FormatConditionIconType)), path);
            }
            return format;
        }

        /// <summary>
        /// A Custom appearance fills the bar with the style's own color, if it has one. Any other
        /// appearance except None uses its predefined back color for the current theme's scheme. A
        /// fill also removes the bar border. The zero-line brush is set in every case.
        /// </summary>
        public DataBarFormat GetBarConditionFormat(ConditionModel conditionModel, StyleSettingsModel style, System.Windows.Media.Color defaultBackColor) {
            DataBarFormat format = new DataBarFormat();
            bool isDarkTheme = (bool)resourceSearcher.FindResource(DashboardControlThemeKeys.IsDarkTheme);
            if(style.RangeIndex.HasValue && conditionModel != null) {
                style = FormatConditionalStyleSettingsProvider.GetStyleSettingsModel(style.RangeIndex.Value, conditionModel, isDarkTheme, ColorHelper.ToColor(defaultBackColor),
                    (type, scheme) => type.ToBarStyleSettingsModel(scheme));
            }
            SolidColorBrush solidColor = null;
            if(style.AppearanceType == FormatConditionAppearanceType.Custom) {
                if(style.Color.HasValue) {
                    solidColor = new SolidColorBrush(ColorHelper.FromARGB(style.Color.Value));
                }
            } else if(style.AppearanceType != FormatConditionAppearanceType.None) {
                solidColor = new SolidColorBrush(ColorHelper.FromColor(style.AppearanceType.ToBackColor(isDarkTheme ? FormatConditionColorScheme.Dark : FormatConditionColorScheme.Light)));
            }
            if(solidColor != null) {
                format.Fill = solidColor;
                format.BorderThickness = new Thickness(0);
            }
            format.ZeroLineBrush = GetZeroLineBrush();
            // Only a BarConditionModel carries DrawAxis. When it is off, the zero line is hidden
            // by zero thickness; any other condition keeps the default thickness.
            if(conditionModel is BarConditionModel && !((BarConditionModel)conditionModel).BarOptions.DrawAxis) {
                format.ZeroLineThickness = 0;
            }
            return format;
        }

        /// <summary>
        /// Builds a tiled brush whose 1001 by 4 tile holds a 1000 by 3 bar in the theme's
        /// MetroObjectForeground color. The 1 by 1 square at (1000,3) extends the drawing's bounds
        /// to the full tile, so the drawing maps one to one onto the absolute viewport.
        /// </summary>
        private System.Windows.Media.Brush GetZeroLineBrush() {
            GeometryGroup geometryGroup = new GeometryGroup();
            geometryGroup.Children.Add(new RectangleGeometry(new Rect(0, 0, 1000, 3)));
            geometryGroup.Children.Add(new RectangleGeometry(new Rect(1000, 3, 1, 1)));
            GeometryDrawing geometryDrawing = new GeometryDrawing {
                Brush = (SolidColorBrush)resourceSearcher.FindResource(DashboardControlThemeKeys.MetroObjectForeground),
                Geometry = geometryGroup
            };
            DrawingBrush zeroLineBrush = new DrawingBrush {
                TileMode = TileMode.Tile,
                Viewport = new Rect(0, 0, 1001, 4),
                ViewportUnits = BrushMappingMode.Absolute,
                Drawing = geometryDrawing
            };
            return zeroLineBrush;
        }
    }

    /// <summary>
    /// Two styles are equal when all their visible settings match and the conditions of their
    /// owning rules have equal fixed colors. Image is compared by reference.
    /// </summary>
    public class StyleSettingsModelComparer : IEqualityComparer<StyleSettingsModel> {
        readonly ConditionalFormattingModel cfModel;
        public StyleSettingsModelComparer(ConditionalFormattingModel cfModel) {
            this.cfModel = cfModel;
        }
        public bool Equals(StyleSettingsModel x, StyleSettingsModel y) {
            return x.IconType == y.IconType && x.AppearanceType == y.AppearanceType &&
                   x.RangeIndex == y.RangeIndex && x.ForeColor == y.ForeColor && x.FontSize == y.FontSize &&
                   x.FontFamily == y.FontFamily && (object)x.Image == (object)y.Image && x.Color == y.Color &&
                   x.FontStyle == y.FontStyle && x.IsBarStyle == y.IsBarStyle &&
                   GradientConditionEquals(this.cfModel.RuleModels[x.RuleIndex].ConditionModel, this.cfModel.RuleModels[y.RuleIndex].ConditionModel);
        }
        /// <summary>
        /// XORs the field hashes, and nullable or reference fields contribute only when set. The
        /// rule's condition is not hashed, so styles that differ only in fixed colors share a hash
        /// and Equals separates them.
        /// </summary>
        public int GetHashCode(StyleSettingsModel obj) {
            int hash = obj.IconType.GetHashCode() ^ obj.AppearanceType.GetHashCode() ^ obj.FontSize.GetHashCode() ^ obj.IsBarStyle.GetHashCode();
            if(obj.RangeIndex.HasValue) {
                hash ^= obj.RangeIndex.GetHashCode();
            }
            if(obj.ForeColor.HasValue) {
                hash ^= obj.ForeColor.GetHashCode();
            }
            if(obj.FontFamily != null) {
                hash ^= obj.FontFamily.GetHashCode();
            }
            if(obj.Image != null) {
                hash ^= ((object)obj.Image).GetHashCode();
            }
            if(obj.Color.HasValue) {
                hash ^= obj.Color.GetHashCode();
            }
            if(obj.FontStyle.HasValue) {
                hash ^= obj.FontStyle.GetHashCode();
            }
            return hash;
        }
        /// <summary>
        /// Returns true when either condition or its FixedColors is null. Otherwise the counts must
        /// match and each key in x must have an equal value in y, and the check stops at the first
        /// mismatch.
        /// </summary>
        bool GradientConditionEquals(ConditionModel x, ConditionModel y) {
            if(x != null && y != null && x.FixedColors != null && y.FixedColors != null) {
                bool equals = x.FixedColors.Count == y.FixedColors.Count;
                if(equals) {
                    foreach(var item in x.FixedColors) {
                        equals = item.Value.Equals(y.FixedColors[item.Key]);
                        if(!equals) {
                            return equals;
                        }
                    }
                }
                return equals;
            }
            return true;
        }
    }
}
