/*
 * Plots one subzone's points as a raw series plus a per-K average series. The horizontal axis
 * comes from RangeStart and RangeEnd, which the parent sets before Bind, and the vertical axis is
 * fitted to the points' K values.
 */
using System.Linq;
using System.Windows.Controls;
using Syncfusion.UI.Xaml.Charts;
using VeldeZo.Core.Model;

namespace VeldeZo.Components.CognitiveControls.Stratigraphy
{
    /// <summary>
    /// Interaction logic for SubZoneControl.xaml
    /// </summary>
    public partial class SubZoneControl : UserControl
    {
        public SubZoneControl()
        {
            InitializeComponent();
        }

        public double RangeStart { get; set; }

        public double RangeEnd { get; set; }

        public void Bind(PropertyValuePoint[] kLayers)
        {
            BindRawValues(kLayers);
            BindMidPoints(kLayers);
        }

        private void BindRawValues(PropertyValuePoint[] kLayers)
        {
            // DefaultIfEmpty makes an empty array give 0, so the axis spans -1 to 1 instead of
            // throwing.
            var valueRangeMin = kLayers.Select(k => k.MeasureValue).DefaultIfEmpty().Min();
            var valueRangeMax = kLayers.Select(k => k.MeasureValue).DefaultIfEmpty().Max();

            var xAxis = spectrumGraph.PrimaryAxis as NumericalAxis;
            xAxis.Minimum = RangeStart;
            xAxis.Maximum = RangeEnd;

            var yAxis = spectrumGraph.SecondaryAxis as NumericalAxis;
            // The margin of 1 keeps the end points off the axis edges.
            yAxis.Minimum = valueRangeMin - 1;
            yAxis.Maximum = valueRangeMax + 1;

            dataSeries.ItemsSource = kLayers;
        }

        private void BindMidPoints(PropertyValuePoint[] kLayers)
        {
            // Each distinct K becomes one point at the mean property value, e.g. K 5 with values
            // 2.0 and 4.0 gives 3.0.
            var kValues = kLayers.Select(k => k.MeasureValue).Distinct();
            var midPoints = kValues
                .Select(kValue => new
                {
                    kValue,
                    midpoint = kLayers.Where(k => k.MeasureValue == kValue).Select(k => k.PropertyValue).Average()
                })
                .Select(d => new PropertyValuePoint
                {
                    MeasureValue = d.kValue,
                    PropertyValue = d.midpoint
                })
                .ToList();
            pointSeries.ItemsSource = midPoints;
        }
    }
}
