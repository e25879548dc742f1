/*
 * Serializes images to bytes with ImageConverter; AreEqual reports equality only when both images
 * serialize to identical byte sequences.
 */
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
            var bytes1 = ImageToByte(image1);
            var bytes2 = ImageToByte(image2);
            return bytes2.SequenceEqual(bytes1);
        }
    }
}
