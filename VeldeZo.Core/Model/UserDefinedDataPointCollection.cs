/*
 * Keeps a point list where hand-added points replace existing points near the same measure value,
 * and can undo all such edits. AddPoint removes points inside the tolerance and stashes the
 * non-user ones; RemoveUserDefinedPoints drops added points and restores that stash.
 */
using System.Collections.Generic;
using System.Linq;

namespace VeldeZo.Core.Model
{
    public class UserDefinedDataPointCollection : DataPointCollection
    {
        /// <summary>
        /// Original points displaced by AddPoint; null until the first AddPoint call.
        /// </summary>
        List<DataPoint> removedPoints;

        public UserDefinedDataPointCollection()
            : base()
        {
        }

        public UserDefinedDataPointCollection(IEnumerable<DataPoint> points)
            : base(points)
        {
        }

        public IEnumerable<DataPoint> GetUserDefinedPoints()
        {
            return this.Where(dataPoint => dataPoint.UserDefined == true);
        }

        public void RemoveUserDefinedPoints()
        {
            foreach (var dataPoint in Items.Where(dataPoint => dataPoint.UserDefined == true).ToArray())
            {
                this.Remove(dataPoint);
            }

            // Restored points are appended at the end, not put back at their old positions.
            if (removedPoints != null)
            {
                foreach (var removedPoint in removedPoints)
                {
                    this.Add(removedPoint);
                }
                removedPoints.Clear();
            }
        }

        public void AddPoint(DataPoint dataPoint, double tolerance)
        {
            if (removedPoints == null)
            {
                removedPoints = new List<DataPoint>();
            }

            // Open interval: with measure 10 and tolerance 0.5, points at 9.6 and 10.4 are removed
            // while 9.5 and 10.5 stay; a zero tolerance removes nothing.
            var filteredPoints = this.Where(item => item.MeasureValue > dataPoint.MeasureValue - tolerance && item.MeasureValue < dataPoint.MeasureValue + tolerance).ToArray();
            foreach (var point in filteredPoints)
            {
                this.Remove(point);
                if (point.UserDefined == false)
                {
                    removedPoints.Add(point);
                }
            }

            dataPoint.UserDefined = true;
            this.Add(dataPoint);
        }
    }
}
