/*
 * Fits a smooth trend to measure/property points. Fit sets the measure range, builds a
 * NonLinearMovingAverageRegressionSpline from the data and assigns its centroids to FittingPoints.
 * The FittingPoints setter then resamples a cubic spline through those centroids at unit steps
 * across the range into lineCollection. Apply, ExportToModel and ExportToPoints all read that
 * resampled line, and Apply interpolates linearly between neighbouring samples. valuesCache holds
 * the samples plus every value Apply computes, and it is cleared whenever the trend is rebuilt.
 * Setting FittingPoints directly requires a minimum and maximum, either given to the constructor
 * or found by an earlier Fit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VeldeZo.Components.CognitiveIntelligence.Interpolation;
using VeldeZo.Components.CognitiveIntelligence.TrendModel;
using VeldeZo.Core.Model;

namespace VeldeZo.Components.CognitiveIntelligence.FunctionFit
{
    public class SplineFit : IModelFit
    {
        public PropertyValuePoint Datum { get; set; }

        private readonly LineInterpolator lineInterpolator;
        private NonLinearMovingAverageRegressionSpline trendEstimator;
        private readonly List<PropertyValuePoint> lineCollection = new List<PropertyValuePoint>();
        private readonly Dictionary<double, double> valuesCache = new Dictionary<double, double>();
        private readonly int numberOfIntervals;
        private double? minimum;
        private double? maximum;
        /// <summary>
        /// These keep the constructor bounds, so Fit only recomputes the bounds the caller left
        /// null and does not carry over a range from a previous dataset.
        /// </summary>
        private readonly double? givenMinimum;
        private readonly double? givenMaximum;
        private IReadOnlyCollection<PropertyValuePoint> fittingPoints;

        public SplineFit(int numberOfIntervals, double? minimum = null, double? maximum = null)
        {
            this.numberOfIntervals = numberOfIntervals;
            this.minimum = minimum;
            this.maximum = maximum;
            this.givenMinimum = minimum;
            this.givenMaximum = maximum;
            lineInterpolator = new LineInterpolator(new MathProviderFactory());
        }

        public IReadOnlyCollection<PropertyValuePoint> FittingPoints
        {
            get { return fittingPoints; }
            set
            {
                fittingPoints = value;
                CreateTrend();
            }
        }

        public double Fit(IReadOnlyCollection<PropertyValuePoint> dataset)
        {
            if (!givenMinimum.HasValue)
            {
                // Min and Max throw on an empty sequence, so Fit needs at least one point unless
                // both bounds were given.
                minimum = dataset.Select(val => val.MeasureValue).Min();
            }
            if (!givenMaximum.HasValue)
            {
                maximum = dataset.Select(val => val.MeasureValue).Max();
            }
            trendEstimator = new NonLinearMovingAverageRegressionSpline(numberOfIntervals, dataset);
            Datum = trendEstimator.GetDatum();
            // Assigning through the property rather than the field runs CreateTrend, which
            // rebuilds lineCollection and the cache.
            FittingPoints = trendEstimator.Centroids;
            return 1;
        }

        public double Apply(double x)
        {
            if (valuesCache.ContainsKey(x))
            {
                return valuesCache[x];
            }
            // Finds the nearest sample at or below x and the nearest at or above it. Outside the
            // sampled range, both fall back to the same endpoint, so the value is held flat rather
            // than extrapolated. For example, with samples (2, 5) and (3, 9), x = 2.25 gives
            // fraction 0.25 and y = 6. With no trend built, both lists are empty and First throws.
            var pointsBelow = lineCollection.Where(val => val.MeasureValue <= x).ToList();
            var pointsAbove = lineCollection.Where(val => val.MeasureValue >= x).ToList();
            PropertyValuePoint below; 
            if (pointsBelow.Count > 0) below = pointsBelow.OrderByDescending(val => val.MeasureValue).First();
            else below = pointsAbove.OrderBy(val => val.MeasureValue).First();
            PropertyValuePoint above; if (pointsAbove.Count > 0) above = pointsAbove.OrderBy(val => val.MeasureValue).First();
            else above = pointsBelow.OrderByDescending(val => val.MeasureValue).First();
            var fraction = above.MeasureValue == below.MeasureValue ? 0 : (x - below.MeasureValue)/(above.MeasureValue - below.MeasureValue);
            var y = below.PropertyValue + fraction * (above.PropertyValue - below.PropertyValue);
            // Each new x is stored, so repeated calls with the same x skip the search.
            valuesCache.Add(x,y);
            return y;
        }

        public IModel ExportToModel()
        {
            return new LinearInterpolatedModel(lineCollection);
        }

        public IReadOnlyCollection<PropertyValuePoint> ExportToPoints()
        {
            return lineCollection.ToList();
        }

        private void CreateTrend()
        {
            valuesCache.Clear();
            if (!minimum.HasValue || !maximum.HasValue)
            {
                throw new InvalidOperationException("Minimum and Maximum must be set");
            }
            // Samples at step 1 from minimum up to maximum inclusive, so a range of 0 to 10 yields
            // 11 points, and 0.5 to 3 yields 0.5, 1.5 and 2.5.
            var list = lineInterpolator.InterpolateCubic(fittingPoints, minimum.Value,maximum.Value, 1);
            lineCollection.Clear();
            lineCollection.AddRange(list);
            foreach (var point in lineCollection)
            {
                // Seeding the cache with the samples lets Apply return them directly without
                // interpolating.
                valuesCache.Add(point.MeasureValue,point.PropertyValue);
            }
        }
    }
}
