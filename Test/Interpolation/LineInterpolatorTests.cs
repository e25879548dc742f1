/*
 * Checks that the line interpolator builds a cubic spline from a point collection's measure and
 * property values through the math provider factory, then samples it at evenly stepped measure
 * values. The factory and spline are mocked: the factory records the arrays it receives, and the
 * spline maps each measure value d to 2 * d. The interpolation runs once before any test, and
 * every test then inspects that shared result or the recorded arrays.
 */
namespace CognitiveIntelligence.Test.Interpolation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using VeldeZo.Components.CognitiveIntelligence.Interpolation;
    using VeldeZo.Core.Model;

    using Moq;

    using NUnit.Framework;

    [TestFixture]
    public class LineInterpolatorTests
    {
        /// <summary>
        /// The range 10 to 50 in steps of 5 matches the first and last MeasureValue in pointData,
        /// giving inclusive samples 10, 15, …, 50.
        /// </summary>
        private const int MinimumValue = 10;
        private const int MaximumValue = 50;
        private const int StepValue = 5;

        private readonly Mock<IMathProviderFactory> mockMathProviderFactory;
        private readonly Mock<ISplineInterpolator> mockSplineInterpolator;
        private readonly Func<double, double> mockInterpolationFunction;

        private readonly PropertyValuePointCollection pointData;
        private readonly LineInterpolator underTest;
        private List<PropertyValuePoint> ResultData;
        private double[] measureValues;
        private double[] propertyValues;

        public LineInterpolatorTests()
        {
            this.mockSplineInterpolator = new Mock<ISplineInterpolator>();
            // Moq treats a delegate passed to Returns as a value factory fed the call's argument,
            // so Interpolate(15) returns 30; the expected values in the last test reuse this same
            // delegate.
            this.mockInterpolationFunction = d => 2 * d;
            this.mockSplineInterpolator.Setup(x => x.Interpolate(It.IsAny<double>())).Returns(this.mockInterpolationFunction);

            this.mockMathProviderFactory = new Mock<IMathProviderFactory>();
            // Any pair of sequences matches this setup, so the argument-order tests depend on the
            // callback rather than on the matcher.
            this.mockMathProviderFactory.Setup(x => x.GetCubicSpline(It.IsAny<IEnumerable<double>>(), It.IsAny<IEnumerable<double>>()))
                .Returns(this.mockSplineInterpolator.Object)
                .Callback<IEnumerable<double>, IEnumerable<double>>(
                    (a, b) =>
                        {
                            // ToArray snapshots the sequences at call time, so the argument checks
                            // later compare fixed values in their passed order.
                            measureValues = a.ToArray();
                            propertyValues = b.ToArray();
                        });
            this.pointData = new PropertyValuePointCollection
            {
                new PropertyValuePoint { MeasureValue = 10, PropertyValue = 11.6 },
                new PropertyValuePoint { MeasureValue = 20, PropertyValue = 12.5 },
                new PropertyValuePoint { MeasureValue = 30, PropertyValue = 15.3 },
                new PropertyValuePoint { MeasureValue = 40, PropertyValue = 15.6 },
                new PropertyValuePoint { MeasureValue = 50, PropertyValue = 15.8 },
            };

            underTest = new LineInterpolator(this.mockMathProviderFactory.Object);
        }

        [OneTimeSetUp]
        public void TestFixtureSetUp()
        {
            // NUnit uses one fixture instance here, so the mocks built in the constructor are the
            // ones this single call exercises and every test later reads.
            ResultData = underTest.InterpolateCubic(pointData, MinimumValue, MaximumValue, StepValue).ToList();
        }

        [Test]
        public void MathProviderFactory_is_called_to_get_Cubic_Spline()
        {
            this.mockMathProviderFactory.Verify(x => x.GetCubicSpline(It.IsAny<IEnumerable<double>>(), It.IsAny<IEnumerable<double>>()));
        }

        [Test]
        public void MathProviderFactory_is_called_with_PointData_measureValues()
        {
            Assert.AreEqual(this.measureValues.Count(), this.pointData.Count);

            for (var i = 0; i < pointData.Count; i++)
            {
                Assert.AreEqual(pointData[i].MeasureValue, measureValues[i]);
            }
        }

        [Test]
        public void MathProviderFactory_is_called_with_PointData_propertyValues()
        {
            Assert.AreEqual(this.propertyValues.Count(), this.pointData.Count);

            for (var i = 0; i < pointData.Count; i++)
            {
                Assert.AreEqual(pointData[i].PropertyValue, propertyValues[i]);
            }
        }

        [Test]
        public void Result_contains_expected_number_of_points()
        {
            // (50 − 10) / 5 + 1 = 9, counting both ends of the range.
            const int ExpectedCount = 9;
            Assert.AreEqual(ExpectedCount, this.ResultData.Count);
        }

        [Test]
        public void Result_contains_expected_minimum_value()
        {
            Assert.AreEqual(MinimumValue, this.ResultData[0].MeasureValue);
        }

        [Test]
        public void Result_contains_expected_maximum_value()
        {
            Assert.AreEqual(MaximumValue, this.ResultData.Last().MeasureValue);
        }

        [Test]
        public void Result_contains_interpolated_data_for_each_Measure_Value_in_supplied_range()
        {
            var pointIndex = 0;
            // The strict < stops at 45, covering indexes 0 to 7; the point at 50 is covered by the
            // maximum-value test instead.
            for (var measureValue = MinimumValue; measureValue < MaximumValue; measureValue += StepValue)
            {
                Assert.AreEqual(measureValue, this.ResultData[pointIndex].MeasureValue);
                Assert.AreEqual(this.mockInterpolationFunction(measureValue), this.ResultData[pointIndex].PropertyValue);

                pointIndex++;
            }
        }
    }
}
