/*
 * Draws a histogram of a set of numbers on a chart, optionally with a fitted normal curve, a mean
 * and standard deviation label, and a color-coded normality test result. Bind is the entry point:
 * Build sorts the data and stores mean, standard deviation, range, bin count and bin width in
 * fields, and the later steps read those fields to normalize the counts, label the x axis, fill
 * the bar series and compute the curve. Because these fields are shared, the other private steps
 * only make sense after Build has run for the same dataset. The show flags are read during Bind,
 * so they must be set before it is called.
 */
using VeldeZo.Components.CognitiveControls.Histogram.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using VeldeZo.Components.CognitiveControls.Map;
using System.Collections.ObjectModel;
using Syncfusion.UI.Xaml.Charts;

namespace VeldeZo.Components.CognitiveControls.Histogram
{
    /// <summary>
    /// Interaction logic for HistogramControl.xaml
    /// </summary>
    // Binning: http://www.mathworks.com/help/stats/histograms.html#bq_5kz0-1
    public partial class HistogramControl : UserControl
    {
        /// <summary>
        /// Fixed chart coordinates at which the statistics and Gaussianity labels are placed.
        /// </summary>
        private const int StatisticsLabelPositionX = 40;
        /// <summary>
        /// Stays -1 until Build sets it from the binning rule; the curve and interval loops read
        /// it.
        /// </summary>
        private int numberOfBins = -1;
        private const int StatisticsLabelPositionY = 10;

        private const int GaussianityLabelPositionX = 40;

        private const int GaussianityLabelPositionY = 40;

        /// <summary>
        /// Created in the constructor; supplies the significance flag used to color the Gaussianity
        /// label.
        /// </summary>
        private readonly IGaussianityTester gaussianityTester ;

        /// <summary>
        /// Bin index to bar height: raw counts after Build, fractions summing to 1 after Normalize.
        /// </summary>
        private Dictionary<double, double> binDictionary;
        /// <summary>
        /// Bin index to the upper edge of that bin, which is the smallest value plus (index + 1)
        /// times step.
        /// </summary>
        private Dictionary<int, double> intervalDictionary;
        private double mean;
        private double stdev;
        private double smallestValue;
        private double biggestValue;
        /// <summary>
        /// Width of one bin; it is 1 when all values are equal, so the division and the bin edges
        /// stay finite.
        /// </summary>
        private double step;

        /// <summary>
        /// Constructor HistogramControl
        /// </summary>
        public HistogramControl()
        {
            this.InitializeComponent();
            this.gaussianityTester = new GaussianityTester();
        }

        /// <summary>
        /// Gets or sets DataPoints
        /// </summary>
        public ObservableCollection<Point> DataPoints { get; set; }

        /// <summary>
        /// Gets or sets NormalDistributionPoints
        /// </summary>
        public ObservableCollection<Point> NormalDistributionPoints { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show the bell curve
        /// </summary>
        public bool ShowDistributionCurve { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show statistics label
        /// </summary>
        public bool ShowStatistics { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show gaussianity test result label
        /// </summary>
        public bool ShowGaussianity { get; set; }

        /// <summary>
        /// Gets or sets Binning
        /// </summary>
        public BinningRule Binning { get; set; }

        /// <summary>
        /// Bind the distribution accross the bins, compute Gaussianity test
        /// </summary>
        /// <param name="dataset"> Stats </param>
        public void Bind(IReadOnlyCollection<double> dataset)
        {
            // Order matters: Build fills every field the later steps read, and Normalize must run
            // before the bars are copied into DataPoints so that they show fractions rather than
            // counts.
            this.Build(dataset);
            this.Normalize();
            this.CreateAxisLabels();
            this.DataPoints = CreateObservableCollection(this.binDictionary);
            this.histogramSeries.ItemsSource = this.DataPoints;
            this.SetNormalDistributionCurve();
            this.CreateStatisticsLabel();
            this.CreateGaussianityLabel(dataset);
        }

        /// <summary>
        /// Does a first pass to build bins
        /// </summary>
        /// <param name="dataset">Number of values in data</param>
        private void Build(IReadOnlyCollection<double> dataset)
        {
            // Recreated on each call so that a new Bind does not keep the previous bins.
            this.binDictionary = new Dictionary<double, double>();

            int numberOfValues = dataset.Count;

            var orderedData = dataset.OrderBy(d => d).ToList();

            // Average throws on an empty sequence, so the dataset must hold at least one value.
            this.mean = dataset.Average();
            // Population standard deviation: the squared deviations are averaged over N, not N -
            // 1.
            this.stdev = Math.Sqrt(dataset.Select(p => Math.Pow(p - this.mean, 2)).Average());
            this.smallestValue = orderedData.First();
            this.biggestValue = orderedData.Last();
            this.numberOfBins = this.EstimateNumberOfBins(numberOfValues, this.stdev);
            // Example: values from 0 to 8 with 4 bins give a step of 2.
            this.step = this.biggestValue == this.smallestValue ? 1 : (this.biggestValue - this.smallestValue) / numberOfBins;

            var interval = this.step;

            // Creates a zero count for every index first, so each bin exists even when no value
            // lands in it.
            Enumerable.Range(0, numberOfBins).ToList()
                .ForEach(i => this.binDictionary.Add(i, 0));

            // Maps each value to a bin index from its offset to the minimum, divided by a width
            // widened by 1%. With step 2, a value of 8 gives 8 / 2.02 = 3.96, which is index 3, so
            // the maximum falls in the last bin instead of index 4; a value of 2 gives 0.99, which
            // is index 0. When all values are equal every offset is 0, so all of them land in bin
            // 0.
            var data = orderedData
                .Select(val => val - orderedData.Min())
                .Select(val => Math.Floor(val / (interval * 1.01)))
                .ToList();

            // NaN indexes are skipped, so they count in no bin and add nothing to the later
            // normalization sum.
            foreach (var index in data.Where(val => !double.IsNaN(val)))
            {
                this.binDictionary[index] += 1;
            }

            this.intervalDictionary = new Dictionary<int, double>();
            for (int i = 0; i < this.numberOfBins; i++)
            {
                // Example: a smallest value of 0 and a step of 2 give the edges 2, 4, 6 and 8.
                this.intervalDictionary.Add(i, this.smallestValue + (i + 1) * interval);
            }
        }

        /// <summary>
        /// Sturges uses ceil(log2 n + 1) and the default uses ceil(sqrt n); for 16 values that
        /// gives 5 or 4 bins, and for a single value both give 1.
        /// </summary>
        private int EstimateNumberOfBins(double numberOfInstances, double standardDeviation) {
            switch(Binning) {
                case BinningRule.SturgesRule:
                    return (int)Math.Ceiling(Math.Log(numberOfInstances, 2) + 1);
                default:
                    return (int)Math.Ceiling(Math.Sqrt(numberOfInstances));
            }
        }

        /// <summary>
        /// Divides each count of bins by the sum of the counts of all the bins
        /// </summary>
        private void Normalize()
        {
            // The sum equals the number of counted values, so each bar becomes the share of values
            // in its bin.
            double sum = this.binDictionary.ToList().Select(val => val.Value).Sum();

            // Loops over a list copy so that the dictionary can be written inside the loop.
            foreach (var dictionaryEntry in this.binDictionary.ToList())
            {
                var i = dictionaryEntry.Key;
                this.binDictionary[i] = this.binDictionary[i] / sum;
            }
        }

        /// <summary>
        /// Calculates the normal distribution curve
        /// </summary>
        private void SetNormalDistributionCurve()
        {
            // When the curve is hidden, both curve series are detached so that a curve from an
            // earlier Bind does not remain.
            if (!this.ShowDistributionCurve)
            {
                this.normalSeries.ItemsSource = null;
                this.normalSeriesBackground.ItemsSource = null;

                return;
            }

            // Reuses the existing collection when there is one, so anything bound to it sees the
            // new points.
            if (this.NormalDistributionPoints != null)
            {
                this.NormalDistributionPoints.Clear();
            }
            else
            {
                this.NormalDistributionPoints = new ObservableCollection<Point>();
            }

            var curvePoints = new List<Point>();

            for (var i = 0; i < this.numberOfBins; i++)
            {
                var x1 = this.intervalDictionary[i];
                // The upper edge minus one step is the lower edge, so x is the bin midpoint; with
                // an edge of 2 and a step of 2, bin 0 is evaluated at 1.
                var x2 = x1 - this.step;

                var x = (x1 + x2) / 2;

                var y = GetNormalDistributionPdf(mean, stdev, x);

                // The point's X is the bin index, not the value, so the curve lines up with the
                // bars, which are also placed by index.
                curvePoints.Add(new Point(i, y));
            }

            // Dividing by the sum of the densities makes the curve sum to 1, the same scale as the
            // normalized bars.
            var sum = curvePoints.Select(val => val.Y).Sum();

            curvePoints.ForEach(
                point => this.NormalDistributionPoints.Add(new Point(point.X, point.Y / sum)));

            this.normalSeries.ItemsSource = this.NormalDistributionPoints;
            this.normalSeriesBackground.ItemsSource = this.NormalDistributionPoints;
        }

        private static double GetNormalDistributionPdf(double mean, double stdev, double x)
        {
            // Normal density: exp(-(x - mean)² / (2 stdev²)) / (stdev √(2π)).
            return Math.Exp(-Math.Pow(x - mean, 2) / (2 * Math.Pow(stdev, 2))) / (stdev * Math.Sqrt(2 * Math.PI));
        }

        /// <summary>
        /// Creates labels on x axis
        /// </summary>
        private void CreateAxisLabels()
        {
            var position = 0;
            // Cleared first so that labels from a previous Bind do not pile up.
            this.xAxis.CustomLabels.Clear();
            // Each label shows a bin's upper edge rounded to 3 decimals and is placed at that
            // bin's index position.
            var bins = this.intervalDictionary.OrderBy(val => val.Key).Select(val => Math.Round(val.Value, 3)).ToList();
            bins.ForEach(
                labelString =>
                {
                    var axisLabel = new ChartAxisLabel();

                    axisLabel.LabelContent = labelString;
                    axisLabel.Position = position;

                    this.xAxis.CustomLabels.Add(axisLabel);
                    position++;
                });
        }

        /// <summary>
        /// Creates label for mean standard deviation
        /// </summary>
        private void CreateStatisticsLabel()
        {
            if (!this.ShowStatistics)
            {
                this.standardDeviationLabel.Visibility = Visibility.Collapsed;

                return;
            }

            this.standardDeviationLabel.X1 = StatisticsLabelPositionX;
            this.standardDeviationLabel.Y1 = StatisticsLabelPositionY;
            // Shows the mean and the standard deviation on two lines, each rounded to 3 decimals.
            this.standardDeviationLabel.Text = "μ: " + Math.Round(this.mean, 3) + "\nσ: " + Math.Round(this.stdev, 3);
            this.standardDeviationLabel.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Creates label for Gaussianity test result
        /// </summary>
        /// <param name="dataset">Original input dataset</param>
        public void CreateGaussianityLabel(IEnumerable<double> dataset)
        {
            // The tester is not called at all when the label is hidden.
            if (!this.ShowGaussianity)
            {
                this.gaussianityLabel.Visibility = Visibility.Collapsed;

                return;
            }

            // Only the significance flag is used; the label text is not set here, so only the
            // label's color changes.
            var gaussianity = this.gaussianityTester.ComputeGaussianity(dataset.ToArray());

            var isSignificant = gaussianity.IsSignificant;

            // Red when the test reports a significant result, green otherwise.
            var significantColor = isSignificant ? Colors.Red : Colors.Green;

            this.gaussianityLabel.Foreground = new SolidColorBrush(significantColor);
            this.gaussianityLabel.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Creates a observable collection from a dictionary
        /// </summary>
        /// <param name="data">Dictionary to be converted</param>
        /// <returns>Converted dictionary</returns>
        private static ObservableCollection<Point> CreateObservableCollection(Dictionary<double, double> data)
        {
            var result = new ObservableCollection<Point>();
            // Each entry becomes a point with the bin index as X and the bin height as Y.
            data.ToList().ForEach(val => result.Add(new Point(val.Key, val.Value)));

            return result;
        }
    }
}
