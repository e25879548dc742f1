/*
 * Maps an input value x to a single model output value.
 */
namespace VeldeZo.Components.CognitiveIntelligence.TrendModel
{
	public interface IModel
	{
		double Apply(double x);
	}
}
