/*
 * Scores how alike two images of the same size are, as 1 minus their average per-pixel colour
 * difference. A score of 1.0 means identical RGB values, and 0.0 means every channel is at the
 * opposite extreme. Each image is split into a grid of 6 rows by 3 columns of blocks. Every block
 * yields its mean difference, and the blocks are averaged with equal weight. Images of different
 * sizes return -1.
 */
using System;
using System.Drawing;

namespace Nature.Common
{
    public class ImageUtil
    {
        public static double compareImage(string imgurl1, string imgurl2, bool ignore)
        {
            // 加载两张图片
            using (Bitmap image1 = new Bitmap(imgurl1))
            using (Bitmap image2 = new Bitmap(imgurl2))
            {
                // 确保两张图片大小相同
                if (image1.Width != image2.Width || image1.Height != image2.Height)
                {
                    Console.WriteLine("图片大小不同，无法比较。");
                    return -1;
                }

                    //将图片分割成方块
                    int rows = 6;
                    int cols = 3;
                    // Integer division: for a 100×50 image the blocks are 33×8, so column 99 and
                    // rows 48 and 49 are never compared.
                    int regionWidth = image1.Width / cols;
                    int regionHeight = image1.Height / rows;
               
                   double res= CalculateSimilarityWithPartition(image1, image2, rows, cols, regionWidth, regionHeight, ignore);
                    Console.WriteLine("两张图片的相似度为: " + res);

                return res;
            }
        }
      
        private static double CalculateSimilarityWithPartition(Bitmap image1, Bitmap image2, int rows, int cols, int regionWidth, int regionHeight, bool ignore)
        {
            double totalDifference = 0.0;

            // 遍历每个方块
            for (int row = 0; row < rows; row++)
            {
                // With ignore set, the top and bottom rows of blocks are skipped, and the divisor
                // drops from 18 blocks to 12.
                if (ignore && (row == 0 || row == rows - 1)) continue;
                for (int col = 0; col < cols; col++)
                {
                    int startX = col * regionWidth;
                    int startY = row * regionHeight;

                    // 计算方块的相似度
                    double regionDifference = CalculateRegionDifference(image1, image2, startX, startY, regionWidth, regionHeight);
                    totalDifference += regionDifference;
                }
            }

            // 计算整体相似度
            double totalRegions = (ignore ? rows - 2 : rows) * cols;
            double similarity = totalDifference / totalRegions;

            // 返回百分比表示的相似度
            return 1.0 - similarity;
        }
       
        private static double CalculateRegionDifference(Bitmap image1, Bitmap image2, int startX, int startY, int regionWidth, int regionHeight)
        {
            double result = 0;          
            for (int y = startY; y < startY + regionHeight; y++)
            {
                for (int x = startX; x < startX + regionWidth; x++)
                {
                    Color pixel1 = image1.GetPixel(x, y);
                    Color pixel2 = image2.GetPixel(x, y);
                    // 计算像素的色彩差异
                    double differenceR = Math.Abs(pixel1.R - pixel2.R) / 255.0;
                    double differenceG = Math.Abs(pixel1.G - pixel2.G) / 255.0;
                    double differenceB = Math.Abs(pixel1.B - pixel2.B) / 255.0;
                    // 计算差异值
                    double difference = (differenceR + differenceG + differenceB) / 3.0;
                    result += difference;
                }
            }

            // 计算区域的平均差异值
            int totalPixels = regionWidth * regionHeight;
            // An image under 3 pixels wide or 6 pixels high gives blocks of zero size, so this
            // becomes 0.0/0 and the score is NaN.
            return result / totalPixels;
        }
    }
}
