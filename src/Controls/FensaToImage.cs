/*
 * Provides a plain 80x80 user control that stretches its background image over its area, with an
 * auto-sized transparent label at the top-left corner for text shown over that image. It carries
 * no logic beyond designer setup.
 */
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;
using System.Windows.Forms;
using System.Drawing;

namespace ZenviTo.Controls
{
    public class FensaToImage : System.Windows.Forms.UserControl
    {
        #region 向导生成代码
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Public so that code outside the control can set the caption text directly.
        /// </summary>
        public Label txtLabel;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.txtLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtLabel
            // 
            this.txtLabel.AutoSize = true;
            this.txtLabel.BackColor = System.Drawing.Color.Transparent;
            this.txtLabel.Location = new System.Drawing.Point(0, 0);
            this.txtLabel.Name = "txtLabel";
            this.txtLabel.Size = new System.Drawing.Size(0, 12);
            this.txtLabel.TabIndex = 0;
            // 
            // FensaToImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.txtLabel);
            this.Name = "FensaToImage";
            this.Size = new System.Drawing.Size(80, 80);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
        public FensaToImage()
        {
            
            InitializeComponent();
            
        }
    }
}
