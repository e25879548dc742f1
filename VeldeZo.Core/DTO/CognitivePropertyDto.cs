/*
 * A cognitive property record that ties a grid property to its data items and scenarios. It is
 * compared and hashed by its Guid Id alone.
 */
using System;
using System.Drawing;

namespace VeldeZo.Core.DTO
{
    public class CognitivePropertyDto : IEquatable<CognitivePropertyDto>
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Warning { get; set; }
        public Image Icon { get; set; }
        public string GridId { get; set; }

        public PropertyDto Property { get; set; }
        public PropertyDataItem[] Data { get; set; }
        public ScenarioDto[] Scenarios { get; set; } 

        public bool Equals(CognitivePropertyDto other)
        {
            if (ReferenceEquals(this, other))
                return true;

            // Name, data and scenarios play no part, so two copies sharing an Id are equal and
            // hash alike.
            return other.Id == Id;
        }
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
