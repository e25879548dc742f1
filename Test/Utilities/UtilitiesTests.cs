/*
 * Checks two helpers: image comparison on small bitmaps filled with one color, and lookup of
 * resources embedded in the calling assembly by full resource name.
 */
namespace CognitiveIntelligence.Test.Utilities
{
    using System.Drawing;
    using System.IO;

    using VeldeZo.Core.Utilities;

    using NUnit.Framework;

    [TestFixture]
    public class UtilitiesTests
    {
        [Test]
        public void Images_are_equal_for_the_same_picture_and_not_for_a_different_one()
        {
            // Two separate bitmaps of the same color must compare equal, so the comparison goes by
            // content rather than by reference.
            using (var picture = Fill(Color.Red))
            using (var samePicture = Fill(Color.Red))
            using (var otherPicture = Fill(Color.Blue))
            {
                Assert.That(ImageUtilities.AreEqual(picture, samePicture), Is.True);
                Assert.That(ImageUtilities.AreEqual(picture, otherPicture), Is.False);
            }
        }

        [Test]
        public void GetEmbeddedFile_gives_a_resource_of_the_calling_assembly_and_null_for_a_name_it_does_not_hold()
        {
            using (var reader = new StreamReader(EmbeddedFileUtilities.GetEmbeddedFile("CognitiveIntelligence.Test.Utilities.Embedded.txt")))
            {
                // Trim drops any line break at the end of the embedded file.
                Assert.That(reader.ReadToEnd().Trim(), Is.EqualTo("An embedded file."));
            }

            // A name the assembly does not hold returns null rather than throwing.
            Assert.That(EmbeddedFileUtilities.GetEmbeddedFile("CognitiveIntelligence.Test.Utilities.Missing.txt"), Is.Null);
        }

        /// <summary>
        /// A 4 by 4 bitmap cleared to one color. The Graphics is disposed before returning, and the
        /// caller disposes the bitmap.
        /// </summary>
        private static Bitmap Fill(Color color)
        {
            var bitmap = new Bitmap(4, 4);
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(color);
            }

            return bitmap;
        }
    }
}
