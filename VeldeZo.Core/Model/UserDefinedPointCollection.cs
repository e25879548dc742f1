/*
 * Lets user-placed points displace nearby points and later undoes that. AddPoint removes points
 * within the tolerance, remembers the displaced non-user ones and adds the new point flagged
 * UserDefined; RemoveUserDefinedPoints drops all flagged points and re-adds the remembered ones.
 */
using System.Collections.Generic;
using System.Linq;

namespace VeldeZo.Core.Model {
    public class UserDefinedPointCollection : PropertyValuePointCollection {
        /// <summary>
        /// Null until the first AddPoint creates it; RemoveUserDefinedPoints treats null as nothing
        /// to restore.
        /// </summary>
        private List<PropertyValuePoint> removedPoints;

        public UserDefinedPointCollection() : base() {
        }

        public UserDefinedPointCollection(IEnumerable<PropertyValuePoint> points) : base(points) {
        }

        public IEnumerable<PropertyValuePoint> GetUserDefinedPoints() {
            return this.Where(dataPoint => dataPoint.UserDefined);
        }

        public void RemoveUserDefinedPoints() {
            // ToArray snapshots the matches so removing doesn't change the sequence being
            // enumerated.
            foreach (var itemToRemove in this.Items.Where(dataPoint => dataPoint.UserDefined).ToArray()) {
                this.Remove(itemToRemove);
            }

            if (removedPoints != null) {
                foreach (var item in removedPoints) {
                    // Restored points are appended at the end, not put back at their former
                    // positions.
                    this.Add(item);
                }

                removedPoints.Clear();
            }
        }

        public void AddPoint(PropertyValuePoint dataPoint, double tolerance) {
            if (removedPoints == null) {
                removedPoints = new List<PropertyValuePoint>();
            }
            // Both bounds are strict: a point at 5 with tolerance 0.5 removes 4.6 and 5.4 but
            // keeps 4.5 and 5.5.
            foreach (var itemToRemove in this.Where(item => item.MeasureValue > dataPoint.MeasureValue - tolerance && item.MeasureValue < dataPoint.MeasureValue + tolerance).ToArray()) {
                this.Remove(itemToRemove);
                // A displaced user point is dropped for good rather than remembered.
                if (itemToRemove.UserDefined == false) {
                    removedPoints.Add(itemToRemove);
                }
            }
            dataPoint.UserDefined = true;
            this.Add(dataPoint);
        }
    }
}
