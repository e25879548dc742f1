/*
 * Turns a System.Drawing.Image into a WPF BitmapImage for binding by saving the image into a
 * memory stream and loading that stream as the image source; any other input gives null.
 */
using System;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace VeldeZo.Components.GeologicalAnalysisWindow
{
    public class ImageToSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var img = value as System.Drawing.Image;
            if (img == null)
                return null;

            var stream = new MemoryStream();
            var format = img.RawFormat;

            // Looks for an installed encoder for the image's own format; with no match the image
            // is saved as PNG instead.
            var codec = ImageCodecInfo.GetImageEncoders().FirstOrDefault(x => x.FormatID == format.Guid);

            img.Save(stream, codec == null ? ImageFormat.Png : img.RawFormat);
            // Save leaves the position at the end of the stream, so it is rewound before
            // BitmapImage reads it.
            stream.Seek(0, SeekOrigin.Begin);

            var result = new BitmapImage(); // convert the stream to a bitmap image
            result.BeginInit();
            result.StreamSource = stream;
            result.EndInit();

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
