using VeldeZo.Components.CognitiveControls.Model;
using System;
using System.Linq;

namespace VeldeZo.Components.CognitiveControls.Graph.Services
{
    /// <summary>
    /// Averages property values over a window of one measure unit around each distinct measure.
    /// </summary>
    internal class PointExtractor : IPointExtractor
    {
        /// <summary>
        /// Extracts points from the data source for use in an averaged
        /// line series.
        /// </summary>
        /// <returns>
        /// Collection of averaged points.
        /// </returns>
        public DataPointCollection ExtractPoints(DataPointCollection sourceData)
        {
            var outputData = new DataPointCollection();

            // Extract all unique measure values from the reference data.
            var measureAxisPoints = sourceData.Select(dataItem => dataItem.MeasureValue).Distinct().ToArray();

            // Calculate the average property value
            // for each unique measure value
            foreach (var measureValue in measureAxisPoints)
            {
                // Create a data item based on the averaged data from
                // the source series.
                var currentValue = measureValue;
                // The window is strict, so a point exactly one unit away is left out. Windows
                // overlap, so one source point can count toward several outputs. A finite measure
                // always falls in its own window, so Average never sees an empty sequence.
                var propertyValue = sourceData
                    .Where(dataItem => Math.Abs(dataItem.MeasureValue - currentValue) < 1)
                    .Average(dataItem => dataItem.PropertyValue);

                outputData.Add(new DataPoint
                {
                    MeasureValue = measureValue,
                    PropertyValue = propertyValue
                });
            }

            return outputData;
        }
    }
}
