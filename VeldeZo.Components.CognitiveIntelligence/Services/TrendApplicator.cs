/*
 * Fits trends with a SplineFit built from 6 and the optional bounds, and removes them through the
 * injected linear detrender. The fit returned by Fit can be handed to DetrendData, which passes
 * data and fit to the detrender and returns only the Dataset part of its result.
 */
using System.Collections.Generic;
using VeldeZo.Components.CognitiveIntelligence.Detrending;
using VeldeZo.Components.CognitiveIntelligence.FunctionFit;
using VeldeZo.Core.Model;

namespace VeldeZo.Components.CognitiveIntelligence.Services
{
	public class TrendApplicator : ITrendApplicator
    {
        private readonly ILinearDetrender linearDetrender;

		public TrendApplicator(ILinearDetrender linearDetrender)
		{
			this.linearDetrender = linearDetrender;
		}

		public IModelFit Fit(IReadOnlyCollection<PropertyValuePoint> data, double? minimum = null, double? maximum = null)
		{
			var splineFit = new SplineFit(6, minimum, maximum);
			// The double that SplineFit.Fit returns is dropped; callers receive the fitted object
			// itself.
			splineFit.Fit(data);
			return splineFit;
		}

		public IReadOnlyCollection<PropertyValuePoint> DetrendData(IReadOnlyCollection<PropertyValuePoint> data, IModelFit fittedTrend)
		{
			var detrendedDataset = this.linearDetrender.Detrend(data, fittedTrend);
			return detrendedDataset.Dataset;
		}
	}
}
