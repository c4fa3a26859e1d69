/*
 * Picture-box buttons that swap among three frames held in images: frame 0 while idle, 1 while
 * hovered and 2 while the left button is held down. Subclasses fill images in CreateImages, which
 * the constructor calls before showing frame 0, so a subclass must leave at least three frames
 * there. The mouse overrides pick the frame, and a left release inside the control's bounds raises
 * ButtonClick after frame 0 is restored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DataBaseRepair
{
    /// <summary>
    /// 基类
    /// </summary>
    public class BaseButton : PictureBox
    {
        //用于存储事件
        public event EventHandler ButtonClick;

        //内部_来存储颜色
        private Color backColor;

        internal ImageCollection images = new ImageCollection();

        public BaseButton()
        {

            this.BackColor = Color.Transparent;
            // AutoSize makes the box take the size of the frame it shows, so the control is as
            // large as one frame of the strip.
            this.SizeMode = PictureBoxSizeMode.AutoSize;
            //创建图像集
            this.CreateImages();
            //设置为当前图像
            this.Image = this.images.Images[0];
        }

        /// <summary>
        /// 创建图像集方法
        /// </summary>
        protected virtual void CreateImages()
        { 
        }

        /// <summary>
        /// 根据接收的类型控制是否将图像显示在指定的界面上
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
        }

        //鼠标从控件上移开时的图像
        /// <summary>
        /// 鼠标离开
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            //将处于普通状态的图像设置为背景
            this.Image = this.images.Images[0];
        }
        //鼠标按下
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
        }

        /// <summary>
        /// 鼠标抬起
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Only the left button drives the frames; a right or middle release leaves whatever
            // frame is showing.
            base.OnMouseUp(e);
            // 判断是否是鼠标左键抬起
            if (e.Button != MouseButtons.Left)
                return;
            //获取键引起你的矩形
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            //判断鼠标抬起时的位置是否在矩形区域内部
            if (rect.Contains(new Point(e.X, e.Y)))
            {
                // A release inside the client rectangle counts as a click, while a release after
                // dragging off the control only restores frame 0, which cancels the press. Frame 0
                // is set before ButtonClick is raised, so the button is drawn idle while handlers
                // run.
                this.Image = this.images.Images[0];
                this.RaiseButtonClick();
            }
            else
            {
                //将处于普通状态的图像设置为背景
                this.Image = this.images.Images[0];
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

    }
}
