namespace DataBaseRepair
{
    partial class TextPicButton
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.pic = new System.Windows.Forms.PictureBox();
            this.txt = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pic)).BeginInit();
            this.pic.SuspendLayout();
            this.SuspendLayout();
            // 
            // pic
            // 
            this.pic.Controls.Add(this.txt);
            this.pic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic.Location = new System.Drawing.Point(0, 0);
            this.pic.Name = "pic";
            this.pic.Size = new System.Drawing.Size(105, 33);
            this.pic.TabIndex = 0;
            this.pic.TabStop = false;
            this.pic.MouseLeave += new System.EventHandler(this.pic_MouseLeave);
            this.pic.Click += new System.EventHandler(this.pic_Click);
            this.pic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pic_MouseDown);
            this.pic.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pic_MouseUp);
            this.pic.MouseEnter += new System.EventHandler(this.pic_MouseEnter);
            // 
            // txt
            // 
            this.txt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txt.AutoSize = true;
            this.txt.BackColor = System.Drawing.Color.Fuchsia;
            this.txt.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.txt.ForeColor = System.Drawing.Color.Black;
            this.txt.Location = new System.Drawing.Point(26, 9);
            this.txt.Name = "txt";
            this.txt.Size = new System.Drawing.Size(57, 12);
            this.txt.TabIndex = 2;
            this.txt.Text = "开始导出";
            this.txt.MouseLeave += new System.EventHandler(this.txt_MouseLeave);
            this.txt.Click += new System.EventHandler(this.txt_Click);
            this.txt.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txt_MouseDown);
            this.txt.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txt_MouseUp);
            this.txt.MouseEnter += new System.EventHandler(this.txt_MouseEnter);
            // 
            // TextPicButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pic);
            this.Name = "TextPicButton";
            this.Size = new System.Drawing.Size(105, 33);
            this.Load += new System.EventHandler(this.TextPicButton_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pic)).EndInit();
            this.pic.ResumeLayout(false);
            this.pic.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pic;
        private System.Windows.Forms.Label txt;
    }
}
