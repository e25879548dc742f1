/*
 * Builds a spline interpolator from a sequence of points and their matching values.
 */
using System.Collections.Generic;
using Accord.Math;

namespace VeldeZo.Components.CognitiveIntelligence.Interpolation
{
	public interface IMathProviderFactory
	{
		ISplineInterpolator GetCubicSpline(IEnumerable<double> points, IEnumerable<double> values);
	}
}
