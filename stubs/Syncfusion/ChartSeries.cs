// Stand-in for Syncfusion's SfChart series for WPF (a paid chart renderer, not served here): the members VeldeZo sets; nothing is drawn.
namespace Syncfusion.UI.Xaml.Charts
{
    using System.Windows;
    using System.Windows.Media;

    public class ChartSeries : FrameworkElement
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource", typeof(object), typeof(ChartSeries));

        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public string XBindingPath { get; set; }

        public string YBindingPath { get; set; }

        /// <summary>Whether the measure runs along the vertical axis.</summary>
        public bool IsTransposed { get; set; }

        public ChartAdornmentInfo AdornmentsInfo { get; set; }

        public Brush Interior { get; set; }
    }

    public class ScatterSeries : ChartSeries
    {
    }

    public class FastScatterBitmapSeries : ChartSeries
    {
    }

    public class FastLineSeries : ChartSeries
    {
    }

    public class SplineAreaSeries : ChartSeries
    {
    }

    public class ColumnSeries : ChartSeries
    {
    }

    public class SplineSeries : ChartSeries
    {
    }

    /// <summary>The marker drawn at each point of a series.</summary>
    public class ChartAdornmentInfo
    {
        public bool ShowMarker { get; set; }

        public ChartSymbol Symbol { get; set; }

        public double SymbolWidth { get; set; }

        public double SymbolHeight { get; set; }

        public Brush SymbolInterior { get; set; }
    }

    public enum ChartSymbol
    {
        Square,
        VerticalLine,
        HorizontalLine
    }
}
