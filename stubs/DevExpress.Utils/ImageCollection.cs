// Stand-in for ImageCollection of a commercial UI suite (namespace DevExpress.Utils), which no
// package registry here serves. Written from its callers in DataBaseRepair, with only the
// members they call: it cuts an image strip top down into frames of ImageSize.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils
{
    public class ImageCollection
    {
        private readonly List<Image> images = new List<Image>();

        public ImageCollection()
        {
            ImageSize = new Size(16, 16);
        }

        /// <summary>
        /// The size of each frame cut from a strip.
        /// </summary>
        public Size ImageSize { get; set; }

        public List<Image> Images
        {
            get { return images; }
        }

        /// <summary>
        /// Cuts the strip from the top down into as many whole frames of ImageSize as it holds.
        /// </summary>
        public void AddImageStripVertical(Image strip)
        {
            for (int y = 0; y + ImageSize.Height <= strip.Height; y += ImageSize.Height)
            {
                Bitmap frame = new Bitmap(ImageSize.Width, ImageSize.Height);
                using (Graphics g = Graphics.FromImage(frame))
                {
                    Rectangle area = new Rectangle(0, 0, ImageSize.Width, ImageSize.Height);
                    g.DrawImage(strip, area, new Rectangle(0, y, ImageSize.Width, ImageSize.Height), GraphicsUnit.Pixel);
                }
                images.Add(frame);
            }
        }

        public void Clear()
        {
            images.Clear();
        }
    }
}
