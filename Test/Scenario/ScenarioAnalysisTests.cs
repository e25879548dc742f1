/*
 * Drives the geological analysis view model through the scenario data manager, binner, trend
 * applicator and point extractor. SetUp binds grid limits and then property data, which fills one
 * collection set per trend type. The tests then fit trends, move trend points and export, and
 * check the fitted line, the trend points, the detrended output and KData. Trends are applied one
 * after another, so adjusting an earlier trend must apply the later ones again.
 */
namespace CognitiveIntelligence.Test.Scenario
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    using VeldeZo.Components.CognitiveIntelligence.Detrending;
    using VeldeZo.Components.CognitiveIntelligence.Services;
    using VeldeZo.Components.GeologicalAnalysisWindow;
    using VeldeZo.Components.GeologicalAnalysisWindow.Services;
    using VeldeZo.Components.GeologicalAnalysisWindow.ViewModel;
    using VeldeZo.Core.DTO;
    using VeldeZo.Core.Model;

    using NUnit.Framework;

    /// <summary>
    /// The window's core as GeologicalAnalysisUI joins it: the view model over the scenario data manager
    /// and one collection set per graph, on a grid of four wells of six layers.
    /// </summary>
    [TestFixture]
    public class ScenarioAnalysisTests
    {
        /// <summary>
        /// Well coordinates: X spans 100 to 400 and Y spans 120 to 330, matching the grid limits
        /// bound in SetUp.
        /// </summary>
        private static readonly double[] WellX = { 100, 180, 310, 400 };
        private static readonly double[] WellY = { 250, 120, 330, 200 };

        private Dictionary<AnalysisTrendType, DataPointCollectionSet> sets;
        private GeologicalAnalysisViewModel viewModel;
        private PropertyDataItem[] data;

        [SetUp]
        public void SetUp()
        {
            // SetUp runs before every test, so each test gets fresh empty collections for the
            // three trend types.
            this.sets = new[] { AnalysisTrendType.MapX, AnalysisTrendType.MapY, AnalysisTrendType.Depth }.ToDictionary(
                trendType => trendType,
                trendType => new DataPointCollectionSet(
                    new PropertyValuePointCollection(),
                    new PropertyValuePointCollection(),
                    new PropertyValuePointCollection(),
                    new PropertyValuePointCollection(),
                    new UserDefinedPointCollection()));
            this.viewModel = CreateViewModel(this.sets);

            // Builds 24 items, with wells in the outer loop and layers 1 to 6 in the inner loop. Z
            // falls with layer and well, e.g. well 1 at layer 2 gives -1000 - 20 - 5 = -1025.
            // Value rises with X and K and for odd wells, e.g. well 0 at layer 1 gives 5 + 2 + 0.1
            // = 7.1.
            this.data = (from well in Enumerable.Range(0, 4)
                         from k in Enumerable.Range(1, 6)
                         let cell = new CellDto { X = WellX[well], Y = WellY[well], Z = -1000 - (10 * k) - (5 * well), K = k }
                         select new PropertyDataItem { Cell = cell, FaciesNumber = k % 3, Value = 5 + (0.02 * cell.X) + (0.1 * k) + (0.3 * (well % 2)) })
                .ToArray();

            // The Z limits -1075 and -1010 are the deepest and shallowest cells generated above;
            // grid limits are bound before the property data.
            this.viewModel.Bind(new GridDataDto
            {
                MinLimits = new CellDto { X = 100, Y = 120, Z = -1075 },
                MaxLimits = new CellDto { X = 400, Y = 330, Z = -1010 }
            });
            this.viewModel.Bind(new CognitivePropertyDto { Data = this.data });
        }

        [Test]
        public void Binding_fills_the_input_and_output_data_the_property_limits_and_the_three_sets()
        {
            // Before any fit, output equals input. The property axis runs from the floor of the
            // smallest value to 1.2 times the largest, rounded to one decimal: here floor(7.1) =
            // 7, and 13.9 * 1.2 = 16.68 rounds to 16.7.
            var values = this.data.Select(item => item.Value).ToArray();
            Assert.That(this.viewModel.InputData, Is.EqualTo(values));
            Assert.That(this.viewModel.OutputData, Is.EqualTo(values));
            Assert.That(this.viewModel.MinLimitProperty, Is.EqualTo(Math.Floor(values.Min())));
            Assert.That(this.viewModel.MaxLimitProperty, Is.EqualTo(Math.Round(values.Max() * 1.2, 1, MidpointRounding.AwayFromZero)));

            // Each set uses its own coordinate as the measure and is checked against the view
            // model's limits for that axis.
            this.AssertSetHolds(AnalysisTrendType.MapX, item => item.Cell.X, this.viewModel.MinLimitX.Value, this.viewModel.MaxLimitX.Value);
            this.AssertSetHolds(AnalysisTrendType.MapY, item => item.Cell.Y, this.viewModel.MinLimitY.Value, this.viewModel.MaxLimitY.Value);
            this.AssertSetHolds(AnalysisTrendType.Depth, item => item.Cell.Z, this.viewModel.MinLimitZ.Value, this.viewModel.MaxLimitZ.Value);
        }

        [Test]
        public void FitTrend_fills_the_fitted_line_and_trend_points_and_detrends_the_output()
        {
            var changed = new List<string>();
            this.viewModel.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            this.viewModel.FitTrend(AnalysisTrendType.MapX);

            // One notice that all of the view model's properties changed.
            Assert.That(changed, Is.EqualTo(new[] { string.Empty }));

            var set = this.sets[AnalysisTrendType.MapX];
            Assert.That(set.LineDataPoints, Is.Not.Empty);
            Assert.That(set.TrendDataPoints, Is.Not.Empty);
            // Output is input minus the fitted line read at each item's X, so this also requires
            // the line to hold a point at every well X.
            var expected = this.data.Select(item => item.Value - TrendAt(set, item.Cell.X));
            Assert.That(this.viewModel.OutputData, Is.EqualTo(expected).Within(1e-9));
            // KData pairs each cell's layer K with its detrended value, in data order.
            Assert.That(this.viewModel.KData.Select(point => point.MeasureValue), Is.EqualTo(this.data.Select(item => item.Cell.K)));
            Assert.That(this.viewModel.KData.Select(point => point.PropertyValue), Is.EqualTo(this.viewModel.OutputData));
        }

        [Test]
        public void AdjustTrend_with_moved_trend_points_moves_the_fitted_line_and_the_output()
        {
            this.viewModel.FitTrend(AnalysisTrendType.MapX);
            var set = this.sets[AnalysisTrendType.MapX];
            var line = set.LineDataPoints.Select(point => point.PropertyValue).ToArray();
            var output = this.viewModel.OutputData.ToArray();

            // Raising every trend point by 1 moves the line up by 1, so each detrended output
            // drops by 1.
            this.viewModel.AdjustTrend(AnalysisTrendType.MapX, Raise(set.TrendDataPoints, 1));

            Assert.That(set.LineDataPoints.Select(point => point.PropertyValue), Is.EqualTo(line.Select(value => value + 1)).Within(1e-9));
            Assert.That(this.viewModel.OutputData, Is.EqualTo(output.Select(value => value - 1)).Within(1e-9));
        }

        [Test]
        public void Adjusting_an_earlier_trend_applies_the_later_trends_again()
        {
            this.viewModel.FitTrend(AnalysisTrendType.MapX);
            this.viewModel.FitTrend(AnalysisTrendType.MapY);
            var output = this.viewModel.OutputData.ToArray();
            // Confirms the MapY fit changed the output, so the check below also covers the MapY
            // trend being applied again after the MapX adjustment.
            Assert.That(output, Is.Not.EqualTo(this.data.Select(item => item.Value - TrendAt(this.sets[AnalysisTrendType.MapX], item.Cell.X))));

            this.viewModel.AdjustTrend(AnalysisTrendType.MapX, Raise(this.sets[AnalysisTrendType.MapX].TrendDataPoints, 1));

            Assert.That(this.viewModel.OutputData, Is.EqualTo(output.Select(value => value - 1)).Within(1e-9));
        }

        /// <summary>
        /// SetCulture makes the current culture use a comma as its decimal separator. The file is
        /// split on commas and parsed with the invariant culture, so the export must not write
        /// culture-specific decimals.
        /// </summary>
        [Test]
        [SetCulture("de-DE")]
        public void ExportData_writes_the_header_and_one_line_per_cell_with_the_detrended_column_in_any_culture()
        {
            this.viewModel.FitTrend(AnalysisTrendType.MapX);
            var path = Path.GetTempFileName();
            try
            {
                this.viewModel.ExportData(path);

                var lines = File.ReadAllLines(path);
                Assert.That(lines[0], Is.EqualTo("X, Y, Z, K, FN, PV, f1(PV), f2(PV), f3(PV), f4(PV)"));
                // Columns 0, 5 and 6 are X, PV and f1(PV); after one fit, f1(PV) must equal the
                // detrended output.
                var rows = lines.Skip(1).Select(line => line.Split(',')).ToArray();
                Assert.That(rows.Select(row => double.Parse(row[0], CultureInfo.InvariantCulture)), Is.EqualTo(this.data.Select(item => item.Cell.X)));
                Assert.That(rows.Select(row => double.Parse(row[5], CultureInfo.InvariantCulture)), Is.EqualTo(this.data.Select(item => item.Value)).Within(1e-9));
                Assert.That(rows.Select(row => double.Parse(row[6], CultureInfo.InvariantCulture)), Is.EqualTo(this.viewModel.OutputData).Within(1e-9));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Test]
        public void Binding_before_the_collection_sets_are_given_is_refused()
        {
            // Built with null collection sets, so binding property data must throw.
            var unjoined = CreateViewModel(null);

            Assert.Throws<InvalidOperationException>(() => unjoined.Bind(new CognitivePropertyDto { Data = this.data }));
        }

        /// <summary>
        /// Builds the same stack the window builds: a scenario data manager with a binner, a trend
        /// applicator with linear detrending, and a point extractor, using the given collection
        /// sets.
        /// </summary>
        private static GeologicalAnalysisViewModel CreateViewModel(Dictionary<AnalysisTrendType, DataPointCollectionSet> collectionSets)
        {
            var scenarioDataManager = new ScenarioDataManager(new DataBinner(), new TrendApplicator(new LinearDetrender()), new PointExtractor())
            {
                AnalysisDataPointCollectionSets = collectionSets
            };
            return new GeologicalAnalysisViewModel(scenarioDataManager);
        }

        /// <summary>
        /// Reads the fitted line's value at a measure. Single throws if the line has no point, or
        /// more than one point, within 1e-9 of it.
        /// </summary>
        private static double TrendAt(DataPointCollectionSet set, double measure)
        {
            return set.LineDataPoints.Single(point => Math.Abs(point.MeasureValue - measure) < 1e-9).PropertyValue;
        }

        /// <summary>
        /// Returns new points moved up by a constant and leaves the given points unchanged, as
        /// input for AdjustTrend.
        /// </summary>
        private static PropertyValuePoint[] Raise(IEnumerable<PropertyValuePoint> points, double by)
        {
            return points.Select(point => new PropertyValuePoint(point.MeasureValue, point.PropertyValue + by)).ToArray();
        }

        /// <summary>
        /// Checks one trend type's set. Raw points pair the measure with the value, and binned
        /// points keep the values while moving each measure by at most half a bin plus one.
        /// Midpoints hold one mean per group of equal binned measures.
        /// </summary>
        private void AssertSetHolds(AnalysisTrendType trendType, Func<PropertyDataItem, double> measure, double min, double max)
        {
            var set = this.sets[trendType];
            Assert.That(set.DataPoints.Select(point => point.MeasureValue), Is.EqualTo(this.data.Select(measure)));
            Assert.That(set.DataPoints.Select(point => point.PropertyValue), Is.EqualTo(this.data.Select(item => item.Value)));

            // Half of one thirteenth of the axis range; limits of 100 and 400 would give 300 / 13
            // / 2 ≈ 11.54.
            var halfBin = (max - min) / 13 / 2;
            Assert.That(set.BinnedPoints.Select(point => point.PropertyValue), Is.EqualTo(this.data.Select(item => item.Value)));
            Assert.That(set.BinnedPoints.Zip(this.data, (point, item) => Math.Abs(point.MeasureValue - measure(item))), Has.All.LessThanOrEqualTo(halfBin + 1));

            // GroupBy keeps groups in first-seen order, so the midpoints must follow that order
            // and average each group's values.
            var bins = set.BinnedPoints.GroupBy(point => point.MeasureValue);
            Assert.That(set.MidPoints.Select(point => point.MeasureValue), Is.EqualTo(bins.Select(bin => bin.Key)));
            Assert.That(set.MidPoints.Select(point => point.PropertyValue), Is.EqualTo(bins.Select(bin => bin.Average(point => point.PropertyValue))).Within(1e-9));
        }
    }
}
