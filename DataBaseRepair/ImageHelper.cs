/*
 * Cuts an image into count equal slices, side by side when orderType is 1 and stacked for any
 * other value, and returns them as an ImageList whose ImageSize is one slice. Each slice is drawn
 * onto a fresh bitmap from its offset in the source.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DataBaseRepair
{
    /// <summary>
    /// 图像处理的辅助类
    /// </summary>
    public class ImageHelper
    {
        /// <summary>
        /// 把图像平均切成若干份,放入图像列表
        /// </summary>
        /// <param name="img">要切分的图像</param>
        /// <param name="count">份数</param>
        /// <param name="orderType">1：水平排版，2：垂直排版</param>
        /// <returns>切好的图像列表</returns>
        public static ImageList GetImageListByAverage(Image img, int count, int orderType)
        {
            // Integer division drops any remainder: a 100-pixel-wide image cut into 3 gives
            // 33-pixel slices, so the last column is not copied. A count of 0 throws
            // DivideByZeroException.
            Size size = orderType == 1 ? new Size(img.Width / count, img.Height) : new Size(img.Width, img.Height / count);
            ImageList list = new ImageList();
            //32位色深,保留透明度
            list.ColorDepth = ColorDepth.Depth32Bit;
            list.ImageSize = size;
            for (int i = 0; i < count; i++)
            {
                Bitmap part = new Bitmap(size.Width, size.Height);
                using (Graphics g = Graphics.FromImage(part))
                {
                    Point from = orderType == 1 ? new Point(i * size.Width, 0) : new Point(0, i * size.Height);
                    g.DrawImage(img, new Rectangle(Point.Empty, size), new Rectangle(from, size), GraphicsUnit.Pixel);
                }
                list.Images.Add(part);
            }
            return list;
        }
    }
}
