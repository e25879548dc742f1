/*
 * Describes a fitted function that holds fitting points and a datum point, fits to a dataset
 * returning a double, evaluates at x, and exports as a model or as points.
 */
using System.Collections.Generic;
using VeldeZo.Components.CognitiveIntelligence.TrendModel;
using VeldeZo.Core.Model;

namespace VeldeZo.Components.CognitiveIntelligence.FunctionFit
{
	public interface IModelFit
    {
		IReadOnlyCollection<PropertyValuePoint> FittingPoints { get; set; }
		PropertyValuePoint Datum { get; set; }
		double Fit(IReadOnlyCollection<PropertyValuePoint> dataset);
		double Apply (double x);
		IModel ExportToModel();
		IReadOnlyCollection<PropertyValuePoint> ExportToPoints();
	}
}
