/*
 * Holds the padded axis bounds and tick step produced by DataRangeAnalyser.
 */
namespace VeldeZo.Components.CognitiveControls.Model
{
    internal struct RangeAnalysisResult
    {
        public double Maximum;
        public double Minimum;
        public double StepSize;
    }
}
