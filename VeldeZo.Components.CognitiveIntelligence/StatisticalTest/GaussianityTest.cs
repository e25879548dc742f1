/*
 * Checks whether a dataset looks normally distributed. It runs a Kolmogorov–Smirnov test against a
 * normal distribution built from the sample's own mean and standard deviation, and returns the
 * significance flag, statistic and p-value.
 */
using System.Collections.Generic;
using System.Linq;
using Accord.Statistics.Distributions.Univariate;
using Accord.Statistics.Testing;
using MathNet.Numerics.Statistics;

namespace VeldeZo.Components.CognitiveIntelligence.StatisticalTest
{
    public class GaussianityTest
    {
        public GaussianityTestResult CheckDataset(ICollection<double> dataset)
        {
            var normal = new NormalDistribution(dataset.Mean(), dataset.StandardDeviation());
            var kolmogorovTest = new KolmogorovSmirnovTest(dataset.ToArray(), normal);
            var testStat = kolmogorovTest.Statistic;
            var pvalue = kolmogorovTest.PValue;
            // True means the data departs from that fitted normal at the test's default threshold.
            var isSignificant = kolmogorovTest.Significant;
            return new GaussianityTestResult(isSignificant, testStat, pvalue);
        }
    }
}
