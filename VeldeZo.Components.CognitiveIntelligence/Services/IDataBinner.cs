/*
 * Maps value points to binned points, given a bin count and a range from min to max.
 */
using System.Collections.Generic;
using VeldeZo.Components.CognitiveIntelligence;
using VeldeZo.Core.Model;

namespace VeldeZo.Components.CognitiveIntelligence.Services
{
	public interface IDataBinner
	{
        IEnumerable<PropertyValuePoint> GetBinnedData(IEnumerable<PropertyValuePoint> data, int numberOfBins, double min, double max);
    }
}
