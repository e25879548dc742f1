/*
 * Checks how the collection swaps original points for user points. AddPoint removes originals
 * within a measure tolerance of the new point, and RemoveUserDefinedPoints restores the originals
 * that were removed.
 */
namespace CognitiveIntelligence.Test.Model
{
    using VeldeZo.Core.Model;

    using NUnit.Framework;

    [TestFixture]
    public class UserDefinedPointCollectionTests
    {
        private PropertyValuePoint[] original;
        private UserDefinedPointCollection underTest;

        [SetUp]
        public void SetUp()
        {
            this.original = new[]
            {
                new PropertyValuePoint(0, 1),
                new PropertyValuePoint(1, 2),
                new PropertyValuePoint(2, 3),
                new PropertyValuePoint(5, 4)
            };
            this.underTest = new UserDefinedPointCollection(this.original);
        }

        [Test]
        public void AddPoint_takes_out_the_points_within_tolerance_and_RemoveUserDefinedPoints_brings_them_back()
        {
            var added = new PropertyValuePoint(1.2, 9);

            // A tolerance of 1.5 around measure 1.2 covers -0.3 to 2.7, which takes out the points
            // at 0, 1 and 2; only the point at 5 remains beside the added one.
            this.underTest.AddPoint(added, 1.5);

            Assert.That(this.underTest, Is.EquivalentTo(new[] { this.original[3], added }));
            Assert.That(this.underTest.GetUserDefinedPoints(), Is.EqualTo(new[] { added }));

            this.underTest.RemoveUserDefinedPoints();

            Assert.That(this.underTest, Is.EquivalentTo(this.original));
        }

        [Test]
        public void A_user_point_that_another_replaces_is_not_brought_back()
        {
            // The second point at 1.1 lies within 0.5 of the first user point at 1 and takes it
            // out. Removal must then give back only the originals, not that first user point.
            this.underTest.AddPoint(new PropertyValuePoint(1, 9), 0.5);
            this.underTest.AddPoint(new PropertyValuePoint(1.1, 8), 0.5);

            this.underTest.RemoveUserDefinedPoints();

            Assert.That(this.underTest, Is.EquivalentTo(this.original));
        }
    }
}
