// Stand-in for Syncfusion's SfChart text annotation for WPF (a paid chart renderer, not served here): the members VeldeZo sets; nothing is drawn.
namespace Syncfusion.UI.Xaml.Charts
{
    using System.Windows;
    using System.Windows.Media;

    /// <summary>A text placed on the chart at X1, Y1.</summary>
    public class TextAnnotation : FrameworkElement
    {
        public CoordinateUnit CoordinateUnit { get; set; }

        public double X1 { get; set; }

        public double Y1 { get; set; }

        public string Text { get; set; }

        public Brush Foreground { get; set; }
    }

    public enum CoordinateUnit
    {
        Pixel
    }
}
