/*
 * Observable list of data points with bulk loading. Each point goes through Add one at a time, so
 * observers get one change notification per point.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace VeldeZo.Core.Model
{
    public class DataPointCollection : ObservableCollection<DataPoint>
    {
        public DataPointCollection()
            : base()
        {
        }

        public DataPointCollection(IEnumerable<DataPoint> points)
        {
            foreach (DataPoint point in points)
            {
                this.Add(point);
            }
        }

        /// <summary>
        /// A null sequence throws, and an empty one changes nothing.
        /// </summary>
        public void AddRange(IEnumerable<DataPoint> points)
        {
            foreach (DataPoint point in points)
            {
                this.Add(point);
            }
        }
    }
}
