/*
 * Collapses raw points into one point per distinct measure value. Its property value is the
 * average over every source point whose measure lies less than 1 away.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VeldeZo.Core.Model;

namespace VeldeZo.Components.CognitiveIntelligence.Services
{
    public class PointExtractor : IPointExtractor
    {
        public PropertyValuePointCollection ExtractPoints(IReadOnlyCollection<PropertyValuePoint> sourceData)
        {
            var collection = new PropertyValuePointCollection();
            var measureArray =
                sourceData.Select(dataItem => dataItem.MeasureValue)
                          .Distinct()
                          .ToArray();
            foreach (var measureValue in measureArray)
            {
                // Windows overlap: for measures 1, 1.5 and 3, the values at 1 and at 1.5 both
                // average the first two points, and the point at 3 stands alone.
                var averagePropertyValue = sourceData.Where(dataItem => Math.Abs(dataItem.MeasureValue - measureValue) < 1).Average(dataItem => dataItem.PropertyValue);
                collection.Add(new PropertyValuePoint{MeasureValue = measureValue,PropertyValue = averagePropertyValue});
            }
            return collection;
        }
    }
}
