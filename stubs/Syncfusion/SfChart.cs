// Stand-in for Syncfusion's SfChart for WPF (a paid chart renderer, not served here): holds its axes, series and annotations and draws nothing.
namespace Syncfusion.UI.Xaml.Charts
{
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    [ContentProperty("Series")]
    public class SfChart : Control
    {
        public static readonly DependencyProperty PrimaryAxisProperty = DependencyProperty.Register(
            "PrimaryAxis", typeof(ChartAxis), typeof(SfChart), new PropertyMetadata(OnAxisChanged));

        public static readonly DependencyProperty SecondaryAxisProperty = DependencyProperty.Register(
            "SecondaryAxis", typeof(ChartAxis), typeof(SfChart), new PropertyMetadata(OnAxisChanged));

        public SfChart()
        {
            Series = new ObservableCollection<ChartSeries>();
            Series.CollectionChanged += OnChildrenChanged;
            Annotations = new ObservableCollection<TextAnnotation>();
            Annotations.CollectionChanged += OnChildrenChanged;
        }

        public ChartAxis PrimaryAxis
        {
            get { return (ChartAxis)GetValue(PrimaryAxisProperty); }
            set { SetValue(PrimaryAxisProperty, value); }
        }

        public ChartAxis SecondaryAxis
        {
            get { return (ChartAxis)GetValue(SecondaryAxisProperty); }
            set { SetValue(SecondaryAxisProperty, value); }
        }

        public ObservableCollection<ChartSeries> Series { get; private set; }

        /// <summary>Settable only because the XAML compiler takes no read-only generic collection here.</summary>
        public ObservableCollection<TextAnnotation> Annotations { get; set; }

        /// <summary>The area the series take, here the whole chart.</summary>
        public Rect SeriesClipRect
        {
            get { return new Rect(0, 0, ActualWidth, ActualHeight); }
        }

        /// <summary>
        /// Maps a point within <see cref="SeriesClipRect"/> linearly onto the axis' Minimum..Maximum:
        /// the horizontal axis from left to right, the vertical one from bottom to top.
        /// </summary>
        public double PointToValue(ChartAxis axis, Point point)
        {
            var numericalAxis = (NumericalAxis)axis;
            var minimum = numericalAxis.Minimum.GetValueOrDefault();
            var maximum = numericalAxis.Maximum.GetValueOrDefault();
            var horizontal = (axis == PrimaryAxis) != Series.Any(series => series.IsTransposed);
            var fraction = horizontal ? point.X / SeriesClipRect.Width : 1 - point.Y / SeriesClipRect.Height;
            return minimum + fraction * (maximum - minimum);
        }

        private static void OnAxisChanged(DependencyObject chart, DependencyPropertyChangedEventArgs e)
        {
            ((SfChart)chart).RemoveLogicalChild(e.OldValue);
            ((SfChart)chart).AddLogicalChild(e.NewValue);
        }

        private void OnChildrenChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (var child in e.NewItems ?? new object[0])
            {
                AddLogicalChild(child);
            }
        }
    }
}
