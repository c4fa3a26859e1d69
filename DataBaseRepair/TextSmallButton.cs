/*
 * A small push button, 55 by 22, drawn from three frames of the btn_05 image: frame 0 idle, 1
 * hovered, 2 held with the left button. The frames come as an ImageList from
 * ImageHelper.GetImageListByAverage, asked for 3 parts with orderType 2. Every mouse override
 * swaps Image and then reapplies the stored transparency colour through MakeTransparent. That call
 * does nothing while the colour is Color.Empty, as it stays until outside code sets one. A left
 * release inside the button restores frame 0 and raises ButtonClick, apart from the Button's own
 * Click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.Utils;


namespace DataBaseRepair
{
    public class TextSmallButton : Button
    {
        //用于存储事件
        public event EventHandler ButtonClick;

        //内部_来存储颜色
        private Color backColor;

        internal ImageList images = new ImageList();

        public TextSmallButton()
        {
            this.BackColor = Color.Transparent;
            // Set before CreateImages, which reads Width and Height.
            this.Size = new System.Drawing.Size(55, 22);
            this.Font = new Font("宋体", 9, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.ForeColor =System.Drawing.Color.FromArgb(102, 118, 129);
            //创建图像集
            this.CreateImages(Properties.Resources.btn_05, 2);
            //设置为当前图像
            this.Image = this.images.Images[0];
        }

        /// <summary>
        /// 创建所需的图像集
        /// </summary>
        /// <param name="img"></param>
        /// <param name="orderType">1：水平排版，2：垂直排版</param>
        protected void CreateImages(Image img, int orderType)
        {
            this.images = new ImageList();
            //设置图片集中的每个图片的大小
            this.images.ImageSize = new Size(this.Width , this.Height );
            // The ImageList returned here replaces the one created above, so the handlers see
            // whatever that helper returns; they need at least three images.
            images = ImageHelper.GetImageListByAverage(img, 3, orderType);
        }


        /// <summary>
        /// 根据接收的类型控制是否将图像显示在指定的界面上
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new Image Image
        {
            get
            {
                return base.Image;
            }
            set
            {
                base.Image = value;
            }

        }

        #region"重写鼠标一系列事件方法"
        /// <summary>
        /// 鼠标放置
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            //将处于光标放置可控件状态的图像设置为背景
            this.Image = this.images.Images[1];
            // Reapplies the colour to the frame just shown, since each event shows a different
            // image.
            this.MakeTransparent(backColor);
        }

        /// <summary>
        /// 鼠标离开
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            //将处于普通状态的图像设置为背景
            this.Image = this.images.Images[0];
            this.MakeTransparent(backColor);
        }

        /// <summary>
        /// 鼠标按下抬起
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            //判断是否是鼠标左键按下
            if (e.Button != MouseButtons.Left)
                return;
            //将处于按下状态的图像设置为背景
            this.Image = this.images.Images[2];
            this.MakeTransparent(backColor);
        }

        /// <summary>
        /// 鼠标抬起
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // 判断是否是鼠标左键抬起
            if (e.Button != MouseButtons.Left)
                return;
            //获取键引起你的矩形
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            //判断鼠标抬起时的位置是否在矩形区域内部
            if (rect.Contains(new Point(e.X, e.Y)))
            {
                // A release inside the client area counts as a click: at 55 by 22, a release at
                // (40, 10) raises ButtonClick, while one at (60, 10) only restores frame 0.
                this.Image = this.images.Images[0];
                this.MakeTransparent(backColor);
                this.RaiseButtonClick();
            }
            else
            {
                //将处于普通状态的图像设置为背景
                this.Image = this.images.Images[0];
                this.MakeTransparent(backColor);
            }
        }
        #endregion

        /// <summary>
        /// 触发事件
        /// </summary>
        private void RaiseButtonClick()
        {
            // With no subscribers the event field is null, so the check keeps a click from
            // throwing.
            if (this.ButtonClick != null)
                this.ButtonClick(this, EventArgs.Empty);
        }

        /// <summary>
        /// 重画图像功能
        /// </summary>
        /// <param name="bColor"></param>
        public void MakeTransparent(Color bColor)
        {
            // Stored first so later mouse events reuse it; storing Color.Empty here stops all
            // recolouring.
            this.backColor = bColor;
            if (this.backColor == Color.Empty)
                return;
            // Only a Bitmap can be changed, and Bitmap.MakeTransparent alters that image in place.
            Bitmap bitmap = this.Image as Bitmap;
            if (bitmap != null)
                bitmap.MakeTransparent(this.backColor);
        }

    }
}
