/*
 * Fits a four-parameter sigmoid to property-versus-measure points, estimating the lower level,
 * upper level and midpoint directly from the data and searching numerically only for the steepness
 * (hill). Fit stores the four parameters in fields, which Apply, ExportToModel and Splinify then
 * read, so Fit must run first. Splinify samples the fitted curve into a sparse point list and
 * hands it to the line interpolator, whose output is what ExportToPoints returns. Fit does not
 * call Splinify, so that list stays empty until Splinify is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Accord.Math.Optimization;
using VeldeZo.Components.CognitiveIntelligence.Interpolation;
using VeldeZo.Components.CognitiveIntelligence.TrendModel;
using VeldeZo.Core.Model;

namespace VeldeZo.Components.CognitiveIntelligence.FunctionFit
{
    public class ApproximateLogisticFit : IModelFit
    {
        /// <summary>
        /// Receives the sampled curve points in Splinify; its cubic interpolation result refills
        /// lineCollection.
        /// </summary>
        private readonly LineInterpolator lineInterpolator;
        private readonly List<PropertyValuePoint> lineCollection;
        /// <summary>
        /// Fitted parameters, all zero until Fit assigns them.
        /// </summary>
        private double min;
        private double max;
        private double hill;
        private double x50;

        /// <summary>
        /// Fixed in the constructor; chooses the formula Sigmoid uses for fitting, Apply and
        /// sampling alike.
        /// </summary>
        private readonly SigmoidFunction logisticFunction;

        public enum SigmoidFunction
        {
            Sigmoid1,
            Sigmoid2
        }

        private List<PropertyValuePoint> splinePoints;

        public ApproximateLogisticFit(SigmoidFunction logisticFunction)
        {
            lineInterpolator = new LineInterpolator(new MathProviderFactory());
            lineCollection = new List<PropertyValuePoint>();
            splinePoints = new List<PropertyValuePoint>();

            this.logisticFunction = logisticFunction;
        }

        public IReadOnlyCollection<PropertyValuePoint> FittingPoints { get; set; }

        public PropertyValuePoint Datum { get; set; }

        public double Fit(IReadOnlyCollection<PropertyValuePoint> dataset)
        {
            var measureOrderedDataset = dataset.OrderBy(val => val.MeasureValue).ToList();
            var valueOrderedDataset = dataset.OrderBy(val => val.PropertyValue).ToList();
            var datasetLength = dataset.Count;

            // The lower level is the 5th-percentile PropertyValue rather than the minimum, so a
            // few low outliers do not set it: with 100 points this is index 5, the sixth smallest.
            // An empty dataset fails here with an out-of-range index.
            var minIndex = (int)Math.Floor(datasetLength * 0.05);
            var estimateYMin = valueOrderedDataset[minIndex].PropertyValue;

            // The upper level is the 95th percentile: with 100 points index 95, the fifth largest.
            // With 20 or fewer points floor(0.95·n) is n − 1, so it becomes the plain maximum.
            var maxIndex = (int)Math.Floor(datasetLength * 0.95);
            var estimateYMax = valueOrderedDataset[maxIndex].PropertyValue;

            // The midpoint is the mean MeasureValue, not the x where values cross halfway.
            var estimateX50 = measureOrderedDataset.Average(val => val.MeasureValue);

            // Sum of squared errors as a function of hill alone, with the other three estimates
            // held fixed; this one-dimensional cost is what the Brent search minimises.
            Func<double, double> evaluator = (hillValue) =>
            {
                return dataset.Select(datum => Math.Pow(Sigmoid(
                        estimateYMin,
                        estimateYMax,
                        estimateX50,
                        hillValue,
                        datum.MeasureValue) - datum.PropertyValue, 2)).Sum();
            };

            // The search only looks inside [-10, 10]. A negative hill flips the curve's direction,
            // so falling data can be fitted as well as rising data.
            var optValueSearch = new BrentSearch(evaluator, -10, 10);
            optValueSearch.Minimize();

            var optValue = optValueSearch.Solution;

            this.min = estimateYMin;
            this.max = estimateYMax;
            this.x50 = estimateX50;
            this.hill = optValue;

            // The same cost the search minimised, evaluated at the chosen hill.
            var residual = dataset.Sum(point => Math.Pow(point.PropertyValue - Sigmoid(min, max, x50, hill, point.MeasureValue),
                2));

            return residual;
        }

        public double Apply(double x)
        {
            return Sigmoid(this.min, this.max, this.x50, this.hill, x);

        }

        public IModel ExportToModel()
        {
            // Apply is passed as a delegate bound to this instance, so the model evaluates with
            // whatever parameters this fit holds at call time, including after a later Fit.
            return new LogisticModel(this.min, this.max, hill, this.x50, Apply);
        }

        public IReadOnlyCollection<PropertyValuePoint> ExportToPoints()
        {
            // Returns a copy, so a later Splinify does not change a list already handed out.
            return lineCollection.ToList();
        }

        /// <summary>
        /// Both are in data units: samples every 0.1 along x, and 0.5 as the minimum spacing
        /// between kept samples, which is also passed to the interpolator.
        /// </summary>
        public void Splinify(IReadOnlyCollection<PropertyValuePoint> dataset)
        {
            const double step = 0.1;
            const double distance = 0.5;

            var xMin = dataset.Min(val => val.MeasureValue);
            var xMax = dataset.Max(val => val.MeasureValue);

            splinePoints = GenerateLogisticPoints(dataset, distance, step);

            lineCollection.Clear();
            lineInterpolator.InterpolateCubic(splinePoints, xMin, xMax, distance).ToList().ForEach(val => lineCollection.Add(val));
        }

        private List<PropertyValuePoint> GenerateLogisticPoints(IReadOnlyCollection<PropertyValuePoint> dataset,
            double distance, double stepSize)
        {
            var points = new List<PropertyValuePoint>();
            var xMin = dataset.Min(val => val.MeasureValue);
            var xMax = dataset.Max(val => val.MeasureValue);

            // The point at xMin is always kept and anchors the first distance check; the loop's
            // own first sample at xMin is then at distance zero and is dropped.
            points.Add(new PropertyValuePoint(xMin, Sigmoid(min, max, x50, hill, xMin)));

            for (var x = xMin; x <= xMax; x += stepSize)
            {
                var point = new PropertyValuePoint(x, Sigmoid(min, max, x50, hill, x));

                // Straight-line distance in the x–y plane from the last kept point, so steep
                // stretches keep samples closer in x than flat ones. On a flat stretch about every
                // fifth 0.1 step reaches 0.5.
                var absDistance = Math.Sqrt(Math.Pow(point.MeasureValue - points[points.Count - 1].MeasureValue, 2) +
                                            Math.Pow(point.PropertyValue - points[points.Count - 1].PropertyValue, 2));

                if (absDistance >= distance)
                {
                    points.Add(point);
                }
            }

            return points;
        }

        private double Sigmoid(double min, double max, double x50, double hill, double x)
        {
            // Any value other than Sigmoid1 uses the base-10 form.
            return logisticFunction == SigmoidFunction.Sigmoid1 ? Sigmoid1(min, max, x50, hill, x) : Sigmoid2(min, max, x50, hill, x);
        }

        private static double Sigmoid1(double min, double max, double x50, double hill, double x)
        {
            // Power form in x50/x: at x = x50 the power is 1, so the result is the midpoint (min +
            // max) / 2.
            return min + (max - min) / (1 + Math.Pow(x50 / x, hill));
        }

        private static double Sigmoid2(double min, double max, double x50, double hill, double x)
        {
            // Exponential form: at x = x50 it gives (min + max) / 2. With a positive hill, each
            // unit of x beyond x50 divides the power term by 10^hill, pushing the value toward
            // max.
            return min + (max - min) / (1 + Math.Pow(10, (x50 - x) * hill));
        }
    }
}
