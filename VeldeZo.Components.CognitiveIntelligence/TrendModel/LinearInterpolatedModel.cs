/*
 * Evaluates a piecewise-linear curve through the given points, with MeasureValue as x and
 * PropertyValue as y, and memoizes each result under its exact x.
 */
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

			var pointsBelow = LineCollection.Where(val => val.MeasureValue <= x).ToList();
			var pointsAbove = LineCollection.Where(val => val.MeasureValue >= x).ToList();

			PropertyValuePoint below;
			PropertyValuePoint above;
			
			// Outside the data range one side is empty, so both ends take the nearest point and
			// the value stays flat there.
			if (pointsBelow.Count > 0) below = pointsBelow.OrderByDescending(val => val.MeasureValue).First();
			else below = pointsAbove.OrderBy(val => val.MeasureValue).First();

			if (pointsAbove.Count > 0) {
				above = pointsAbove.OrderBy(val => val.MeasureValue).First();
			} else {
				above = pointsBelow.OrderByDescending(val => val.MeasureValue).First();
			}

			// Example: below (1, 10), above (3, 20), x = 2 gives fraction 0.5 and value 15; an
			// exact hit has equal ends, so fraction 0.
			var fraction = above.MeasureValue == below.MeasureValue ? 0 : (x - below.MeasureValue) / (above.MeasureValue - below.MeasureValue);
			var fittedValue = below.PropertyValue + fraction * (above.PropertyValue - below.PropertyValue);

			ValueCache[x] = fittedValue;

			return fittedValue;
		}
	}
}
