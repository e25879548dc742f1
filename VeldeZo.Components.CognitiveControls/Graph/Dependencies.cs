/*
 * Defines the axis selector and the internal service contracts that turn point data into
 * interpolated or averaged point collections.
 */
using VeldeZo.Components.CognitiveControls.Model;

namespace VeldeZo.Components.CognitiveControls.Graph
{
    /// <summary>
    /// Parameterises operations based on axis style.
    /// </summary>
    public enum Axis
    {
        MeasureAxis,
        /// <summary>
        /// In range analysis, PropertyAxis selects each point's PropertyValue and MeasureAxis
        /// selects its MeasureValue.
        /// </summary>
        PropertyAxis
    }
}

namespace VeldeZo.Components.CognitiveControls.Graph.Services
{
    internal interface ILineInterpolator
    {
        DataPointCollection InterpolateCubic(
            DataPointCollection pointData,
            double minValue,
            double maxValue,
            double step);
    }

    internal interface IPointExtractor
    {
        DataPointCollection ExtractPoints(DataPointCollection sourceData);
    }
}
