/*
 * Fits the given model to the dataset, exports the fitted trend and returns it together with the
 * residuals. Each residual point keeps its measure value, and its property value becomes the
 * original value minus the trend at that measure.
 */
using System.Collections.Generic;
using System.Linq;
using VeldeZo.Components.CognitiveIntelligence.FunctionFit;
using VeldeZo.Components.CognitiveIntelligence.TrendModel;
using VeldeZo.Core.Model;

namespace VeldeZo.Components.CognitiveIntelligence.Detrending
{
    public class LinearDetrender : ILinearDetrender
    {
        public ParametricDetrendedDataset Detrend(IReadOnlyCollection<PropertyValuePoint> dataset, IModelFit modelFit)
        {
            modelFit.Fit(dataset);
            var model = modelFit.ExportToModel();
            // For example, a point (3, 10) where the trend gives 7 at 3 becomes (3, 3).
            var detrendedData = dataset.Select(datapoint => new PropertyValuePoint(datapoint.MeasureValue, datapoint.PropertyValue - model.Apply(datapoint.MeasureValue)))
                                       .ToList();
            return new ParametricDetrendedDataset(model, detrendedData);
        }
    }
}
