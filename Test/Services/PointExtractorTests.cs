/*
 * Checks that point extraction gives one point per distinct measure, with the mean of the values
 * whose measures lie within one unit of it.
 */
namespace CognitiveIntelligence.Test.Services
{
    using System.Linq;

    using VeldeZo.Components.CognitiveIntelligence.Services;
    using VeldeZo.Core.Model;

    using NUnit.Framework;

    [TestFixture]
    public class PointExtractorTests
    {
        [Test]
        public void One_point_per_measure_value_with_the_mean_of_the_values_within_one_unit()
        {
            var data = new[]
            {
                new PropertyValuePoint(1, 2),
                new PropertyValuePoint(1.5, 4),
                new PropertyValuePoint(3, 6),
                new PropertyValuePoint(3, 8)
            };

            var points = new PointExtractor().ExtractPoints(data);

            // 1 and 1.5 lie within one unit of each other, so both get (2 + 4) / 2 = 3. The value
            // at 3 is 1.5 away from them; the two points at 3 average (6 + 8) / 2 = 7.
            Assert.That(points.Select(point => point.MeasureValue), Is.EqualTo(new[] { 1, 1.5, 3 }));
            Assert.That(points.Select(point => point.PropertyValue), Is.EqualTo(new[] { 3.0, 3, 7 }));
        }
    }
}
