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
            var detrendedData = dataset.Select(datapoint => new {Point = datapoint, X = datapoint.MeasureValue})
                                       .Select(c => new {c,Y = c.Point.PropertyValue,})
                                       .Select(c => new {c, Yhat = model.Apply(c.c.X)}).Select(c => new{c,Delta = c.c.Y - c.Yhat})
                                       .Select(c => new PropertyValuePoint(c.c.c.c.X, c.Delta)).ToList();
            return new ParametricDetrendedDataset(model, detrendedData);
        }
    }
}
