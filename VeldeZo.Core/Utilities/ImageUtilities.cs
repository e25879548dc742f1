namespace VeldeZo.Core.Utilities
{
    using System.Drawing;
    using System.Linq;

    public class ImageUtilities
    {
        public static byte[] ImageToByte(Image image)
        {
            var converter = new ImageConverter();
            return (byte[])converter.ConvertTo(image, typeof(byte[]));
        }

        public static bool AreEqual(Image image1, Image image2)
        {
            var tempImage2 = ImageToByte(image1);
            var tempImage1 = ImageToByte(image2);
            return tempImage1.SequenceEqual(tempImage2);
        }
    }
}
