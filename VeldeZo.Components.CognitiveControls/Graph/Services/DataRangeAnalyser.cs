/*
 * Computes padded integer axis bounds and a tick step from the values on one axis of a point
 * collection. The step is about a twentieth of the data span, and both bounds are pushed outward
 * by one or two steps.
 */
using VeldeZo.Components.CognitiveControls.Model;
using System;
using System.Linq;

namespace VeldeZo.Components.CognitiveControls.Graph.Services
{
    internal class DataRangeAnalyser : IDataRangeAnalyser
    {
        public RangeAnalysisResult Analyse(DataPointCollection data, Axis axis)
        {
            var doubles = axis == Axis.MeasureAxis ?
                data.Select(x => x.MeasureValue).ToArray() :
                data.Select(x => x.PropertyValue).ToArray();

            // Max and Min throw on an empty array, so data must hold at least one point.
            var max = doubles.Max();
            var min = doubles.Min();

            // Example: min 3.2 and max 87.6 give dy 4.22, step 4 and div 2, so the bounds are
            // 88+8=96 and 3-8=-5.
            var dy = (max - min) / 20;
            var step = dy < 1 ? 1 : (int)Math.Round(dy);
            var div = dy < 1 ? 1 : 2;

            var uBound = (int)Math.Ceiling(max) + (step * div);
            var lBound = (int)Math.Floor(min) - (step * div);

            return new RangeAnalysisResult
            {
                Maximum = uBound,
                Minimum = lBound,
                StepSize = step
            };
        }
    }

    internal interface IDataRangeAnalyser
    {
        RangeAnalysisResult Analyse(DataPointCollection data, Axis axis);
    }
}
