/*
 * A zone spanning the K layers from MinK to MaxK, with a colour code and nested subzones of the
 * same type. It is compared and hashed by Name.
 */
using System;

namespace VeldeZo.Core.DTO
{
    public class ZoneDto : IEquatable<ZoneDto>
    {
        public string Name { get; set; }
        public ZoneDto[] Subzones { get; set; }
        public int MinK { get; set; }
        public int MaxK { get; set; }
        public string ColourCode { get; set; }

        public bool Equals(ZoneDto other)
        {
            if (ReferenceEquals(this, other))
                return true;

            // The K range, colour and subzones play no part, so two zones with one Name are equal.
            return Name.Equals(other.Name);
        }
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;

            var o = obj as ZoneDto;
            if (o == null)
                return false;

            return Name.Equals(o.Name);
        }
        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }
    }
}
