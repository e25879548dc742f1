/*
 * A grid property identified by Id and Name. PropertyDataItem holds one value at a cell with its
 * well, facies, zone, subzone, segment and distance.
 */
using System;
using System.Drawing;

namespace VeldeZo.Core.DTO
{
    public class PropertyDto : IEquatable<PropertyDto>
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public Image Icon { get; set; }

        public bool Equals(PropertyDto other)
        {
            if (ReferenceEquals(this, other))
                return true;

            // Both Name and Id must match. String == compares contents, and two nulls count as
            // equal.
            return other.Name == Name && other.Id == Id;
        }
        public override int GetHashCode()
        {
            // Hashing only Name stays consistent, because objects that are equal under Equals
            // share a Name and so share a hash.
            return Name == null ? 0 : Name.GetHashCode();
        }
    }

    public class PropertyDataItem
    {
        public double Value { get; set; }
        public CellDto Cell { get; set; }
        public string Well { get; set; }
        public string Facies { get; set; }
        public int FaciesNumber { get; set; }
        public string Zone { get; set; }
        public string Subzone { get; set; }
        public string Segment { get; set; }
        public double Distance { get; set; }
    }
}
