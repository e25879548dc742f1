/*
 * A named well at an X, Y location.
 */
using System;

namespace VeldeZo.Core.DTO
{
    public class WellDto : IEquatable<WellDto>
    {
        public string Name { get; set; }
        public double X { get; set; }
        public double Y { get; set; }

        public bool Equals(WellDto other)
        {
            if (ReferenceEquals(this, other))
                return true;

            // Wells match by Name only, using an ordinal, case-sensitive comparison. The
            // coordinates are ignored.
            return Name.Equals(other.Name);
        }
    }
}
