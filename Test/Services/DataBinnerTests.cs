/*
 * Checks that the binner moves each measure to the nearest of evenly spaced positions between the
 * limits while keeping values and order, and that it refuses bad bin counts or equal limits.
 */
namespace CognitiveIntelligence.Test.Services
{
    using System;
    using System.Linq;

    using VeldeZo.Components.CognitiveIntelligence.Services;
    using VeldeZo.Core.Model;

    using NUnit.Framework;

    [TestFixture]
    public class DataBinnerTests
    {
        /// <summary>
        /// Six bins over 0 to 10 give the positions 0, 2, 4, 6, 8 and 10, so 2.9 goes to 2 and 3.1
        /// goes to 4. Five bins over 0 to 1 step by 0.25, so 0.9 goes to 1.
        /// </summary>
        [TestCase(new[] { 0.4, 2.9, 3.1, 9.8 }, 6, 0, 10, new[] { 0.0, 2, 4, 10 }, TestName = "Whole-number bins")]
        [TestCase(new[] { 0.3, 0.9 }, 5, 0, 1, new[] { 0.25, 1.0 }, TestName = "Bins narrower than one")]
        public void Each_value_moves_to_its_nearest_bin(double[] measures, int numberOfBins, double min, double max, double[] expected)
        {
            var data = measures.Select((measure, i) => new PropertyValuePoint(measure, i)).ToArray();

            var binned = new DataBinner().GetBinnedData(data, numberOfBins, min, max).ToArray();

            Assert.That(binned.Select(point => point.MeasureValue), Is.EqualTo(expected));
            Assert.That(binned.Select(point => point.PropertyValue), Is.EqualTo(data.Select(point => point.PropertyValue)));
        }

        /// <summary>
        /// Counts of 0, 1 and -2, and a max equal to the min, must throw even for empty data.
        /// </summary>
        [TestCase(0, 0, 10)]
        [TestCase(1, 0, 10)]
        [TestCase(-2, 0, 10)]
        [TestCase(5, 3, 3)]
        public void A_bin_count_below_two_or_equal_limits_are_refused(int numberOfBins, double min, double max)
        {
            Assert.Throws<ArgumentException>(() => new DataBinner().GetBinnedData(new PropertyValuePoint[0], numberOfBins, min, max));
        }
    }
}
