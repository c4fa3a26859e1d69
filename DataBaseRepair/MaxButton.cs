/*
 * Maximize-button variant, with frames of 28 by 17 pixels cut top to bottom from the btn_max
 * strip.
 */
using System.Drawing;
using DevExpress.Utils;

namespace DataBaseRepair
{
    public class MaxButton : BaseButton
    {
        /// <summary>
        /// 创建图片显示状态方法
        /// </summary>
        protected override void CreateImages()
        {
            
            this.images = new ImageCollection();
            this.images.ImageSize = new Size(28, 17);
            this.images.AddImageStripVertical(Properties.Resources.btn_max);

        }

        //0--变大化初始化，1--变小
        public void changeStatus(int intStatus)
        {
            // Only 1 acts, reloading the same btn_max strip; the frame on screen changes at the
            // next mouse event.
            if (intStatus == 1)
            {
                this.images.Clear();
                this.images.AddImageStripVertical(Properties.Resources.btn_max);
            }
        }
    }
}
