using System.Collections.Generic;
using MathNet.Numerics;
using MathNet.Numerics.Interpolation;

namespace VeldeZo.Components.CognitiveControls.Core
{
    /// <summary>
    /// Provides a factory class for instances relating to various math provider
    /// operations.
    /// </summary>
    public class MathProviderFactory : IMathProviderFactory
    {
        /// <summary>
        /// Returns a spline interpolator constructed from the specified points, based on the 
        /// specified values.
        /// </summary>
        /// <param name="points"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public ISplineInterpolator GetCubicSpline(IEnumerable<double> points, IEnumerable<double> values)
        {
            // The spline is fitted once here; later Interpolate calls only evaluate it, so bad
            // input fails at this point.
            IInterpolation spline = Interpolate.CubicSpline(points, values);
            // Wrapped so callers depend on ISplineInterpolator rather than Math.NET types.
            return new SplineInterpolator(spline);
        }
    }
}
