using System.Collections.Generic;
using System.Linq;
using VeldeZo.Core.Model;

namespace VeldeZo.Components.CognitiveIntelligence.TrendModel
{
	internal class LinearInterpolatedModel : IModel
	{
		readonly List<PropertyValuePoint> LineCollection;
		readonly Dictionary<double, double> ValueCache;

		public LinearInterpolatedModel(List<PropertyValuePoint> collection)
		{
			LineCollection = collection;
			ValueCache = new Dictionary<double, double>();
		}
		
		public double Apply(double x)
		{
			if (ValueCache.ContainsKey(x)) {
				return ValueCache[x];
			}

			var nextPoints = LineCollection.Where(val => val.MeasureValue <= x).ToList();
			var prevPoints = LineCollection.Where(val => val.MeasureValue >= x).ToList();

			PropertyValuePoint nextIndustrial;
			PropertyValuePoint prevIndustrial;
			
			if (nextPoints.Count > 0) nextIndustrial = nextPoints.OrderByDescending(val => val.MeasureValue).First();
			else nextIndustrial = prevPoints.OrderBy(val => val.MeasureValue).First();

			if (prevPoints.Count > 0) {
				prevIndustrial = prevPoints.OrderBy(val => val.MeasureValue).First();
			} else {
				prevIndustrial = nextPoints.OrderByDescending(val => val.MeasureValue).First();
			}

			var w = prevIndustrial.MeasureValue == nextIndustrial.MeasureValue ? 0 : (x - nextIndustrial.MeasureValue) / (prevIndustrial.MeasureValue - nextIndustrial.MeasureValue);
			var fittedValue = nextIndustrial.PropertyValue + w * (prevIndustrial.PropertyValue - nextIndustrial.PropertyValue);

			ValueCache[x] = fittedValue;

			return fittedValue;
		}
	}
}
