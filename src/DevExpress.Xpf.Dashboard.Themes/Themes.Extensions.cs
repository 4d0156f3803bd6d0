/*
 * Declares XAML markup extensions that produce theme keys for dashboard items and for the
 * dashboard control. Each class is an empty subclass of ThemeKeyExtensionBase, closed over its own
 * keys enum, so all key handling lives in the base class and the subclass only fixes the enum
 * type. Selectors in the themes assembly pair an extension with its enum, for example
 * GridItemThemeKeyExtension with GridItemThemeKeys, to look up templates by key.
 */
using System.Windows.Markup;
using DevExpress.Xpf.Utils.Themes;
namespace DevExpress.Xpf.Dashboard.Themes {
    /// <summary>
    /// The attribute tells XAML processors and designers that the extension's value is typed as
    /// object, which is how these keys are consumed in markup.
    /// </summary>
    [MarkupExtensionReturnType(typeof(object))]
    public class BoundImageItemThemeKeyExtension : ThemeKeyExtensionBase<BoundImageItemThemeKeys> {
    }
    [MarkupExtensionReturnType(typeof(object))]
    public class ImageItemThemeKeyExtension : ThemeKeyExtensionBase<ImageItemThemeKeys> {
    }
    [MarkupExtensionReturnType(typeof(object))]
    public class ComboBoxItemThemeKeyExtension : ThemeKeyExtensionBase<ComboBoxItemThemeKeys> {
    }
    [MarkupExtensionReturnType(typeof(object))]
    public class GaugeItemThemeKeyExtension : ThemeKeyExtensionBase<GaugeItemThemeKeys> {
    }
    [MarkupExtensionReturnType(typeof(object))]
    public class ListBoxItemThemeKeyExtension : ThemeKeyExtensionBase<ListBoxItemThemeKeys> {
    }
    [MarkupExtensionReturnType(typeof(object))]
    public class DeltaValuePresenterThemeKeyExtension : ThemeKeyExtensionBase<DeltaValuePresenterThemeKeys> {
    }
    [MarkupExtensionReturnType(typeof(object))]
    public class CardItemThemeKeyExtension : ThemeKeyExtensionBase<CardItemThemeKeys> {
    }
    [MarkupExtensionReturnType(typeof(object))]
    public class ChartItemThemeKeyExtension : ThemeKeyExtensionBase<ChartItemThemeKeys> {
    }
    /// <summary>
    /// GridItemThemeKeys also names the column templates that GridColumnGeneratorTemplateSelector
    /// falls back to, so a new key added here can be resolved through this extension.
    /// </summary>
    [MarkupExtensionReturnType(typeof(object))]
    public class GridItemThemeKeyExtension : ThemeKeyExtensionBase<GridItemThemeKeys> {
    }
    [MarkupExtensionReturnType(typeof(object))]
    public class MapItemThemeKeyExtension : ThemeKeyExtensionBase<MapItemThemeKeys> {
    }
    [MarkupExtensionReturnType(typeof(object))]
    public class TreemapItemThemeKeyExtension : ThemeKeyExtensionBase<TreemapItemThemeKeys> {
    }
    [MarkupExtensionReturnType(typeof(object))]
    public class TextBoxItemThemeKeyExtension : ThemeKeyExtensionBase<TextBoxItemThemeKeys> {
    }
    [MarkupExtensionReturnType(typeof(object))]
    public class PivotItemThemeKeyExtension : ThemeKeyExtensionBase<PivotItemThemeKeys> {
    }
    [MarkupExtensionReturnType(typeof(object))]
    public class TreeViewItemThemeKeyExtension : ThemeKeyExtensionBase<TreeViewItemThemeKeys> {
    }
    [MarkupExtensionReturnType(typeof(object))]
    public class RangeItemThemeKeyExtension : ThemeKeyExtensionBase<RangeItemThemeKeys> {
    }
    [MarkupExtensionReturnType(typeof(object))]
    public class PieItemThemeKeyExtension : ThemeKeyExtensionBase<PieItemThemeKeys> {
    }
    [MarkupExtensionReturnType(typeof(object))]
    public class DashboardLayoutItemThemeKeyExtension : ThemeKeyExtensionBase<DashboardLayoutItemThemeKeys> {
    }
    [MarkupExtensionReturnType(typeof(object))]
    public class DashboardControlThemeKeyExtension : ThemeKeyExtensionBase<DashboardControlThemeKeys> {
    }
}
