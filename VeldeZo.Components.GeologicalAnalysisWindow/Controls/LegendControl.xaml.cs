using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using VeldeZo.Core.DTO;

namespace VeldeZo.Components.GeologicalAnalysisWindow.Controls
{
    /// <summary>Interaction logic for LegendControl.xaml</summary>
    public partial class LegendControl : UserControl
    {
        public ObservableCollection<string> Zones { get; set; }

        public LegendControl()
        {
            // Initialise this control
            InitializeComponent();

            Zones = new ObservableCollection<string>();
            // The DataContext here is the Zones collection, not the control.
            DataContext = Zones;
        }

        /// <summary>Binds the legend to the specified zones.</summary>
        /// <param name="zones">The zones to add to the legend control.</param>
        public void Bind(ZoneDto[] zones)
        {
            // Loop through and add all the zones and sub zones to the table
            var zoneCount = 0;
            // The row counter is shared across zones, so each zone starts after the previous
            // zone's last subzone. With 3 subzones in the first zone, the second zone starts at
            // row 3.
            var rowNumber = 0;
            byte subRow = 0;
            byte zoneRow = 0;
            Zones.Clear();
            // Children and rows are cleared so that a repeated Bind rebuilds the grid instead of
            // stacking onto it.
            legendGrid.Children.Clear();
            legendGrid.RowDefinitions.Clear();

            // A zone with no subzones has no rows
            foreach (var zone in zones.Where(zone => zone.Subzones != null && zone.Subzones.Length > 0))
            {
                // Grab zone colour
                var zoneColor = GetColour(zone);

                // Create a rectangle that covers all the sub zone rows
                var zoneRect = CreateZoneRectangle(zone, rowNumber, zoneColor);

                // Add the rectangle to the grid and its associated label
                legendGrid.Children.Add(zoneRect);
                var zoneName = CreateZoneName(zone, rowNumber);
                legendGrid.Children.Add(zoneName);

                zoneCount++;

                // Loop through and add all the sub zones
                foreach (var subzone in zone.Subzones)
                {
                    zoneRow++;

                    // Add a new row
                    legendGrid.RowDefinitions.Add(new RowDefinition());

                    // Grab subzone colour
                    var subzoneColor = GetColour(subzone);

                    // Create a rectangle that covers the sub zone row
                    var subzoneRect = CreateSubZoneRectangle(subzone, rowNumber, subzoneColor);

                    // Add the rectangle to the grid and its associated label
                    legendGrid.Children.Add(subzoneRect);
                    var zoneSubName = CreateSubZoneName(subzone, rowNumber);
                    legendGrid.Children.Add(zoneSubName);

                    subRow++;
                    // The counter advances after the subzone's elements are placed on the current
                    // row.
                    rowNumber++;
                }
            }
        }

        private Rectangle CreateZoneRectangle(ZoneDto zone, int rowNumber, Color zoneColour)
        {
            // Create a rectangle that covers all the sub zone rows
            var zoneRect = new Rectangle
            {
                Fill = new SolidColorBrush(zoneColour),
                Margin = new Thickness(2),
                Stroke = new SolidColorBrush(Colors.DimGray),
            };

            // The zone's row span equals its subzone count, so its column-0 cell covers every
            // subzone row.
            var subzoneCount = 0;
            foreach (var row in zone.Subzones)
            {
                subzoneCount++;
            }

            zoneRect.SetValue(Grid.RowProperty, rowNumber);
            zoneRect.SetValue(Grid.ColumnProperty, 0);
            zoneRect.SetValue(Grid.RowSpanProperty, subzoneCount);

            return zoneRect;
        }

        private TextBlock CreateZoneName(ZoneDto zone, int rowNumber)
        {
            Zones.Clear();
            var zoneName = new TextBlock
            {
                Text = zone.Name,
                RenderTransformOrigin = new Point(0.5, 0.5),
                LayoutTransform = new RotateTransform(270),
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center
            };

            var subzoneCount = 0;

            foreach (var row in zone.Subzones)
            {
                subzoneCount++;
            }

            zoneName.SetValue(Grid.RowProperty, rowNumber);
            zoneName.SetValue(Grid.ColumnProperty, 0);
            zoneName.SetValue(Grid.RowSpanProperty, subzoneCount);

            return zoneName;
        }

        private Rectangle CreateSubZoneRectangle(ZoneDto subzone, int rowNumber, Color subzoneColor)
        {
            // Create a rectangle that covers the sub zone row
            var zoneRect = new Rectangle
            {
                Fill = new SolidColorBrush(subzoneColor),
                Margin = new Thickness(2),
                Stroke = new SolidColorBrush(Colors.DimGray),
            };

            zoneRect.SetValue(Grid.RowProperty, rowNumber);
            zoneRect.SetValue(Grid.ColumnProperty, 1);

            return zoneRect;
        }

        private TextBlock CreateSubZoneName(ZoneDto subzone, int rowNumber)
        {
            var zoneSubName = new TextBlock
            {
                Text = subzone.Name,
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center
            };

            zoneSubName.SetValue(Grid.RowProperty, rowNumber);
            zoneSubName.SetValue(Grid.ColumnProperty, 1);

            return zoneSubName;
        }

        /// <summary>
        /// A code the converter rejects with a FormatException leaves the zone drawn in dark gray.
        /// </summary>
        private Color GetColour(ZoneDto zone)
        {
            // Convert the colour code to a colour
            var zoneColour = Colors.DarkGray;
            try
            {
                zoneColour = (Color)ColorConverter.ConvertFromString(zone.ColourCode);
            }
            catch (System.FormatException)
            {
                // not a colour: the gray stays
            }

            return zoneColour;
        }
    }
}
