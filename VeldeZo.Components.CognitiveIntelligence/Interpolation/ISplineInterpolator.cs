/*
 * Evaluates an interpolating function at a single double-valued point.
 */
namespace VeldeZo.Components.CognitiveIntelligence.Interpolation
{
	public interface ISplineInterpolator
	{
		double Interpolate(double point);
	}
}
