// Stand-in for Accord.NET's NormalDistribution (Accord.NET is not served here): only what VeldeZo calls.
namespace Accord.Statistics.Distributions.Univariate
{
    using MathNet.Numerics.Distributions;

    /// <summary>
    /// A normal distribution, of which VeldeZo uses the standard one.
    /// </summary>
    public class NormalDistribution
    {
        private readonly double mean;
        private readonly double standardDeviation;

        private NormalDistribution(double mean, double standardDeviation)
        {
            this.mean = mean;
            this.standardDeviation = standardDeviation;
        }

        public static NormalDistribution Standard
        {
            get { return new NormalDistribution(0, 1); }
        }

        internal double CumulativeProbability(double x)
        {
            return Normal.CDF(mean, standardDeviation, x);
        }
    }
}
