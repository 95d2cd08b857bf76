/*
 * Provides a small always-on-top panel that turns the numbering mode on and off through
 * StaticVar.setKey.
 */
using System;
using System.Windows.Forms;
using ZenviTo.SystemPara;

namespace ZenviTo.Dialog
{
    /// <summary>
    /// Numbering mode: 开始 sets StaticVar.setKey to the first number, and each element clicked
    /// meanwhile takes the number as its 值 (ControlBase.SetValue). Closing the form ends the mode.
    /// </summary>
    public class SetKeyFrm : Form
    {
        private NumericUpDown numKey;
        private Button btnStart;
        private Button btnEnd;

        public SetKeyFrm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.numKey = new System.Windows.Forms.NumericUpDown();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numKey)).BeginInit();
            this.SuspendLayout();
            // 
            // numKey
            // 
            this.numKey.Location = new System.Drawing.Point(12, 12);
            this.numKey.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numKey.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numKey.Name = "numKey";
            this.numKey.Size = new System.Drawing.Size(80, 21);
            this.numKey.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(100, 10);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(60, 25);
            this.btnStart.Text = "开始";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnEnd
            // 
            this.btnEnd.Location = new System.Drawing.Point(166, 10);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(60, 25);
            this.btnEnd.Text = "结束";
            this.btnEnd.Click += new System.EventHandler(this.btnEnd_Click);
            // 
            // SetKeyFrm
            // 
            this.ClientSize = new System.Drawing.Size(240, 45);
            this.Controls.Add(this.numKey);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnEnd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SetKeyFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置键";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SetKeyFrm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.numKey)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // numKey is limited to 1–255, so setKey is never 0 while the mode is on. Pressing 开始
            // again restarts from the number shown.
            StaticVar.setKey = (short)numKey.Value;
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void SetKeyFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, whether through 结束 or the title bar, so the mode always ends
            // with the window.
            StaticVar.setKey = 0;
        }
    }
}
