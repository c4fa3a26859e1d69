/*
 * A user control that draws a button from a picture box filling the control, with a centred label
 * on top. Frames are cut top to bottom from BackgroundImage at the control's current size: frame 0
 * idle, 1 hovered, 2 held with the left button. The label and the picture box each carry their own
 * mouse handlers, and both swap the picture box's frame, so the hover look holds while the pointer
 * is over the text. A click on either child raises this control's Click with the control as
 * sender. Text, Font and ForeColor read and write the label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DataBaseRepair
{
    public partial class TextPicButton : System.Windows.Forms.UserControl
    {
        //用于接收事件
        public new event EventHandler Click;
        public Font _txtFont;
        /// <summary>
        /// Starts empty, so Load builds it; CreateImages rebuilds it whenever BackgroundImage is
        /// set.
        /// </summary>
        internal ImageCollection images = new ImageCollection();
        /// <summary>
        /// Backing store for BackgroundImage; it defaults to the btn01 strip, so a control with no
        /// image set still gets frames.
        /// </summary>
        public Image _Images = Properties.Resources.btn01;
        public TextPicButton()
        {
            InitializeComponent();
            this.BackColor = System.Drawing.Color.Transparent;
            this.pic.BackColor = System.Drawing.Color.Transparent;
            // These replace the designer's Fuchsia label background; the lines below replace its
            // font and black text with bold 9-point white.
            this.txt.BackColor = System.Drawing.Color.Transparent;
            this.txt.BackColor = System.Drawing.Color.Transparent;
            this.txt.Font = new Font("宋体", 9, FontStyle.Bold , System.Drawing.GraphicsUnit.Point, 134);
            this.txt.ForeColor = System.Drawing.Color.FromArgb( 255, 255, 255);
        }

        /// <summary>
        /// Frames are built here only when fewer than three exist. A strip set earlier through
        /// BackgroundImage is kept, while the untouched empty collection is rebuilt at the size the
        /// control has at load.
        /// </summary>
        private void TextPicButton_Load(object sender, EventArgs e)
        {
            #region"对象的创建"
            //设置图片控件的宽和高
            this.pic.Width = this.Width;
            this.pic.Height = this.pic.Height;
            //如果图像集合是空引用
            if (this.images == null)
            {
                //创建图像集
                this.CreateImages();
            }
            else//如果不是空引用则取出图像集中的图像数量
            {
                //取出图像集中的图像数量
                if (this.images.Images.Count > 2)
                {
                }
                else
                {
                    //创建图像集
                    this.CreateImages();
                }
            }
            //将普通状态的图像设置为当前图像
            this.pic.Image = this.images.Images[0];
            #endregion
        }



        public override string Text
        {
            get
            {
                return this.txt.Text;
            }
            set
            {
                this.txt.Text = value;
                // Recentres after the text changes, because the auto-sized label has a new width.
                // For a 105 by 33 control and a 57 by 12 label, it lands at ((105-57)/2,
                // (33-12)/2) = (24, 10), with integer division dropping the half pixel.
                this.txt.Location = new Point((this.Width - this.txt.Width) / 2, (this.Height - this.txt.Height) / 2);
            }
        }


        public override System.Drawing.Font Font
        {
            get
            {
                return this.txt.Font;
            }
            set
            {
                this.txt.Font = value;
            }
        }

        public override System.Drawing.Color ForeColor
        {
            get
            {
                return this.txt.ForeColor;
            }
            set
            {
                    this.txt.ForeColor = value;
            }
        }

        public override System.Drawing.Image BackgroundImage
        {
            get
            {
                return this._Images;
            }
            set
            {
                // Setting the image rebuilds the frames at the current size and shows frame 0 at
                // once, so set the control's final size first. The value does not go to the base
                // property, so the control itself paints no background from it.
                this._Images = value;
                CreateImages();
                //将普通状态的图像设置为当前图像
                this.pic.Image = this.images.Images[0];

            }
        }


        #region"创建图像集"
        /// <summary>
        /// 创建包含四种状态图片的方法
        /// </summary>
        public void CreateImages()
        {
            this.images = new ImageCollection();
            //设置图像集中每幅图像的大小
            this.images.ImageSize = new Size(this.Width, this.Height);
            // Reads through the BackgroundImage property, that is, _Images.
            images.AddImageStripVertical(this.BackgroundImage);
            // The label is recentred here too, since both the frames and the label position follow
            // the control's size.
            this.txt.Location = new Point((this.Width - this.txt.Width) / 2, (this.Height - this.txt.Height) / 2);
        }
        #endregion



        #region"文本即事件"

        #region"鼠标按下时的图像"
        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_MouseDown(object sender, MouseEventArgs e)
        {
            //判断是否是鼠标左键按下
            if (e.Button != MouseButtons.Left)
                return;
            //将处于按下状态的图像设置为背景
            this.pic.Image = this.images.Images[2];
        }
        #endregion
        #region"鼠标从控件上离开时的图像"
        /// <summary>
        /// 将处于普通状态的图像作为控件的背景
        /// </summary>
        private void txt_MouseLeave(object sender, EventArgs e)
        {
            //将处于普通状态的图像设置为背景
            this.pic.Image = this.images.Images[0];
        }
        #endregion
        #region"鼠标放置在控件上时的图像"
        /// <summary>
        /// 将处于鼠标放置在控件状态的图像作为控件的背景
        /// </summary>
        private void txt_MouseEnter(object sender, EventArgs e)
        {
            //将处于光标放置可控件状态的图像设置为背景
            this.pic.Image = this.images.Images[1];
        }
        #endregion
        #region"鼠标抬起时的图像"
        /// <summary>
        /// 将处于光标抬起时状态的图像作为控件在线背景方法
        /// </summary>
        private void txt_MouseUp(object sender, MouseEventArgs e)
        {
            // 判断是否是鼠标左键抬起
            if (e.Button != MouseButtons.Left)
                return;
            //获取键引起你的矩形
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            //判断鼠标抬起时的位置是否在矩形区域内部
            if (rect.Contains(new Point(e.X, e.Y)))
            {
                // Either branch shows frame 0; the Click event is raised by txt_Click and
                // pic_Click, not by this test.
                this.pic.Image = this.images.Images[0];
            }
            else
            {
                //将处于普通状态的图像设置为背景
                this.pic.Image = this.images.Images[0];
            }
        }
        #endregion
        #endregion


        #region"图片即事件"
        #region"鼠标按下时的图像"
        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pic_MouseDown(object sender, MouseEventArgs e)
        {
            //判断是否是鼠标左键按下
            if (e.Button != MouseButtons.Left)
                return;
            //将处于按下状态的图像设置为背景
            this.pic.Image = this.images.Images[2];
        }
        #endregion
        #region"鼠标放置在控件上时的图像"
        /// <summary>
        /// 将处于鼠标放置在控件状态的图像作为控件的背景
        /// </summary>
        private void pic_MouseEnter(object sender, EventArgs e)
        {
            //将处于光标放置可控件状态的图像设置为背景
            this.pic.Image = this.images.Images[1];
        }
        #endregion
        #region"鼠标抬起时的图像"
        /// <summary>
        /// 将处于光标抬起时状态的图像作为控件在线背景方法
        /// </summary>
        private void pic_MouseUp(object sender, MouseEventArgs e)
        {
            // 判断是否是鼠标左键抬起
            if (e.Button != MouseButtons.Left)
                return;
            //获取键引起你的矩形
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            //判断鼠标抬起时的位置是否在矩形区域内部
            if (rect.Contains(new Point(e.X, e.Y)))
            {
                // A left release anywhere restores frame 0; pic_Click raises Click.
                this.pic.Image = this.images.Images[0];
            }
            else
            {
                //将处于普通状态的图像设置为背景
                this.pic.Image = this.images.Images[0];
            }
        }
        #endregion
        #region"鼠标从控件上离开时的图像"
        /// <summary>
        /// 将处于普通状态的图像作为控件的背景
        /// </summary>
        private void pic_MouseLeave(object sender, EventArgs e)
        {
            //将处于普通状态的图像设置为背景
            this.pic.Image = this.images.Images[0];
        }
        #endregion
        #endregion

        #region"事件处理"
        /// <summary>
        /// 触发事件
        /// </summary>
        private void RaiseClick()
        {
            // Click is null when nobody has subscribed, hence the check.
            if (Click != null)
                Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// Clicks on the label are reported as clicks on the whole control, with the control rather
        /// than the label as sender.
        /// </summary>
        private void txt_Click(object sender, EventArgs e)
        {
            if (Click != null)
            {
                Click(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Click is declared new, so subscribers added through this type hear only these raises,
        /// not the base Control's Click.
        /// </summary>
        private void pic_Click(object sender, EventArgs e)
        {
            if (Click != null)
            {
                Click(this, EventArgs.Empty);
            }
        }
        #endregion





    }
}
