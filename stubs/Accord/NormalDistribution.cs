// Stand-in for Accord.NET's NormalDistribution (Accord.NET is not served here): only what VeldeZo calls.
namespace Accord.Statistics.Distributions.Univariate
{
    using MathNet.Numerics.Distributions;

    /// <summary>
    /// A normal distribution of a given mean and standard deviation.
    /// </summary>
    public class NormalDistribution
    {
        private readonly double mean;
        private readonly double standardDeviation;

        public NormalDistribution(double mean, double standardDeviation)
        {
            this.mean = mean;
            this.standardDeviation = standardDeviation;
        }

        internal double CumulativeProbability(double x)
        {
            return Normal.CDF(mean, standardDeviation, x);
        }
    }
}
