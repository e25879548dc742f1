// Stand-in for Syncfusion's SfChart axes for WPF (a paid chart renderer, not served here): the members VeldeZo sets; nothing is drawn.
namespace Syncfusion.UI.Xaml.Charts
{
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Media;

    public class ChartAxis : FrameworkElement
    {
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(
            "Header", typeof(object), typeof(ChartAxis));

        public ChartAxis()
        {
            StripLines = new Collection<ChartStripLine>();
            CustomLabels = new Collection<ChartAxisLabel>();
        }

        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public Collection<ChartStripLine> StripLines { get; private set; }

        public Collection<ChartAxisLabel> CustomLabels { get; private set; }
    }

    public class NumericalAxis : ChartAxis
    {
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            "Minimum", typeof(double?), typeof(NumericalAxis));

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            "Maximum", typeof(double?), typeof(NumericalAxis));

        /// <summary>
        /// Minimum and Maximum stay null until set in this stub, which never works out a range from
        /// the series data, unlike SfChart, which takes the range from its data when they are
        /// unset.
        /// </summary>
        public double? Minimum
        {
            get { return (double?)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public double? Maximum
        {
            get { return (double?)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }
    }

    public class CategoryAxis : ChartAxis
    {
    }

    /// <summary>A band across the axis from Start, Width wide.</summary>
    public class ChartStripLine
    {
        public double Start { get; set; }

        public double Width { get; set; }

        public Brush Background { get; set; }
    }

    /// <summary>A label shown at a position of the axis.</summary>
    public class ChartAxisLabel
    {
        public object LabelContent { get; set; }

        public double Position { get; set; }
    }
}
