/*
 * Checks that cubic interpolation through four points yields samples at the requested step across
 * the range and reproduces each given value at its own measure.
 */
namespace CognitiveIntelligence.Test.Interpolation
{
    using System.Linq;

    using VeldeZo.Components.CognitiveIntelligence.Interpolation;
    using VeldeZo.Core.Model;

    using NUnit.Framework;

    [TestFixture]
    public class CubicInterpolationTests
    {
        [Test]
        public void The_curve_passes_through_the_given_points_over_the_asked_range_and_step()
        {
            var points = new[] { new PropertyValuePoint(0, 0), new PropertyValuePoint(1, 1), new PropertyValuePoint(2, 0), new PropertyValuePoint(3, 2) };

            var curve = new LineInterpolator(new MathProviderFactory()).InterpolateCubic(points, 0, 3, 0.5).ToArray();

            Assert.That(curve.Select(point => point.MeasureValue), Is.EqualTo(new[] { 0, 0.5, 1, 1.5, 2, 2.5, 3 }));
            // With step 0.5 and whole-number measures, the even indices 0, 2, 4 and 6 fall on
            // measures 0 to 3, where the curve must equal the input values.
            Assert.That(curve.Where((point, i) => i % 2 == 0).Select(point => point.PropertyValue), Is.EqualTo(points.Select(point => point.PropertyValue)).Within(1e-9));
        }
    }
}
