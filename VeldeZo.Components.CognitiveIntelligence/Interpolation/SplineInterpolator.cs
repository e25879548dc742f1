using MathNet.Numerics.Interpolation;

namespace VeldeZo.Components.CognitiveIntelligence.Interpolation
{
    /// <summary>
    ///     Spline
    /// </summary>
    public class SplineInterpolator : ISplineInterpolator
    {
        #region Constructors & Fields
       
        /// <summary>
        ///     Spline calculation.
        /// </summary>
        private readonly IInterpolation spline;

        /// <summary>
        ///     defautl constructor.
        /// </summary>
        /// <param name="spline">spline calculation</param>
        public SplineInterpolator(IInterpolation spline)
        {
            // Kept so callers depend only on ISplineInterpolator, not on the MathNet type.
            this.spline = spline;
        }
        #endregion

        #region Calculation
        /// <summary>
        ///     interpolates a point on spline
        /// </summary>
        /// <param name="point">argument on X axis</param>
        /// <returns>spline value on Y axis</returns>
        public double Interpolate(double point)
        {
            // Every evaluation is passed straight to the wrapped spline; no caching or range check
            // here.
            return spline.Interpolate(point);
        }
        #endregion
    }
}
