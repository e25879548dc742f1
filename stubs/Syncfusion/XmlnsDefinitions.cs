// Stand-in for Syncfusion's SfChart for WPF (a paid chart renderer, not served here): maps its XAML namespace onto the stand-in types.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.UI.Xaml.Charts")]
