/*
 * Checks that PropertyDto equality uses both name and id, and that equal instances share a hash
 * code, so a HashSet keeps only one of them.
 */
namespace CognitiveIntelligence.Test.Model
{
    using System.Collections.Generic;

    using VeldeZo.Core.DTO;

    using NUnit.Framework;

    [TestFixture]
    public class PropertyDtoTests
    {
        [Test]
        public void Properties_are_equal_only_with_the_same_name_and_id_so_that_equal_ones_hash_alike()
        {
            var porosity = new PropertyDto { Id = "1", Name = "Porosity" };

            Assert.That(new HashSet<PropertyDto> { porosity, new PropertyDto { Id = "1", Name = "Porosity" } }, Has.Count.EqualTo(1));
            Assert.That(porosity.Equals(new PropertyDto { Id = "1", Name = "Permeability" }), Is.False);
            // With no Id on either side, differing names alone must still make them unequal.
            Assert.That(new PropertyDto { Name = "Porosity" }.Equals(new PropertyDto { Name = "Permeability" }), Is.False);
        }
    }
}
