using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Nature.Common;
using Xunit;

namespace Nature.Tests
{
    public class ImageUtilTests
    {
        private static string Image(int width, int height, Color color, Color band)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            using (Bitmap bitmap = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(color);
                // a band across the middle rows, which the ignore flag does not skip
                g.FillRectangle(new SolidBrush(band), 0, height / 2, width, height / 6);
                bitmap.Save(file, ImageFormat.Png);
            }
            return file;
        }

        [Fact]
        public void Identical_images_score_one_and_different_ones_less()
        {
            string white = Image(30, 60, Color.White, Color.White);
            string banded = Image(30, 60, Color.White, Color.Black);

            Assert.Equal(1.0, ImageUtil.compareImage(white, Image(30, 60, Color.White, Color.White), false), 6);
            // the band fills one of the four rows compared when the top and bottom rows are ignored
            Assert.Equal(0.75, ImageUtil.compareImage(white, banded, true), 6);
        }

        [Fact]
        public void Images_of_different_sizes_are_not_compared()
        {
            Assert.Equal(-1, ImageUtil.compareImage(Image(30, 60, Color.White, Color.White), Image(30, 30, Color.White, Color.White), false));
        }
    }
}
