/*
 * Assigns display colours to zone, subzone and facies DTOs by cycling through fixed palettes,
 * storing each colour as its hex string. Zones get a half-transparent palette colour in input
 * order. Each zone's subzones reuse that zone's colour, with opacity rising in equal steps from
 * 50. Facies are coloured the same way from a separate palette.
 */
namespace GeologicalAnalysisWindow.TestHarness
{
    using System.Windows.Media;
    using VeldeZo.Core.DTO;

    internal static class Colorizer
    {
        static Colorizer()
        {
            colorsToChooseFrom = new []
                {
                    Colors.DarkSlateGray,
                    Colors.DarkBlue, 
                    Colors.DarkRed, 
                    Colors.DarkCyan, 
                    Colors.DarkGoldenrod,
                    Colors.DarkGreen, 
                    Colors.DarkMagenta
                };

            faciesColorToChooseFrom = new []
                {
                    Colors.Magenta, 
                    Colors.DarkGreen, 
                    Colors.Maroon, 
                    Colors.Cyan,
                    Colors.Gold, 
                    Colors.Green, 
                    Colors.Purple
                };
        }

        private static Color[] colorsToChooseFrom;
        private static Color[] faciesColorToChooseFrom;

        public static void ColorizeZones(ZoneDto[] zones)
        {
            byte colorIndex = 0;
            foreach (var zone in zones)
            {
                // The modulo wraps through the seven-entry palette, so the eighth zone reuses the
                // first colour.
                var zoneColor = colorsToChooseFrom[colorIndex % colorsToChooseFrom.Length];
                // Alpha 128 makes each top-level zone about half transparent, and ToString yields
                // the "#AARRGGBB" text stored in ColourCode.
                var color = System.Windows.Media.Color.FromArgb(128, zoneColor.R, zoneColor.G, zoneColor.B);
                zone.ColourCode = color.ToString();
                colorIndex++;

                if (zone.Subzones == null || zone.Subzones.Length == 0)
                {
                    continue;
                }

                var alpha = (byte)50;
                // The integer step spreads subzone opacity from 50 toward 250. With 3 subzones the
                // step is 66, giving alphas 50, 116 and 182. The last alpha always stays below
                // 250, so the byte never overflows. Beyond 200 subzones the step is 0, and every
                // subzone keeps alpha 50.
                var alphaIncrement = (byte)(200 / zone.Subzones.LongLength);
                foreach (var subZone in zone.Subzones)
                {
                    var subZoneColor = System.Windows.Media.Color.FromArgb(alpha, zoneColor.R, zoneColor.G, zoneColor.B);
                    subZone.ColourCode = subZoneColor.ToString();
                    alpha += alphaIncrement;
                }
            }
        }

        public static void ColorizeFacies(FaciesDto[] facies)
        {
            byte colorIndex = 0;
            foreach (var faciesItem in facies)
            {
                var faciesColor = faciesColorToChooseFrom[colorIndex % faciesColorToChooseFrom.Length];
                var faciesColorCode = System.Windows.Media.Color.FromArgb(128, faciesColor.R, faciesColor.G, faciesColor.B);
                faciesItem.ColorCode = faciesColorCode.ToString();
                colorIndex++;
            }
        }
    }
}
