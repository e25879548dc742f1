/*
 * Exercises two curve fits from the fitting library. Each is fitted to generated data and its
 * returned residual is checked, then Apply, the exported model and the exported points are
 * compared so that all three describe the same curve.
 */
namespace CognitiveIntelligence.Test.FunctionFit
{
    using System;
    using System.Linq;

    using VeldeZo.Components.CognitiveIntelligence.FunctionFit;
    using VeldeZo.Core.Model;

    using NUnit.Framework;

    [TestFixture]
    public class FunctionFitTests
    {
        [Test]
        public void LinearFit_recovers_slope_and_intercept_and_its_model_agrees_with_Apply()
        {
            // Ten points on y = 2x + 1 for x = 0 to 9 (x = 4 gives 9), an exact line, so the
            // residual from Fit should be zero.
            var line = Enumerable.Range(0, 10).Select(x => new PropertyValuePoint(x, (2 * x) + 1)).ToArray();
            var fit = new LinearFit();

            Assert.That(fit.Fit(line), Is.EqualTo(0).Within(1e-9));

            var model = fit.ExportToModel();
            // The values -3 and 12 lie outside the fitted 0 to 9, so Apply and the model are also
            // compared where they extrapolate.
            foreach (var x in new[] { -3.0, 0, 4.5, 12 })
            {
                Assert.That(fit.Apply(x), Is.EqualTo((2 * x) + 1).Within(1e-9));
                Assert.That(model.Apply(x), Is.EqualTo(fit.Apply(x)).Within(1e-9));
            }

            var points = fit.ExportToPoints();
            Assert.That(points.First().MeasureValue, Is.EqualTo(0).Within(1e-9));
            Assert.That(points.Last().MeasureValue, Is.EqualTo(9).Within(1e-9));
            Assert.That(points.Select(point => point.PropertyValue - fit.Apply(point.MeasureValue)), Has.All.EqualTo(0).Within(1e-9));
        }

        [TestCase(ApproximateLogisticFit.SigmoidFunction.Sigmoid1)]
        [TestCase(ApproximateLogisticFit.SigmoidFunction.Sigmoid2)]
        public void ApproximateLogisticFit_fits_sigmoid_data_with_a_small_residual_and_Apply_and_its_spline_follow_it(ApproximateLogisticFit.SigmoidFunction function)
        {
            // Sigmoid1 uses (10.5 / x)^4 and Sigmoid2 uses 10^((10.5 - x) * 0.3). Both rise from 1
            // toward 5 and equal 3 at x = 10.5, where the power is 1.
            Func<double, double> sigmoid = x => 1 + (4 / (1 + (function == ApproximateLogisticFit.SigmoidFunction.Sigmoid1 ? Math.Pow(10.5 / x, 4) : Math.Pow(10, (10.5 - x) * 0.3))));
            var data = Enumerable.Range(1, 20).Select(x => new PropertyValuePoint(x, sigmoid(x))).ToArray();
            var mean = data.Average(point => point.PropertyValue);
            // Total sum of squares around the mean; the residual from Fit must stay below 2% of
            // it.
            var spread = data.Sum(point => Math.Pow(point.PropertyValue - mean, 2));
            var fit = new ApproximateLogisticFit(function);

            var residual = fit.Fit(data);

            Assert.That(residual, Is.LessThan(0.02 * spread));
            Assert.That(data.Select(point => Math.Abs(fit.Apply(point.MeasureValue) - point.PropertyValue)), Has.All.LessThan(0.3));

            var model = fit.ExportToModel();
            Assert.That(data.Select(point => model.Apply(point.MeasureValue) - fit.Apply(point.MeasureValue)), Has.All.EqualTo(0).Within(1e-9));

            // After Splinify with the data, each exported point must lie within 0.05 of Apply at
            // its measure.
            fit.Splinify(data);
            Assert.That(fit.ExportToPoints().Select(point => Math.Abs(point.PropertyValue - fit.Apply(point.MeasureValue))), Has.All.LessThan(0.05));
        }
    }
}
