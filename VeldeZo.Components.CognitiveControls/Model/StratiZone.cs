namespace VeldeZo.Components.CognitiveControls.Model
{
    /// <summary>
    /// Represents a particular stratizone.
    /// </summary>
    public class StratiZone
    {
        /// <summary>
        /// Gets or sets the zone name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the zone minimum.
        /// </summary>
        public int Minimum { get; set; }

        /// <summary>
        /// Gets or sets the zone maximum.
        /// </summary>
        public int Maximum { get; set; }

        /// <summary>
        /// Gets or sets the colour of the zone.
        /// </summary>
        public System.Windows.Media.Color Colour { get; set; }

        /// <summary>
        /// Gets or sets the number of subzones this zone is comprised of.
        /// </summary>
        public int SubzoneCount { get; set; }
    }
}
