namespace VeldeZo.Components.CognitiveControls.Model
{
    /// <summary>
    /// Defines a (measure, property) tuple.
    /// </summary>
    public class DataPoint
    {
        /// <summary>
        /// Gets or sets the measure value.
        /// </summary>
        public double MeasureValue { get; set; }

        /// <summary>
        /// Gets or sets a property value.
        /// </summary>
        public double PropertyValue { get; set; }

        /// <summary>
        /// Gets or sets whether this DataPoint has been specified by the user.
        /// </summary>
        public bool UserDefined { get; set; }

    }
}
