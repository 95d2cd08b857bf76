/*
 * Builds the whole about box in its constructor: one label with the editor version and one button
 * that closes the box. The version is read once from StaticVar.EditorVersion when the box is
 * created, so an instance keeps the value it was built with.
 */
using System.Windows.Forms;
using ZenviTo.SystemPara;

namespace ZenviTo.Dialog
{
    /// <summary>
    /// 关于: the editor version.
    /// </summary>
    public class About : System.Windows.Forms.Form
    {
        private Label labelVersion;
        private Button btnOK;

        public About()
        {
            this.labelVersion = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(20, 20);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Text = "ZenviTo 页面编辑器  版本 " + StaticVar.EditorVersion;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(190, 55);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.Text = "确定";
            this.AcceptButton = this.btnOK;
            // btnOK is also the cancel button, so Esc clicks it too and the box closes with
            // DialogResult.OK either way.
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(285, 95);
            this.Controls.AddRange(new Control[] { this.labelVersion, this.btnOK });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "关于";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
