/*
 * Declares the factory contract for building a cubic spline from paired sample sequences.
 */
using System.Collections.Generic;

namespace VeldeZo.Components.CognitiveControls.Core
{
    public interface IMathProviderFactory
    {
        ISplineInterpolator GetCubicSpline(IEnumerable<double> points, IEnumerable<double> values);
    }
}
