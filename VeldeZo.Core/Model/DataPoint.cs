/*
 * Mutable pair of a measure value and a property value, with a flag that
 * UserDefinedDataPointCollection.AddPoint sets on points it inserts.
 */
namespace VeldeZo.Core.Model
{
    public class DataPoint
    {
        double measureValue;
        double propertyValue;
        bool userDefined;

        public DataPoint(double measureValue, double propertyValue)
        {
            this.MeasureValue = measureValue;
            this.PropertyValue = propertyValue;
        }

        /// <summary>
        /// Leaves both values at 0 and UserDefined false until the properties are set.
        /// </summary>
        public DataPoint()
        {

        }

        public double MeasureValue
        {
            get { return this.measureValue; }
            set { this.measureValue = value; }
        }


        public double PropertyValue
        {
            get { return this.propertyValue; }
            set { this.propertyValue = value; }
        }

        public bool UserDefined
        {
            get { return this.userDefined; }
            set { this.userDefined = value; }
        }
    }
}
