namespace VeldeZo.Components.CognitiveControls.Histogram.Services
{
    /// <summary>
    /// Contains Kolmogorov-Smirnov statistics
    /// </summary>
    // https://en.wikipedia.org/wiki/Kolmogorov%E2%80%93Smirnov_test
    // https://en.wikipedia.org/wiki/Normality_test
    internal class GaussianityTestResult
    {
        /// <summary>
        /// Statistic Constructor
        /// </summary>
        /// <param name="significant">Whether it is significant</param>
        /// <param name="statistic">Statistic</param>
        /// <param name="pvalue">Pvalue</param>
        public GaussianityTestResult(bool significant, double statistic, double pvalue)
        {
            // Values are stored as given, without range checks. IsSignificant is not derived from
            // PValue here, so keeping the flag consistent with the p-value and the chosen
            // threshold rests with the caller.
            IsSignificant = significant;
            Statistic = statistic;
            PValue = pvalue;
        }

        /// <summary>
        /// Gets or sets IsSignificant
        /// </summary>
        public bool IsSignificant { get; set; }

        /// <summary>
        /// Gets or sets Statistic
        /// </summary>
        public double Statistic { get; set; }

        /// <summary>
        /// Gets or sets PValue
        /// </summary>
        public double PValue { get; set; }
    }
}
