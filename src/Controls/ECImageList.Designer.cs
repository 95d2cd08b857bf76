using System.ComponentModel;
using System.Windows.Forms;

namespace ZenviTo.Controls
{
    public partial class ECImageList
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private FensaToImage ppControl;
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ECImageList));
            this.ppControl = new FensaToImage();
            this.ppControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ppControl.BackgroundImage")));
            this.ppControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ppControl.Location = new System.Drawing.Point(0, 0);
            this.ppControl.Name = "ppControl";
            this.ppControl.Size = new System.Drawing.Size(50, 50);
            this.ppControl.TabIndex = 0;
            this.ppControl.MouseLeave += new System.EventHandler(pControl_MouseLeave);
            this.ppControl.Paint += new System.Windows.Forms.PaintEventHandler(this.pControl_Paint);
            this.ppControl.Click += new System.EventHandler(this.pControl_Click);
            this.ppControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pControl_MouseMove);
            this.ppControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.pControl_KeyUp);
            this.ppControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ppControl_MouseDown);
            this.ppControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ppControl_MouseUp);
            this.ppControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pControl_KeyDown);
        }
        #endregion
    }
}
