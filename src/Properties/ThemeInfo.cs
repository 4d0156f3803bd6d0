using System.Windows;

// The library's theme is Themes/generic.xaml of this assembly: the controls' default styles and the resources keyed by the theme key extensions.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
