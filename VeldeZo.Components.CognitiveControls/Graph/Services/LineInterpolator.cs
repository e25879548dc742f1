/*
 * Fits a cubic spline through a point collection, with MeasureValue as the abscissa and
 * PropertyValue as the ordinate. It then samples the spline at evenly spaced measure values to
 * build a new collection. The spline comes from the injected math provider factory.
 */
using System.Collections.Generic;
using VeldeZo.Components.CognitiveControls.Core;
using VeldeZo.Components.CognitiveControls.Model;

namespace VeldeZo.Components.CognitiveControls.Graph.Services
{
    internal class LineInterpolator : ILineInterpolator
    {
        private readonly IMathProviderFactory mathProviderFactory;

        public LineInterpolator(IMathProviderFactory mathProviderFactory)
        {
            this.mathProviderFactory = mathProviderFactory;
        }

        public DataPointCollection InterpolateCubic(
            DataPointCollection pointData, 
            double minValue, 
            double maxValue, 
            double step)
        {
            var orderedData = new DataPointCollection();

            List<double> keys = new List<double>();
            List<double> values = new List<double>();

            // Keys and values are filled in the same loop so their indices stay paired for the
            // spline fit.
            foreach (var data in pointData)
            {
                keys.Add(data.MeasureValue);
                values.Add(data.PropertyValue);
            }

            ISplineInterpolator spline = this.mathProviderFactory.GetCubicSpline(keys, values);

            // Swapping the bounds stops the loop below from ending at once when the range is given
            // in reverse.
            if (minValue > maxValue)
            {
                // Flip the upper and lower bounds if need-be.
                var tempVal = minValue;
                minValue = maxValue;
                maxValue = tempVal;
            }

            // Step must be positive for the loop to end. maxValue is included only when it is
            // reached exactly, so min 0, max 1 and step 0.3 yield 0, 0.3, 0.6 and about 0.9.
            for (var i = minValue; i <= maxValue; i += step)
            {
                // Obtain interpolated value for the point provided.
                var propertyValue = spline.Interpolate(i);
                var interpolatedPoint = new DataPoint
                {
                    MeasureValue = i,
                    PropertyValue = propertyValue
                };

                orderedData.Add(interpolatedPoint);
            }

            return orderedData;
        }
    }
}
