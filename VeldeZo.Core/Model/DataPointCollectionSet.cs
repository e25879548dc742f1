/*
 * Bundles five point collections passed in at construction. The properties can't be reassigned
 * from outside, so the set keeps the instances it was given, but each collection is observable and
 * its contents can still change.
 */
namespace VeldeZo.Core.Model {
    public class DataPointCollectionSet {
        public DataPointCollectionSet(PropertyValuePointCollection dataPoints, PropertyValuePointCollection binnedPoints, PropertyValuePointCollection midPoints, PropertyValuePointCollection lineDataPoints, UserDefinedPointCollection trendDataPoints) {
            DataPoints = dataPoints;
            BinnedPoints = binnedPoints;
            MidPoints = midPoints;
            LineDataPoints = lineDataPoints;
            TrendDataPoints = trendDataPoints;
        }

        public PropertyValuePointCollection DataPoints {
            get;
            private set;
        }

        public PropertyValuePointCollection BinnedPoints {
            get;
            private set;
        }

        public PropertyValuePointCollection MidPoints {
            get;
            private set;
        }

        public PropertyValuePointCollection LineDataPoints {
            get;
            private set;
        }

        /// <summary>
        /// Only the trend points use the subclass that tracks user-placed points and restores the
        /// points they displaced.
        /// </summary>
        public UserDefinedPointCollection TrendDataPoints {
            get;
            private set;
        }
    }
}
