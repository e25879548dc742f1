/*
 * Declares a detrending step that takes value points plus a fitted model and returns a parametric
 * detrended dataset.
 */
using System.Collections.Generic;
using VeldeZo.Components.CognitiveIntelligence.FunctionFit;
using VeldeZo.Core.Model;

namespace VeldeZo.Components.CognitiveIntelligence.Detrending
{
	public interface ILinearDetrender
    {
		ParametricDetrendedDataset Detrend (IReadOnlyCollection<PropertyValuePoint> dataset, IModelFit modelFit);
    }
}
