/*
 * A title strip that drags its parent with the left mouse button and shows the parent's text as
 * its caption. MouseDown records the grab point inside the panel and sets topBlnMoving. MouseMove
 * then shifts Parent by the pointer's offset from that point, and a left MouseUp clears the flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DataBaseRepair
{
    public partial class TitlePanel : System.Windows.Forms.UserControl
    {

        int   topMouseDownX;   int   topMouseDownY;
        public   bool   topBlnMoving   =   false;
        private Image topBackgroundBitmap=null;

        public TitlePanel()
        {
            InitializeComponent();
          
        }

        private void TitlePanel_Load(object sender, EventArgs e)
        {
            // Parent must be set by load time; the caption is copied once, not kept in step.
            this.txt.Text = this.Parent.Text;
        }


        #region 方法区
        private   void   TitlePanel_MouseDown(object sender, MouseEventArgs e)
        {
            //判断底部工作区是否是鼠标左键按下
            if (e.Button != MouseButtons.Left)
                return;
           //底部区域可以实现鼠标移动
            topBlnMoving = true;
            topMouseDownX = e.X;
            topMouseDownY = e.Y;
        }

        /// <summary>
        /// The panel moves with its parent, so after each shift the pointer is back at the grab
        /// point. For example, grabbed at (100, 10), a move to (105, 12) shifts Parent by (5, 2).
        /// </summary>
        private   void   TitlePanel_MouseMove(object sender, MouseEventArgs e)
        {
            //判断是否已经鼠标移动,如果已经向移动则改变整个屏幕的位置
            if (topBlnMoving)
                this.Parent.Location = new Point(this.Parent.Location.X + (e.X - topMouseDownX), this.Parent.Location.Y + (e.Y - topMouseDownY));
        }

        private   void   TitlePanel_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                //移动结束
                topBlnMoving = false;

        }


        #endregion

       

        private void TitlePanel_Paint(object sender, PaintEventArgs e)
        {
        }
    }
}
