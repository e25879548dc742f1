using System.Collections.Generic;
using System.Linq;
using VeldeZo.Core;
using VeldeZo.Core.Model;

namespace VeldeZo.Components.CognitiveIntelligence.Services
{
    /// <summary>
    /// Data Binning, as described at https://en.wikipedia.org/wiki/Data_binning
    /// 
    /// The purpose of this class is to bin data to a common measure relative to the original dataset
    /// It does this by performing nearest neighbor interpolation to discretisize the datasets domain.
    /// </summary>
    public class DataBinner : IDataBinner
    {
        /// <summary>
        /// Bins the data into a discretised domain.
        /// </summary>
        public IEnumerable<PropertyValuePoint> GetBinnedData(IEnumerable<PropertyValuePoint> data, int numberOfBins, double min, double max)
        {
            // Arg checks
            if (numberOfBins <= 1)
            {
                throw new System.ArgumentException("Number of bins must be greater than one", nameof(numberOfBins));
            }
            if (min == max)
            {
                throw new System.ArgumentException("Min and Max cannot be equal");
            }

            var values = new List<double>();
            // The width is rounded to a whole number. For example, min 0, max 100 and 14 bins give
            // 100 / 13 ≈ 7.69, so the width is 8.
            double intervalWidth = System.Math.Abs(System.Convert.ToInt32((max - min) / (numberOfBins - 1)));
            if (intervalWidth == 0)
            {
                // A range too narrow to round to a width above zero falls back to the exact
                // fraction, so the loop below always advances.
                intervalWidth = System.Math.Abs((max - min) / (numberOfBins - 1));
            }
            // Centres run from min to at least max. With width 8 over 0 to 100 they are 0, 8, ...,
            // 104.
            for (var i = min; i < max + intervalWidth; i += intervalWidth)
            {
                values.Add(i);
            }
            var tolerance = intervalWidth / 2.0;

            // Each value goes to the first centre above value minus half a width, which is its
            // nearest centre: 13 goes to 16. A value more than half a width past the last centre
            // matches none, and First throws.
            return data.Select(item => new PropertyValuePoint(values.First(x => (item.MeasureValue - x) < tolerance), item.PropertyValue)).ToList();
        }
    }
}
