/*
 * Holds the outcome of a normality test: its significance flag, statistic and p-value, set in the
 * constructor and writable afterward.
 */
namespace VeldeZo.Components.CognitiveIntelligence.StatisticalTest
{
	public class GaussianityTestResult
	{
		public bool IsSignificant { get; set; }
		public double GaussianityStatistic { get; set; }
		public double PValue { get; set; }

		public GaussianityTestResult(bool significance, double statistic, double pvalue)
		{
			this.IsSignificant = significance;
			this.GaussianityStatistic = statistic;
			this.PValue = pvalue;
		}
	}
}
