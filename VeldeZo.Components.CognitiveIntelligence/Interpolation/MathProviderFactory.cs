/*
 * Builds a Math.NET cubic spline from x positions and matching y values and wraps it behind
 * ISplineInterpolator.
 */
using System.Collections.Generic;
using MathNet.Numerics;

namespace VeldeZo.Components.CognitiveIntelligence.Interpolation
{
    public class MathProviderFactory : IMathProviderFactory
    {
        public ISplineInterpolator GetCubicSpline(IEnumerable<double> points, IEnumerable<double> values)
        {
            // The two sequences are paired by position, so they must have equal length.
            var spline = Interpolate.CubicSpline(points, values);
            return new SplineInterpolator(spline);
        }
    }
}
