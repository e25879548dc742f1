/*
 * Checks the trend applicator and the spline fit. A fit's fitting points include its datum, and
 * its exported line covers the limits in whole steps. Detrending subtracts the exported model, and
 * between line points both the fit and the model interpolate linearly. A measure on an interval
 * boundary must land in one interval only.
 */
namespace CognitiveIntelligence.Test.Services
{
    using System;
    using System.Linq;

    using VeldeZo.Components.CognitiveIntelligence.Detrending;
    using VeldeZo.Components.CognitiveIntelligence.FunctionFit;
    using VeldeZo.Components.CognitiveIntelligence.Services;
    using VeldeZo.Core.Model;

    using NUnit.Framework;

    [TestFixture]
    public class TrendApplicatorTests
    {
        /// <summary>
        /// Forty points with measures 0 to 39 on a rising line with a sine wobble.
        /// </summary>
        private static readonly PropertyValuePoint[] Data = Enumerable.Range(0, 40)
            .Select(x => new PropertyValuePoint(x, (0.5 * x) + (3 * Math.Sin(x))))
            .ToArray();

        [Test]
        public void Fit_has_its_datum_and_fitting_points_and_the_detrended_values_are_the_data_less_the_model()
        {
            var applicator = new TrendApplicator(new LinearDetrender());

            var fit = applicator.Fit(Data, -5, 45);

            Assert.That(fit.FittingPoints, Is.Not.Empty);
            Assert.That(fit.FittingPoints, Has.Some.SameAs(fit.Datum));
            // The limits -5 and 45 give the 51 whole measures -5 to 45, beyond the data's 0 to 39.
            Assert.That(fit.ExportToPoints().Select(point => point.MeasureValue), Is.EqualTo(Enumerable.Range(-5, 51).Select(x => (double)x)));

            var detrended = applicator.DetrendData(Data, fit);
            var model = fit.ExportToModel();

            Assert.That(detrended.Select(point => point.MeasureValue), Is.EqualTo(Data.Select(point => point.MeasureValue)));
            Assert.That(detrended.Select(point => point.PropertyValue), Is.EqualTo(Data.Select(point => point.PropertyValue - model.Apply(point.MeasureValue))).Within(1e-9));

            // Between two points of the line, the fit and its model interpolate linearly.
            var line = fit.ExportToPoints().ToArray();
            // Index 15 holds measure 10 because the line starts at -5; 10.25 lies a quarter of the
            // way to index 16.
            var between = line[15].PropertyValue + (0.25 * (line[16].PropertyValue - line[15].PropertyValue));
            Assert.That(fit.Apply(10.25), Is.EqualTo(between).Within(1e-9));
            Assert.That(model.Apply(10.25), Is.EqualTo(between).Within(1e-9));
        }

        [Test]
        public void A_spline_fit_without_limits_spans_the_data_and_needs_them_before_its_points_are_set()
        {
            var fit = new SplineFit(6);

            // Setting fitting points before Fit throws, because no limits exist yet.
            Assert.Throws<InvalidOperationException>(() => fit.FittingPoints = Data);

            fit.Fit(Data);

            // Without limits, Fit spans the data itself, from 0 to 39.
            Assert.That(fit.ExportToPoints().First().MeasureValue, Is.EqualTo(0));
            Assert.That(fit.ExportToPoints().Last().MeasureValue, Is.EqualTo(39));

            // Six intervals whose kernel-scaled widths add up to the range: the last holds the measures 35 to 39.
            Assert.That(fit.FittingPoints, Has.Count.EqualTo(6));
            // 37 lies midway between 35 and 39.
            Assert.That(fit.FittingPoints.Last().MeasureValue, Is.EqualTo(37));
        }

        [Test]
        public void A_measure_on_an_interval_boundary_falls_in_one_interval_only()
        {
            // Four wells of ten cells; 900 lies on the boundary between the second and third intervals.
            var wells = new[] { 600.0, 900, 1500, 2100 }
                .SelectMany(x => Enumerable.Range(0, 10).Select(cell => new PropertyValuePoint(x, 20 - (x / 300) + cell)))
                .ToArray();
            var applicator = new TrendApplicator(new LinearDetrender());

            var fit = applicator.Fit(wells, 600, 2100);

            // Each well's X appears once among the fitting points, and detrending yields no NaN
            // values.
            Assert.That(fit.FittingPoints.Select(point => point.MeasureValue), Is.EqualTo(new[] { 600.0, 900, 1500, 2100 }));
            Assert.That(applicator.DetrendData(wells, fit).Select(point => point.PropertyValue), Has.None.NaN);
        }
    }
}
