/*
 * A facies with a byte number, a colour code and an icon. Typed equality, object equality and the
 * hash all rest on Name.
 */
using System;
using System.Drawing;

namespace VeldeZo.Core.DTO
{
    public class FaciesDto : IEquatable<FaciesDto>
    {
        public string Name { get; set; }
        public Byte Number { get; set; }
        public string ColorCode { get; set; }
        public Bitmap Icon { get; set; }

        public bool Equals(FaciesDto other)
        {
            if (ReferenceEquals(this, other))
                return true;

            // Number, ColorCode and Icon are ignored, and the string comparison is ordinal and
            // case-sensitive.
            return Name.Equals(other.Name);
        }
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;

            // Any object that is not a FaciesDto, including null, fails the cast and compares
            // unequal.
            var o = obj as FaciesDto;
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
