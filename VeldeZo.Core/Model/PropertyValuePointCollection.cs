/*
 * Observable list of measure/value points with bulk helpers; each helper adds points one at a
 * time, so subscribers get one Add notification per point.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace VeldeZo.Core.Model {
    public class PropertyValuePointCollection : ObservableCollection<PropertyValuePoint> {
        public PropertyValuePointCollection() : base() {
        }

        public PropertyValuePointCollection(IEnumerable<PropertyValuePoint> points) {
            foreach (var point in points) {
                this.Add(point);
            }
        }

        public void AddRange(IEnumerable<PropertyValuePoint> points) {
            foreach (var point in points) {
                this.Add(point);
            }
        }

        /// <summary>
        /// Clear raises a reset notification before any adds; with empty input the collection
        /// simply ends empty.
        /// </summary>
        public void ReplaceWith(IEnumerable<PropertyValuePoint> points) {
            this.Clear();
            foreach (var point in points) {
                this.Add(point);
            }
        }
    }
}
