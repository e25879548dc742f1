using System.Collections.Generic;
using System.Linq;
using Accord.Statistics.Distributions.Univariate;
using Accord.Statistics.Testing;

namespace VeldeZo.Components.CognitiveIntelligence.StatisticalTest
{
    public class GaussianityTest
    {
        public GaussianityTestResult CheckDataset(ICollection<double> dataset)
        {
            var stdNormal = NormalDistribution.Standard;
            var kolmogorovTest = new KolmogorovSmirnovTest(dataset.ToArray(), stdNormal);
            var testStat = kolmogorovTest.Statistic;
            var pvalue = kolmogorovTest.PValue;
            var isSignificant = kolmogorovTest.Significant;
            return new GaussianityTestResult(isSignificant, testStat, pvalue);
        }
    }
}
