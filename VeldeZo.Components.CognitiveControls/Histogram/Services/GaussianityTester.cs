using Accord.Statistics.Distributions;
using Accord.Statistics.Distributions.Univariate;
using Accord.Statistics.Testing;
using MathNet.Numerics.Statistics;

namespace VeldeZo.Components.CognitiveControls.Histogram.Services
{
    /// <summary>
    /// Implementation of IGaussianityTester
    /// </summary>
    internal class GaussianityTester : IGaussianityTester
    {
        /// <summary>
        /// Computes statistics for the Kolmogorov-Smirnov test for Gaussianity
        /// </summary>
        /// <param name="dataset">Dataset to be examined</param>
        /// <returns>The computed statistics</returns>
        public GaussianityTestResult ComputeGaussianity(double[] dataset)
        {
            // https://en.wikipedia.org/wiki/Kolmogorov%E2%80%93Smirnov_test
            var distribution = new NormalDistribution(dataset.Mean(), dataset.StandardDeviation());
            // The reference normal takes the sample's own mean and standard deviation, so the test
            // compares only the shape of the data with a bell curve.
            var test = new KolmogorovSmirnovTest(dataset, distribution);

            var statistic = test.Statistic;
            var pvalue = test.PValue;
            // True means the test rejects the fitted normal at its default threshold, so true
            // reads as "not Gaussian".
            var significant = test.Significant;

            return new GaussianityTestResult(significant, statistic, pvalue);
        }
    }
}
