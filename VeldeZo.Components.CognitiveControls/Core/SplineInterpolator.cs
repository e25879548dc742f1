/*
 * Wraps a Math.NET interpolation so callers depend only on ISplineInterpolator. Each Interpolate
 * call passes the point unchanged to the wrapped spline.
 */
using MathNet.Numerics.Interpolation;

namespace VeldeZo.Components.CognitiveControls.Core
{
    public class SplineInterpolator : ISplineInterpolator
    {
        private readonly IInterpolation spline;

        public SplineInterpolator(IInterpolation spline)
        {
            this.spline = spline;
        }

        public double Interpolate(double point)
        {
            return spline.Interpolate(point);
        }
    }
}
