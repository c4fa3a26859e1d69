/*
 * Close-button variant of the three-frame picture button, with frames of 29 by 17 pixels cut top
 * to bottom from the btn_close strip.
 */
using System.Drawing;
using DevExpress.Utils;

namespace DataBaseRepair
{
    public class CloseButton : BaseButton
    {
        /// <summary>
        /// 创建图片显示状态方法
        /// </summary>
        protected override void CreateImages()
        {
            
            this.images = new ImageCollection();
            this.images.ImageSize = new Size(29, 17);
            this.images.AddImageStripVertical(Properties.Resources.btn_close);

        }
    }
}
