/*
 * Lays out a stratigraphic column in a grid. Bind(zones) builds one star-sized row per subzone,
 * with a zone colour bar in column 0, a subzone colour bar in column 1 and a SubZoneControl in
 * column 2. The subzone-to-control dictionary links the two binds, so Bind(dataPoints) must follow
 * Bind(zones): it only pushes data into controls recorded there. Colour codes that can't be parsed
 * fall back to dark gray.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using VeldeZo.Core.DTO;
using VeldeZo.Core.Model;

namespace VeldeZo.Components.CognitiveControls.Stratigraphy
{
    /// <summary>
    /// Interaction logic for StratiGraphControl.xaml
    /// </summary>
    public partial class StratiGraphControl : UserControl
    {
        private readonly Dictionary<ZoneDto, SubZoneControl> subzoneDictionary;

        public StratiGraphControl()
        {
            InitializeComponent();

            subzoneDictionary = new Dictionary<ZoneDto, SubZoneControl>();
        }

        public void Bind(ZoneDto[] zones)
        {
            // Rebinding starts from an empty grid so rows and controls from an earlier call don't
            // remain.
            subzonesGrid.Children.Clear();
            subzonesGrid.RowDefinitions.Clear();
            subzoneDictionary.Clear();

            // A zone with no subzones has no rows
            zones = zones.Where(zone => zone.Subzones != null && zone.Subzones.Length > 0).ToArray();
            var i = 0;
            foreach (var subzone in zones.SelectMany(zone => zone.Subzones))
            {
                // Row height is proportional to the inclusive K span, e.g. MinK 3 and MaxK 7 give
                // 5*.
                var krange = subzone.MaxK - subzone.MinK + 1;
                var height = new GridLength(krange, GridUnitType.Star);
                subzonesGrid.RowDefinitions.Add(new RowDefinition { Height = height });

                // Rectangle
                var subzoneColour = GetColor(subzone.ColourCode);
                var subzoneColourBox = new Rectangle
                {
                    Fill = new SolidColorBrush(subzoneColour),
                    Stroke = new SolidColorBrush(Colors.DimGray),
                    Margin = new System.Windows.Thickness(0, 0, 4, 0)
                };
                Grid.SetRow(subzoneColourBox, i);
                Grid.SetColumn(subzoneColourBox, 1);
                subzonesGrid.Children.Add(subzoneColourBox);

                // SubZoneControl
                var subzoneControl = new SubZoneControl();
                Grid.SetRow(subzoneControl, i);
                Grid.SetColumn(subzoneControl, 2);
                subzonesGrid.Children.Add(subzoneControl);
                // Adding the same subzone key twice makes Add throw, since dictionary keys must be
                // unique.
                subzoneDictionary.Add(subzone, subzoneControl);
                i++;
            }

            i = 0;
            foreach (var zone in zones)
            {
                // The span is the zone's subzone count. Subzone rows were added in this same zone
                // order, so i lands on the zone's first subzone row.
                var krange = zone.Subzones.Length;

                var zoneColour = GetColor(zone.ColourCode);
                var zoneColourBox = new Rectangle
                {
                    Fill = new SolidColorBrush(zoneColour),
                    Stroke = new SolidColorBrush(Colors.DimGray),
                    Margin = new System.Windows.Thickness(0, 0, 4, 0)
                };
                Grid.SetRow(zoneColourBox, i);
                Grid.SetRowSpan(zoneColourBox, krange);
                Grid.SetColumn(zoneColourBox, 0);
                subzonesGrid.Children.Add(zoneColourBox);

                i += krange;
            }
        }

        public void Bind(IReadOnlyCollection<PropertyValuePoint> dataPoints)
        {
            // Associate data with subzones
            var valueRangeMin = dataPoints.Min(k => k.PropertyValue);
            var valueRangeMax = dataPoints.Max(k => k.PropertyValue);
            // Padding is a tenth of the value spread, e.g. values from 2 to 12 give 1, so every
            // subzone's axis runs from 1 to 13.
            var valueRange = Math.Abs(valueRangeMax - valueRangeMin) / 10.0;

            foreach (var subzone in subzoneDictionary.Keys)
            {
                // The bounds are inclusive, so a point on a K shared by two subzones goes to both.
                var subzoneLayers = dataPoints.Where(k => k.MeasureValue >= subzone.MinK && k.MeasureValue <= subzone.MaxK).ToArray();
                var uiSubzone = subzoneDictionary[subzone];

                // Every subzone gets the same range so their horizontal axes line up. The range is
                // set before Bind because Bind reads it.
                uiSubzone.RangeStart = valueRangeMin - valueRange;
                uiSubzone.RangeEnd = valueRangeMax + valueRange;
                uiSubzone.Bind(subzoneLayers);
            }
        }

        private static Color GetColor(string colorCode)
        {
            var color = Colors.DarkGray;
            object potentialColor = null;
            try
            {
                potentialColor = ColorConverter.ConvertFromString(colorCode);
            }
            catch (FormatException)
            {
                // not a colour: the gray stays
            }
            // A null result or a caught FormatException leaves dark gray.
            if (potentialColor != null)
            {
                color = (Color)potentialColor;
            }
            return color;
        }
    }
}
