namespace VeldeZo.Components.CognitiveControls.Histogram
{
    /// <summary>
    /// Represents the rule used for choosing the number of bins when
    /// plotting a histogram.
    /// </summary>
    public enum BinningRule
    {
        /// <summary>
        /// Square root of the sample count, e.g. 100 samples give 10 bins.
        /// </summary>
        SquareRootRule,
        /// <summary>
        /// log2(n) + 1 bins, rounded up: 100 samples give 8.
        /// </summary>
        SturgesRule
    }
}
