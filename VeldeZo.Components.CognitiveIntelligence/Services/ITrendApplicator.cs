/*
 * Fits a trend to value points, optionally bounded by a minimum and maximum, and then detrends
 * data against a fitted trend passed back in.
 */
using System.Collections.Generic;
using VeldeZo.Components.CognitiveIntelligence.FunctionFit;
using VeldeZo.Core.Model;

namespace VeldeZo.Components.CognitiveIntelligence.Services
{
	public interface ITrendApplicator
    {
        IModelFit Fit(IReadOnlyCollection<PropertyValuePoint> data, double? minimum = null, double? maximum = null);
        IReadOnlyCollection<PropertyValuePoint> DetrendData(IReadOnlyCollection<PropertyValuePoint> data, IModelFit fittedTrend);
    }
}
