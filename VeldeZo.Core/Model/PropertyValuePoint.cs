namespace VeldeZo.Core.Model {
    /// <summary>
    /// Represents a single data value for a particular measurement, together with that measurement.
    /// </summary>
    public class PropertyValuePoint {

        public PropertyValuePoint(double measureValue, double propertyValue) {
            MeasureValue = measureValue;
            PropertyValue = propertyValue;
        }

        public PropertyValuePoint() {
        }

        public double MeasureValue {
            get;
            set;
        }

        public double PropertyValue {
            get;
            set;
        }

        /// <summary>
        /// False unless set. UserDefinedPointCollection.AddPoint sets it to true on every point it
        /// adds.
        /// </summary>
        public bool UserDefined {
            get;
            set;
        }
    }
}
