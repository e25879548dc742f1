/*
 * Turns a read-only collection of value points into a PropertyValuePointCollection.
 */
using System.Collections.Generic;
using VeldeZo.Core.Model;

namespace VeldeZo.Components.CognitiveIntelligence.Services
{
	public interface IPointExtractor
	{
		PropertyValuePointCollection ExtractPoints (IReadOnlyCollection<PropertyValuePoint> sourceData);
	}
}
