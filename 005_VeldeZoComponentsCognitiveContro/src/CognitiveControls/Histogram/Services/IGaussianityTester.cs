namespace VeldeZo.Components.CognitiveControls.Histogram.Services
{
    interface IGaussianityTester
    {
        GaussianityTestResult ComputeGaussianity(double[] dataset);
    }
}
