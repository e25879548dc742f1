/*
 * Turns a set of points into evenly spaced samples of a cubic spline through them. It splits the
 * points into measure and property lists, asks the factory for a spline, and lazily yields one
 * point per step from the minimum up to the maximum.
 */
using System.Collections.Generic;
using VeldeZo.Core.Model;

namespace VeldeZo.Components.CognitiveIntelligence.Interpolation
{
    public class LineInterpolator
    {
        private readonly IMathProviderFactory mathProviderFactory;

        public LineInterpolator(IMathProviderFactory mathProviderFactory)
        {
            this.mathProviderFactory = mathProviderFactory;
        }

        public IEnumerable<PropertyValuePoint> InterpolateCubic(IEnumerable<PropertyValuePoint> pointData, double minValue,double maxValue,double step)
        {
            var measurement = new List<double>();
            var property = new List<double>();
            foreach (var datum in pointData)
            {
                measurement.Add(datum.MeasureValue);
                property.Add(datum.PropertyValue);
            }
            var spline = mathProviderFactory.GetCubicSpline(measurement, property);
            // The bound is inclusive, so min 0, max 2 and step 0.5 give 0, 0.5, 1, 1.5 and 2; step
            // must be positive for the loop to end.
            for (var x = minValue; x <= maxValue; x += step)
            {
                var y = spline.Interpolate(x);
                var point = new PropertyValuePoint
                {
                    MeasureValue = x,
                    PropertyValue = y
                };
                yield return point;
            }
        }
    }
}
