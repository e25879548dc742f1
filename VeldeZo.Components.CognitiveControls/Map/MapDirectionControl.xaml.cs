/*
 * Shows a set of locations as a chart series and lets callers set the headers and value ranges of
 * the chart's two axes. Bind points the series at a data object and names the member to read for x
 * and the member to read for y. Each axis property stores its value and then calls
 * NotifyPropertyChanged, which raises PropertyChanged and also copies the new value onto the
 * matching chart axis, so the chart follows the property without XAML bindings. The minimum and
 * maximum setters cast the axes to NumericalAxis, so the chart's axes must be of that type for
 * those setters to work.
 */
using System.ComponentModel;
using System.Windows.Controls;
using Syncfusion.UI.Xaml.Charts;

namespace VeldeZo.Components.CognitiveControls.Map
{
    /// <summary>
    /// Interaction logic for MapDirectionControl.xaml
    /// </summary>
    public partial class MapDirectionControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the axis properties; null minimums and maximums are passed to the
        /// axis unchanged.
        /// </summary>
        private double? primaryAxisMinimum;
        private double? primaryAxisMaximum;
        private string primaryAxisHeader;
        private string secondaryAxisHeader;
        private double? secondaryAxisMinimum;
        private double? secondaryAxisMaximum;

        /// <summary>
        /// Constructor MapDirectionControl
        /// </summary>
        public MapDirectionControl()
        {
            // Builds the chart from XAML; locationsData and locationChart can be used only after
            // this call.
            this.InitializeComponent();
        }

        /// <summary>
        /// Binds data to chart
        /// </summary>
        /// <param name="data">Data source</param>
        /// <param name="xPath">Path for x axis coordinate in data</param>
        /// <param name="yPath">Path for y axis coordinate in data</param>
        public void Bind(object data, string xPath, string yPath)
        {
            // The two paths name members of each item in data; the data and the paths are handed
            // to the series without checks.
            this.locationsData.ItemsSource = data;
            this.locationsData.XBindingPath = xPath;
            this.locationsData.YBindingPath = yPath;
        }

        /// <summary>
        /// Property changed event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets PrimaryAxisMinimum
        /// </summary>
        public double? PrimaryAxisMinimum
        {
            get
            {
                return this.primaryAxisMinimum;
            }

            // Like every setter here, this one stores the value before notifying, because the
            // notify method reads the value back through the getter to update the axis.
            set
            {
                this.primaryAxisMinimum = value;
                this.NotifyPropertyChanged("PrimaryAxisMinimum");
            }
        }

        /// <summary>
        /// Gets or sets PrimaryAxisMaximum
        /// </summary>
        public double? PrimaryAxisMaximum
        {
            get
            {
                return this.primaryAxisMaximum;
            }

            set
            {
                this.primaryAxisMaximum = value;
                this.NotifyPropertyChanged("PrimaryAxisMaximum");
            }
        }

        /// <summary>
        /// Gets or sets SecondaryAxisMinimum
        /// </summary>
        public double? SecondaryAxisMinimum
        {
            get
            {
                return this.secondaryAxisMinimum;
            }

            set
            {
                this.secondaryAxisMinimum = value;
                this.NotifyPropertyChanged("SecondaryAxisMinimum");
            }
        }

        /// <summary>
        /// Gets or sets SecondaryAxisMaximum
        /// </summary>
        public double? SecondaryAxisMaximum
        {
            get
            {
                return this.secondaryAxisMaximum;
            }

            set
            {
                this.secondaryAxisMaximum = value;
                this.NotifyPropertyChanged("SecondaryAxisMaximum");
            }
        }

        /// <summary>
        /// Gets or sets PrimaryAxisHeader
        /// </summary>
        public string PrimaryAxisHeader
        {
            get
            {
                return this.primaryAxisHeader;
            }

            set
            {
                this.primaryAxisHeader = value;
                this.NotifyPropertyChanged("PrimaryAxisHeader");
            }
        }

        /// <summary>
        /// Gets or sets SecondaryAxisHeader
        /// </summary>
        public string SecondaryAxisHeader
        {
            get
            {
                return this.secondaryAxisHeader;
            }

            set
            {
                this.secondaryAxisHeader = value;
                this.NotifyPropertyChanged("SecondaryAxisHeader");
            }
        }

        /// <summary>
        /// Notify the subscribers that the property has changed.
        /// </summary>
        /// <param name="propertyName">Changed property name</param>
        private void NotifyPropertyChanged(string propertyName)
        {
            // Listeners are told before the chart is updated; with no subscribers, only the chart
            // update runs.
            if (null != this.PropertyChanged)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }

            // The property name picks which axis member to update, so the names must match the
            // strings the setters pass exactly.
            switch (propertyName)
            {
                case "PrimaryAxisHeader":
                    this.locationChart.PrimaryAxis.Header = this.PrimaryAxisHeader;
                    break;

                case "SecondaryAxisHeader":
                    this.locationChart.SecondaryAxis.Header = this.SecondaryAxisHeader;
                    break;

                // The cast throws InvalidCastException if the primary axis is not a NumericalAxis;
                // the same holds for the other three range cases.
                case "PrimaryAxisMinimum":
                    ((NumericalAxis)this.locationChart.PrimaryAxis).Minimum = this.PrimaryAxisMinimum;
                    break;

                case "PrimaryAxisMaximum":
                    ((NumericalAxis)this.locationChart.PrimaryAxis).Maximum = this.PrimaryAxisMaximum;
                    break;

                case "SecondaryAxisMinimum":
                    ((NumericalAxis)this.locationChart.SecondaryAxis).Minimum = this.SecondaryAxisMinimum;
                    break;

                case "SecondaryAxisMaximum":
                    ((NumericalAxis)this.locationChart.SecondaryAxis).Maximum = this.SecondaryAxisMaximum;
                    break;

                // Any other name only raises the event and leaves the chart unchanged.
                default:
                    break;
            }
        }
    }
}
