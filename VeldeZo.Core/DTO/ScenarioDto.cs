/*
 * A scenario for one cognitive property on a grid, with a decimal probability and named
 * detrendings. ScenarioDataItemDto pairs a property data item with its detrended and datumed value
 * arrays.
 */
using System;

namespace VeldeZo.Core.DTO
{
    public class ScenarioDto
    {
        public Guid Id { get; set; }
        public Guid CognitivePropertyId { get; set; }
        public string GridId { get; set; }
        public string Name { get; set; }
        public Decimal Probability { get; set; }
        public String[] Detrendings { get; set; } 
    }

    public class ScenarioDataItemDto
    {
        public PropertyDataItem PropertyData { get; set; }
        public Double[] DetrendedData { get; set; }
        public Double[] DatumedData { get; set; }
    }
}
