/*
 * A grid cell carrying both real-world X, Y, Z coordinates and integer I, J, K indices.
 */
using System;

namespace VeldeZo.Core.DTO
{
    public class CellDto : IEquatable<CellDto>
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public int I { get; set; }
        public int J { get; set; }
        public int K { get; set; }

        public bool Equals(CellDto other)
        {
            if (ReferenceEquals(this, other))
                return true;

            // Two cells match when I, J and K agree. The X, Y and Z coordinates are ignored.
            return I.Equals(other.I) && J.Equals(other.J) && K.Equals(other.K);
        }
    }
}
