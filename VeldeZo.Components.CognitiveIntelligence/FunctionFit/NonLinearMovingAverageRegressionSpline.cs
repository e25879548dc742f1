using System;
using System.Collections.Generic;
using System.Linq;
using VeldeZo.Core;
using VeldeZo.Core.Model;
using VeldeZo.Components.CognitiveIntelligence.Services;


namespace VeldeZo.Components.CognitiveIntelligence.FunctionFit
{
    /// <summary>
    /// Splits the dataset into intervals along the measure axis whose widths are scaled by a kernel,
    /// clusters the points of each interval and picks the datum from the most heavily weighted cluster.
    /// </summary>
    public class NonLinearMovingAverageRegressionSpline
    {
        /// <summary>
        /// Centroids of the non-empty clusters
        /// </summary>
        public List<PropertyValuePoint> Centroids { get; set; }

        private IReadOnlyCollection<PropertyValuePoint> Dataset { get; set; }

        public List<Cluster> Clusters { get; private set; }

        /// <summary>
        /// The dataset must be non-empty for First and Last. With zero intervals no clusters are
        /// built, and GetDatum then fails.
        /// </summary>
        public NonLinearMovingAverageRegressionSpline(int numberOfIntervals, IReadOnlyCollection<PropertyValuePoint> dataset)
        {
            Dataset = dataset;
            var orderedDimensionX = dataset.OrderBy(val => val.MeasureValue).ToList();
            var orderedDimensionY = dataset.OrderBy(val => val.PropertyValue).ToList();

            Centroids = new List<PropertyValuePoint>();

            var minX = orderedDimensionX.First().MeasureValue;
            var maxX = orderedDimensionX.Last().MeasureValue;

            var minY = orderedDimensionY.First().PropertyValue;
            var maxY = orderedDimensionY.Last().PropertyValue;

            var rangeX = maxX - minX;
            var intervalWidthX = rangeX / numberOfIntervals;

            var rangeY = maxY - minY;
            var intervalWidthY = rangeY / numberOfIntervals;

            // Just uses half the number of intervals as its mean for now
            var mean = numberOfIntervals / 2;
            
            var kernel = new LinearKernel(mean);
            
            var kernelSum = 0.0;
            // The sum normalises the kernel so the interval widths add up to rangeX. For 5
            // intervals the values 1/3, 1/2, 1, 1/2, 1/3 sum to 8/3, giving widths of 12.5%,
            // 18.75%, 37.5%, 18.75% and 12.5%.
            for (int i = 0; i < numberOfIntervals; i++)
            {
                kernelSum += kernel.Value(i);
            }
            
            // the width of each interval is the range scaled by the normalised kernel value of that interval.
            // step through the data using the custom interval widths for clustering.

            var lower = minX;
            
            Clusters = new List<Cluster>();

            for (int i = 0; i < numberOfIntervals; i++)
            {
                intervalWidthX = kernel.Value(i)/kernelSum*rangeX;
                var isLast = i == numberOfIntervals - 1;
                // The last upper bound is pinned to maxX so rounding in the summed widths can't
                // drop the largest measure.
                var upper = isLast ? maxX : lower + intervalWidthX;
                // A measure on the boundary belongs to the interval above it; the last interval keeps its upper end.
                var dataInInterval = dataset.Where(val => val.MeasureValue >= lower && (val.MeasureValue < upper || isLast)).ToList();
                // Empty intervals get no cluster, so cluster positions skip them while Clusters
                // and Centroids stay aligned.
                if (dataInInterval.Count > 0)
                {
                    var cluster = new Cluster(dataInInterval);
                    Clusters.Add(cluster);
                    Centroids.Add(cluster.Centroid);
                }
                lower = upper;
            }
        }
        
        /// <summary>
        /// Weight is a cluster's own count plus half of each neighbour's count in list order:
        /// counts 4, 10, 6 give the middle 2 + 10 + 3 = 15. On a tie the first cluster wins, and an
        /// empty list throws.
        /// </summary>
        public PropertyValuePoint GetDatum()
        {
            var numGroupsOverlap = 2.0;

            for (var i = 0; i < Clusters.Count; i++)
            {
                if (i >= 1 && i < Clusters.Count - 1)
                    Clusters[i].Weight = Clusters[i - 1].Points.Count/numGroupsOverlap + Clusters[i].Points.Count +
                                         Clusters[i + 1].Points.Count/numGroupsOverlap;
                else if (i == 0)
                    Clusters[i].Weight = Clusters[i].Points.Count +
                                         (Clusters.Count > 1 ? Clusters[i + 1].Points.Count/numGroupsOverlap : 0);
                else
                    Clusters[i].Weight = Clusters[i - 1].Points.Count/numGroupsOverlap + Clusters[i].Points.Count;
            }
            var datumCluster = Clusters.OrderByDescending(c => c.Weight).First();
            return datumCluster.Centroid;
        }

        protected class LinearKernel
        {
            private double Mean { get; set; }

            public LinearKernel(double mean)
            {
                this.Mean = mean;
            }

            public double Value(double x)
            {
                // 1 at the mean, 1/2 one step away, 1/3 two steps away.
                return 1 / (1 + Math.Abs(Mean - x));
            }
        }

        /// <summary>
        /// Represents a cluster as an array of <see cref="PropertyValuePoint"/>
        /// </summary>
        public class Cluster
        {
            public List<PropertyValuePoint> Points { get; set; }
            public PropertyValuePoint Centroid { get; private set; }
            public double IntraClusterVariance { get; private set; }

            public double Weight { get; set; }

            public Cluster(List<PropertyValuePoint> datapoints)
            {
                this.Weight = 0;
                this.Points = datapoints;

                Centroid = ComputeCentroid(this.Points);
                IntraClusterVariance = ComputeIntraClusterVariance(Points);
            }

            /// <summary>
            /// Must be called after Points changes. Weight is left as it is.
            /// </summary>
            public void Recompute()
            {
                Centroid = ComputeCentroid(Points);
                IntraClusterVariance = ComputeIntraClusterVariance(Points);
            }

            private PropertyValuePoint ComputeCentroid(List<PropertyValuePoint> cluster)
            {
                return new PropertyValuePoint(cluster.Average(val => val.MeasureValue),
                                              cluster.Average(val => val.PropertyValue));
            }

            /// <summary>
            /// Root of the summed squared distances, not divided by the count: (0,0) and (2,0)
            /// about (1,0) give √2 ≈ 1.41.
            /// </summary>
            private double ComputeIntraClusterVariance(List<PropertyValuePoint> cluster)
            {
                // Calculate the variance for the data contained in the cluster
                var centroid = new PropertyValuePoint(cluster.Average(val => val.MeasureValue),
                    cluster.Average(val => val.PropertyValue));
                var varX = 0.0;
                var varY = 0.0;
                cluster.ForEach(point =>
                {
                    varX += Math.Pow(centroid.MeasureValue - point.MeasureValue, 2);
                    varY += Math.Pow(centroid.PropertyValue - point.PropertyValue, 2);
                });
                return Math.Sqrt(varX + varY);
            }
        }
    }
}
