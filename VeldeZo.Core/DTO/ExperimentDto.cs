/*
 * An experiment on a grid, identified by a string Id and holding its cognitive properties.
 */
namespace VeldeZo.Core.DTO
{
    public class ExperimentDto
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string GridId { get; set; }
        public CognitivePropertyDto[] CognitiveProperties { get; set; }
    }
}
