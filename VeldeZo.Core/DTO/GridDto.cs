/*
 * A grid with its properties, its experiments and a GridDataDto that bundles wells, zones, facies
 * and the bounding cells. Grids compare by Name.
 */
using System;
using System.Drawing;

namespace VeldeZo.Core.DTO
{
    public class GridDataDto
    {
        public WellDto[] Wells { get; set; }
        public ZoneDto[] Zones { get; set; }
        public FaciesDto[] Facies { get; set; }

        public CellDto MinLimits { get; set; }
        public CellDto MaxLimits { get; set; }
    }
    public class GridDto : IEquatable<GridDto>
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public Image Icon { get; set; }
        public PropertyDto[] Properties { get; set; }
        public ExperimentDto[] Experiments { get; set; }

        public GridDataDto Data { get; set; }

        public bool Equals(GridDto other)
        {
            if (ReferenceEquals(this, other))
                return true;

            // Id, properties and data are ignored, so two grids with the same Name are equal even
            // when their Ids differ.
            return other.Name == Name;
        }
        public override int GetHashCode()
        {
            // A null Name hashes to 0, which fits Equals, where two null Names compare equal
            // through ==.
            return Name == null ? 0 : Name.GetHashCode();
        }

    }
}
