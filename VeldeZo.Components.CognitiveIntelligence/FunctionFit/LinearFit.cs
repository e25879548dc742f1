/*
 * Fits a least-squares straight line to property-versus-measure points and keeps its slope and
 * intercept for Apply and ExportToModel. Fit also samples the fitted line and runs the
 * interpolator straight away, so ExportToPoints is filled as soon as Fit returns. The returned
 * residual is the sum of squared vertical errors over the input points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Accord.Statistics.Models.Regression.Linear;
using VeldeZo.Components.CognitiveIntelligence.Interpolation;
using VeldeZo.Components.CognitiveIntelligence.TrendModel;
using VeldeZo.Core.Model;

namespace VeldeZo.Components.CognitiveIntelligence.FunctionFit
{
    public class LinearFit : IModelFit
    {
        /// <summary>
        /// Sparse samples of the line from the last Fit, replaced as a whole each time.
        /// </summary>
        private List<PropertyValuePoint> splinePoints;
        private readonly List<PropertyValuePoint> lineCollection;
        private readonly LineInterpolator lineInterpolator;

        /// <summary>
        /// Slope and intercept from the last Fit; both are zero before it, so Apply then returns 0
        /// for any x.
        /// </summary>
        private double multiplier;
        private double constant;

        public LinearFit()
        {
            lineInterpolator = new LineInterpolator(new MathProviderFactory());
            lineCollection = new List<PropertyValuePoint>();
            splinePoints = new List<PropertyValuePoint>();
        }

        public IReadOnlyCollection<PropertyValuePoint> FittingPoints { get; set; }

        public PropertyValuePoint Datum { get; set; }

        public IModel ExportToModel()
        {
            // The model receives the coefficient values as they are now, so a later Fit does not
            // change a model already exported.
            return new LinearModel(multiplier, constant);
        }

        public IReadOnlyCollection<PropertyValuePoint> ExportToPoints()
        {
            // Returns a copy, so a later Fit does not change a list already handed out.
            return lineCollection.ToList();
        }

        public double Fit(IReadOnlyCollection<PropertyValuePoint> dataset)
        {
            var xValues = dataset.Select(value => value.MeasureValue).ToArray();
            var yValues = dataset.Select(value => value.PropertyValue).ToArray();

            // Computes the ordinary least-squares slope and intercept: for example, points (0,1),
            // (1,3) and (2,5) give slope 2 and intercept 1.
            var regression = new SimpleLinearRegression();
            regression.Regress(xValues, yValues);

            multiplier = regression.Slope;
            constant = regression.Intercept;

            // Splinify reads multiplier and constant, so it must come after the two assignments
            // above.
            Splinify(dataset);

            // The regression object holds the same coefficients as the fields, so this matches
            // Apply; for the three-point example above the residual is 0.
            var residual = dataset.Sum(point => Math.Pow(point.PropertyValue - regression.Compute(point.MeasureValue), 2));

            return residual;
        }

        /// <summary>
        /// Samples every 0.1 along x, keeping points at least 0.5 apart, then interpolates between
        /// xMin and xMax.
        /// </summary>
        private void Splinify(IReadOnlyCollection<PropertyValuePoint> dataset)
        {
            const double step = 0.1;
            const double distance = 0.5;
            var xMin = dataset.Min(val => val.MeasureValue);
            var xMax = dataset.Max(val => val.MeasureValue);

            splinePoints = GenerateLinearPoints(dataset, distance, step);

            lineCollection.Clear();
            lineInterpolator.InterpolateCubic(splinePoints, xMin, xMax, distance).ToList().ForEach(val => lineCollection.Add(val));
        }

        public double Apply(double x)
        {
            return Apply(multiplier, constant, x);
        }

        private double Apply(double m, double c, double x)
        {
            return (m * x) + c;
        }

        private List<PropertyValuePoint> GenerateLinearPoints(IReadOnlyCollection<PropertyValuePoint> dataset,
            double distance, double stepSize)
        {
            var points = new List<PropertyValuePoint>();
            var xMin = dataset.Min(val => val.MeasureValue);
            var xMax = dataset.Max(val => val.MeasureValue);

            // The start point at xMin is always kept and anchors the first distance check.
            var yMin = Apply(multiplier, constant, xMin);

            points.Add(new PropertyValuePoint {MeasureValue = xMin, PropertyValue = yMin});

            for (var x = xMin; x <= xMax; x += stepSize)
            {
                var value = Apply(multiplier, constant, x);

                var point = new PropertyValuePoint()
                {
                    MeasureValue = x,
                    PropertyValue = value
                };

                // For slope m each 0.1 step moves 0.1·√(1+m²). With m = 0 about every fifth step
                // is kept, and with m = 10 every step is kept.
                var absDistance = Math.Sqrt(Math.Pow(point.MeasureValue - points[points.Count - 1].MeasureValue, 2) +
                                            Math.Pow(point.PropertyValue - points[points.Count - 1].PropertyValue, 2));

                if (absDistance >= distance)
                {
                    points.Add(point);
                }
            }

            return points;
        }
    }
}
