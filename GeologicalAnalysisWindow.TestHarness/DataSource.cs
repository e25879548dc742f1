/*
 * Parses comma-separated lines into a GridDto. The first field of each line picks a handler, and
 * the handlers fill shared dictionaries of zones, wells, facies numbers and property columns.
 * GetData then colours the zones and facies, collects the wells, and turns each property's
 * collected values into a cognitive property on the single experiment. Input order matters:
 * subzones need their parent zone to come first, and data rows need the FACIES and DATA lines to
 * come before them.
 */
namespace GeologicalAnalysisWindow.TestHarness
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using VeldeZo.Core.DTO;
    using VeldeZo.Components.GeologicalAnalysisWindow;

    /// <summary>
    /// Datasource that builds a grid from comma-separated lines.
    /// </summary>
    public class DataSource
    {
        /// <summary>
        /// This parse state is replaced at the start of every GetData call, so one instance can be
        /// reused for successive inputs. propertyIndex maps a property name to its column number,
        /// and that number is also the key into propertyItems.
        /// </summary>
        private GridDto gridDto;
        private Dictionary<string, ZoneDto> zones;
        private Dictionary<string, WellDto> wells; 
        private Dictionary<string, int> faciesIndex;
        private Dictionary<string, int> propertyIndex;
        private Dictionary<int, List<PropertyDataItem>> propertyItems; 

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <returns></returns>
        public GridDto GetData(IEnumerable<string> data)
        {
            var experiment = new ExperimentDto();
            this.gridDto = new GridDto
                {
                    Data = new GridDataDto(),
                    Experiments = new[] { experiment }
                };
            
            zones = new Dictionary<string, ZoneDto>();
            wells = new Dictionary<string, WellDto>();
            faciesIndex = new Dictionary<string, int>();
            propertyIndex = new Dictionary<string, int>();
            propertyItems = new Dictionary<int, List<PropertyDataItem>>();

            // Splitting on plain commas means no field can contain a comma. Any line whose first
            // field is not a known tag, including a blank line, is handled as a data row.
            foreach (var itemParts in data.Select(item => item.Split(',')))
            {
                switch (itemParts[0])
                {
                    case "GRID":
                        gridDto.Name = itemParts[1];
                        break;
                    case "ZONES":
                        ProcessZone(itemParts);
                        break;
                    case "FACIES":
                        ProcessFacies(itemParts);
                        break;
                    case "LIMITS":
                        ProcessLimit(itemParts);
                        break;
                    case "DATA":
                        ProcessDataHeaders(itemParts);
                        break;
                    default:
                        ProcessDataItem(itemParts);
                        break;
                }
            }

            this.gridDto.Data.Zones = this.zones.Values.ToArray();
            Colorizer.ColorizeZones(this.gridDto.Data.Zones);
            // Facies is set only by a FACIES line; without one it is null here and enumerating it
            // throws.
            Colorizer.ColorizeFacies(this.gridDto.Data.Facies);

            this.gridDto.Data.Wells = this.wells.Values.ToArray();

            AppendCognitiveProperties(experiment);

            return this.gridDto;
        }

        private void AppendCognitiveProperties(ExperimentDto experimentDto)
        {
            var cognitiveProperties = new List<CognitivePropertyDto>();
            foreach (var propertyDto in gridDto.Properties)
            {
                 var property = new CognitivePropertyDto  
                    {
                        Name = propertyDto.Name, 
                        Property = propertyDto 
                    };

                // The DATA header registered each property name together with its column number,
                // so both lookups succeed. Without a DATA line, Properties stays null and the loop
                // above throws.
                int index = propertyIndex[propertyDto.Name];
                var items = this.propertyItems[index];
                property.Data = items.ToArray();
                
                cognitiveProperties.Add(property);
            }

            experimentDto.CognitiveProperties = cognitiveProperties.ToArray();
        }

        /// <summary>
        /// ZONES lines hold the kind, name, parent zone name, MinK and MaxK in fields 1 to 5. A
        /// Subzone is appended to a parent that must already have been read. Any other kind becomes
        /// a top-level zone, and a repeated name throws.
        /// </summary>
        private void ProcessZone(string[] itemParts)
        {
            var zoneName = itemParts[2];
            var zone = new ZoneDto {
                    Name = zoneName,
                    MinK = System.Convert.ToInt16(itemParts[4]),
                    MaxK = System.Convert.ToInt16(itemParts[5])
                };

            if (itemParts[1] == "Subzone")
            {
                var parentZone = zones[itemParts[3]];
                parentZone.Subzones = AddItem(parentZone.Subzones, zone);
            }
            else
            {
                zones.Add(zoneName, zone);
            }
        }

        /// <summary>
        /// Returns a new array one item longer, treating a null input as empty, so the DTO arrays
        /// can grow from null.
        /// </summary>
        private static T[] AddItem<T>(IEnumerable<T> array, T item)
            where T : class
        {
            var list = array == null ? new List<T>() : new List<T>(array);
            list.Add(item);
            return list.ToArray();
        }

        /// <summary>
        /// Facies are numbered 0, 1, 2 and so on in listed order, skipping empty fields and the tag
        /// itself; for example "FACIES,Sand,,Shale" gives Sand 0 and Shale 1. Each icon is loaded
        /// from Images/&lt;name&gt;.png relative to the working directory.
        /// </summary>
        private void ProcessFacies(string[] itemParts)
        {
            byte number = 0;
            var faciesList = new List<FaciesDto>();
            foreach (var name in itemParts.Where(x => !string.IsNullOrEmpty(x) && x != "FACIES"))
            {
                var icon = (System.Drawing.Bitmap)System.Drawing.Image.FromFile("Images/" + name + ".png");
                faciesList.Add(new FaciesDto { Name = name, Icon = icon, Number = number });
                faciesIndex[name] = number;
                number += 1;
            }

            this.gridDto.Data.Facies = faciesList.ToArray();
        }

        private void ProcessLimit(string[] itemParts)
        {
            var cell = GetCell(itemParts);

            // If the second field is neither Min nor Max, the cell is still parsed but then
            // discarded.
            switch (itemParts[1])
            {
                case "Min":
                    gridDto.Data.MinLimits = cell;
                    break;
                case "Max":
                    gridDto.Data.MaxLimits = cell;
                    break;
            }
        }

        /// <summary>
        /// X, Y and Z are parsed with the invariant culture, so a dot is the decimal separator
        /// whatever the machine locale.
        /// </summary>
        private static CellDto GetCell(string[] itemParts)
        {
            return new CellDto
                {
                    X = System.Convert.ToDouble(itemParts[2], CultureInfo.InvariantCulture),
                    Y = System.Convert.ToDouble(itemParts[3], CultureInfo.InvariantCulture),
                    Z = System.Convert.ToDouble(itemParts[4], CultureInfo.InvariantCulture),
                    I = System.Convert.ToInt32(itemParts[5]),
                    J = System.Convert.ToInt32(itemParts[6]),
                    K = System.Convert.ToInt32(itemParts[7])
                };
        }

        private void ProcessDataHeaders(string[] itemParts)
        {
            // Property columns start at field 13, after the cell, zone, subzone, facies, segment
            // and distance fields. The column number becomes the property's key, so data rows must
            // use the same layout. A repeated property name throws.
            for (int i = 13; i < itemParts.Length; i++)
            {
                var name = itemParts[i];
                var property = new PropertyDto { Name = name };
                gridDto.Properties = AddItem(gridDto.Properties, property);
                propertyIndex.Add(name, i);
                propertyItems.Add(i, new List<PropertyDataItem>());
            }
        }

        private void ProcessDataItem(string[] itemParts)
        {
            var cell = GetCell(itemParts);

            var wellName = itemParts[1];
            // A well takes its X and Y from the first row that names it; later rows for that well
            // only add values.
            if (!wells.ContainsKey(wellName))
            {
                var well = new WellDto
                    {
                        Name = wellName,
                        X = cell.X,
                        Y = cell.Y
                    };
                wells.Add(wellName, well);
            }

            // Each row yields one PropertyDataItem per property column, and all of them share one
            // CellDto. The lookups throw if a row has more columns than the header or names a
            // facies not listed on the FACIES line.
            for (int i = 13; i < itemParts.Length; i++)
            {
                var propertyDataItem = new PropertyDataItem
                    {
                        Cell = cell,
                        Well = wellName,
                        Zone = itemParts[8],
                        Subzone = itemParts[9],
                        Facies = itemParts[10],
                        FaciesNumber = this.faciesIndex[itemParts[10]],
                        Segment = itemParts[11],
                        Distance = System.Convert.ToDouble(itemParts[12], CultureInfo.InvariantCulture), 
                        Value = System.Convert.ToDouble(itemParts[i], CultureInfo.InvariantCulture)
                    };
                this.propertyItems[i].Add(propertyDataItem);
            }
        }
    }
}
