// Stand-in for Accord.NET's KolmogorovSmirnovTest (Accord.NET is not served here): only what VeldeZo calls.
namespace Accord.Statistics.Testing
{
    using System;
    using System.Linq;
    using Accord.Statistics.Distributions.Univariate;

    /// <summary>
    /// The one-sample, two-sided Kolmogorov-Smirnov test of a sample against a distribution.
    /// </summary>
    public class KolmogorovSmirnovTest
    {
        private const double SignificanceLevel = 0.05;

        public KolmogorovSmirnovTest(double[] sample, NormalDistribution distribution)
        {
            var sorted = sample.OrderBy(x => x).ToArray();
            var n = sorted.Length;
            var statistic = 0.0;
            for (var i = 0; i < n; i++)
            {
                var cdf = distribution.CumulativeProbability(sorted[i]);
                statistic = Math.Max(statistic, Math.Max((i + 1.0) / n - cdf, cdf - (double)i / n));
            }

            Statistic = statistic;
            PValue = KolmogorovComplement(Math.Sqrt(n) * statistic);
        }

        /// <summary>The largest distance between the sample's and the distribution's cumulative functions.</summary>
        public double Statistic { get; private set; }

        public double PValue { get; private set; }

        public bool Significant
        {
            get { return PValue < SignificanceLevel; }
        }

        /// <summary>
        /// P(K > x) for the Kolmogorov distribution K, the limit of sqrt(n) times the statistic.
        /// </summary>
        private static double KolmogorovComplement(double x)
        {
            if (x <= 0)
            {
                return 1;
            }

            var sum = 0.0;
            if (x < 1.18)
            {
                // P(K <= x) = sqrt(2 pi) / x * sum over k of exp(-(2k - 1)^2 pi^2 / (8 x^2))
                for (var k = 1; k <= 20; k++)
                {
                    sum += Math.Exp(-Math.Pow((2 * k - 1) * Math.PI, 2) / (8 * x * x));
                }

                return 1 - Math.Sqrt(2 * Math.PI) / x * sum;
            }

            // P(K > x) = 2 * sum over k of (-1)^(k - 1) exp(-2 k^2 x^2)
            for (var k = 1; k <= 20; k++)
            {
                sum += (k % 2 == 1 ? 1 : -1) * Math.Exp(-2.0 * k * k * x * x);
            }

            return 2 * sum;
        }
    }
}
