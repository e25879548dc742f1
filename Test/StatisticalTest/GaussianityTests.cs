/*
 * Runs both implementations through one test body by wrapping each as a function from a sample to
 * its significance flag and p-value. The body checks a normal sample, a shifted and scaled copy,
 * and a copy with only two values.
 */
namespace CognitiveIntelligence.Test.StatisticalTest
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using MathNet.Numerics.Distributions;
    using VeldeZo.Components.CognitiveControls.Histogram.Services;
    using VeldeZo.Components.CognitiveIntelligence.StatisticalTest;

    using NUnit.Framework;

    /// <summary>
    /// The Kolmogorov-Smirnov test against the normal of the sample's mean and spread, as the fitting library and the histogram control run it.
    /// </summary>
    [TestFixture]
    public class GaussianityTests
    {
        // The quantiles of the standard normal at the midpoints of 60 equal steps of probability.
        private static readonly double[] StandardNormalSample = Enumerable.Range(0, 60).Select(i => Normal.InvCDF(0, 1, (i + 0.5) / 60)).ToArray();

        /// <summary>
        /// Each case adapts one implementation's result type to the shared Tuple, so the test body
        /// needs no knowledge of either type.
        /// </summary>
        private static IEnumerable<TestCaseData> Tests()
        {
            yield return new TestCaseData((Func<double[], Tuple<bool, double>>)(sample =>
            {
                var result = new GaussianityTest().CheckDataset(sample);
                return Tuple.Create(result.IsSignificant, result.PValue);
            })).SetName("GaussianityTest");
            yield return new TestCaseData((Func<double[], Tuple<bool, double>>)(sample =>
            {
                var result = new GaussianityTester().ComputeGaussianity(sample);
                return Tuple.Create(result.IsSignificant, result.PValue);
            })).SetName("GaussianityTester");
        }

        [TestCaseSource(nameof(Tests))]
        public void A_sample_from_a_normal_of_any_mean_and_spread_is_not_significant_and_one_far_from_normal_is(Func<double[], Tuple<bool, double>> test)
        {
            var normal = test(StandardNormalSample);
            // 5 + 2v keeps the shape but moves the mean to 5 and the spread to 2. The test
            // compares against the sample's own mean and spread, so it must stay non-significant.
            var shiftedAndSpread = test(StandardNormalSample.Select(value => 5 + (2 * value)).ToArray());
            // Math.Sign maps the sample to -1 and +1 only, since no midpoint (i + 0.5) / 60 equals
            // 0.5 and so no quantile is zero. That gives two spikes, far from any normal.
            var twoPeaks = test(StandardNormalSample.Select(value => (double)Math.Sign(value)).ToArray());

            Assert.That(normal.Item1, Is.False);
            Assert.That(normal.Item2, Is.GreaterThan(0.5));
            Assert.That(shiftedAndSpread.Item1, Is.False);
            Assert.That(shiftedAndSpread.Item2, Is.GreaterThan(0.5));
            Assert.That(twoPeaks.Item1, Is.True);
            Assert.That(twoPeaks.Item2, Is.LessThan(0.05));
        }
    }
}
