namespace VeldeZo.Components.CognitiveControls.Histogram.Services
{
    /// <summary>
    /// Interface
    /// </summary>
    internal interface IGaussianityTester
    {
        /// <summary>
        /// Does a Kolmogorov-Smirnov test on a dataset
        /// </summary>
        /// <param name="dataset">Input dataset</param>
        /// <returns>Kolomogorov-Smirnov test result object</returns>
        GaussianityTestResult ComputeGaussianity(double[] dataset);
    }
}
