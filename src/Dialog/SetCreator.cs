/*
 * Edits the three Creator settings in StaticVar. The constructor copies their current values into
 * the check box and the two text boxes, and 确定 writes all three back and closes. Closing the
 * window any other way leaves StaticVar unchanged.
 */
using System;
using System.Windows.Forms;
using ZenviTo.SystemPara;

namespace ZenviTo.Dialog
{
    /// <summary>
    /// Sets StaticVar.creatorValue, creatorIP and creatorPort, which the build puts in front of the
    /// 按下/松开 events of classes 10, 11 and 16, and which the save keeps.
    /// </summary>
    public class SetCreator : Form
    {
        private CheckBox chkCreator;
        private TextBox txtIP;
        private TextBox txtPort;
        private Label label1;
        private Label label2;
        private Button btnOK;

        public SetCreator()
        {
            InitializeComponent();
            chkCreator.Checked = StaticVar.creatorValue;
            txtIP.Text = StaticVar.creatorIP;
            txtPort.Text = StaticVar.creatorPort;
        }

        private void InitializeComponent()
        {
            this.chkCreator = new System.Windows.Forms.CheckBox();
            this.txtIP = new System.Windows.Forms.TextBox();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkCreator
            // 
            this.chkCreator.AutoSize = true;
            this.chkCreator.Location = new System.Drawing.Point(12, 12);
            this.chkCreator.Name = "chkCreator";
            this.chkCreator.Text = "启用Creator";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 43);
            this.label1.Text = "IP地址";
            // 
            // txtIP
            // 
            this.txtIP.Location = new System.Drawing.Point(70, 40);
            this.txtIP.Name = "txtIP";
            this.txtIP.Size = new System.Drawing.Size(130, 21);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 72);
            this.label2.Text = "端口";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(70, 69);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(130, 21);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(125, 100);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // SetCreator
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(215, 137);
            this.Controls.Add(this.chkCreator);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtIP);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetCreator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置Creator";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With Creator on, the address goes into every generated command, so it must be valid.
            if (chkCreator.Checked)
            {
                // Both checks run before any assignment, so a rejected address or port leaves all
                // three settings unchanged and keeps the dialog open for correction.
                if (!StaticVar.ValidateIP(txtIP.Text))
                {
                    MessageBox.Show("IP地址格式不正确");
                    return;
                }
                if (!StaticVar.ValidatePort(txtPort.Text))
                {
                    MessageBox.Show("端口应为数字，如：8080");
                    return;
                }
            }
            // With the box cleared, the IP and port text is stored without any check.
            StaticVar.creatorValue = chkCreator.Checked;
            StaticVar.creatorIP = txtIP.Text;
            StaticVar.creatorPort = txtPort.Text;
            this.Close();
        }
    }
}
