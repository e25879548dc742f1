/*
 * Straight-line trend model where Apply returns m·x + c, so m = 2 and c = 1 map x = 3 to 7.
 */
namespace VeldeZo.Components.CognitiveIntelligence.TrendModel
{
    public class LinearModel : IModel
    {
        private readonly double _multiplier;
        private readonly double _constant;

        public LinearModel(double m, double c)
        {
            _multiplier = m;
            _constant = c;
        }

        public double Apply(double x)
        {
            return _multiplier * x + _constant;
        }
    }
}
