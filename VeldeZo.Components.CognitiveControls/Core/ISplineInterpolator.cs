/*
 * Declares a one-method contract that maps an input value to an interpolated output.
 */
namespace VeldeZo.Components.CognitiveControls.Core
{
    public interface ISplineInterpolator
    {
        double Interpolate(double point);
    }
}
