#region Using Directives

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

#endregion

namespace VeldeZo.Components.CognitiveControls.Model
{

    /// <summary>
    /// Provides feature extensions for the data points class.
    /// </summary>
    public class DataPointCollection : ObservableCollection<DataPoint>
    {

        #region Private fields ( BEGIN )

        /// <summary>
        /// A list of points that have been removed from the data set.
        /// </summary>
        private List<DataPoint> removedPoints;

        #endregion

        #region Constructors ( BEGIN )

        /// <summary>
        /// Construct a new instance.
        /// </summary>
        public DataPointCollection()
        {
        }

        /// <summary>
        /// Initialise a new instance of the DataPointCollection class from an enumerable source.
        /// </summary>
        /// <param name="collection"></param>
        public DataPointCollection(IEnumerable<DataPoint> collection)
        {
            foreach (var dataPoint in collection)
            {
                Add(dataPoint);
            }
        }

        /// <summary>
        /// Initialise a new instance of the DataPointCollection class from a source collection.
        /// </summary>
        /// <param name="collection"></param>
        public DataPointCollection(DataPointCollection collection)
        {
            foreach (var dataPoint in collection)
            {
                this.Add(dataPoint);
            }
        }

        #endregion

        #region Public methods ( BEGIN )

        /// <summary>
        /// Gets the collection of points that have been user defined.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<DataPoint> GetUserDefinedPoints()
        {
            // Lazily evaluated, so the result reflects the collection when enumerated, not when
            // called.
            return this.Where(dataPoint => dataPoint.UserDefined);
        }

        /// <summary>
        /// Removes user interpolated points from the data set.
        /// </summary>
        public void RemoveUserDefinedPoints()
        {
            // Remove any points previously added by this process.
            foreach (var dataPoint in this.Items.Where(dataPoint => dataPoint.UserDefined).ToArray())
            {
                // The matches were copied to an array first, since removing while enumerating
                // Items would throw.
                this.Remove(dataPoint);
            }

            // Nothing to restore until AddUserDefinedPoint has run at least once.
            if (removedPoints == null)
            {
                return;
            }

            // Restore points that had been previously removed from the data set.
            foreach (var removedPoint in removedPoints)
            {
                // Restored points are appended at the end, so their original positions are not
                // kept.
                this.Add(removedPoint);
            }

            // Cleared so a second call does not add the same points again.
            removedPoints.Clear();
        }

        /// <summary>
        /// Adds a user interpolated point to the series.
        /// </summary>
        /// <param name="dataPoint"></param>
        /// <param name="tolerance"></param>
        public void AddUserDefinedPoint(DataPoint dataPoint, double tolerance)
        {
            if (removedPoints == null)
            {
                removedPoints = new List<DataPoint>();
            }

            // Remove points from the data set within the specified tolerance.
            var supersededData = this
                .Where(item => item.MeasureValue > dataPoint.MeasureValue - tolerance &&
                               item.MeasureValue < dataPoint.MeasureValue + tolerance)
                .ToArray();

            // Bounds are exclusive: a point exactly tolerance away survives, and a tolerance of
            // zero or less removes nothing. Earlier user-defined points in range are dropped
            // without being saved for restoring.
            foreach (var item in supersededData)
            {
                this.Remove(item);
                if (!item.UserDefined)
                {
                    // Keep track of removed points so that they can be restored if the user-defined point is 
                    // removed at a later stage.
                    removedPoints.Add(item);
                }
            }

            // Mark this point as having been defined by the user, and add it to the series.
            dataPoint.UserDefined = true;
            // Added after the sweep so it never removes itself; the caller's object is flagged in
            // place.
            Add(dataPoint);
        }

        #endregion 

    }
}
