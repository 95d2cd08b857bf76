/*
 * Lists the project's class-1 pages as "ID:名称" entries and writes the chosen ID back to the
 * project as its home page.
 */
using System;
using System.Windows.Forms;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;

namespace ZenviTo.Dialog
{
    /// <summary>
    /// Sets StaticVar.PProject.HomePage to the ID of one of the project's pages (class 1). The save
    /// writes that page as Web/index.html and keeps the ID as HomeID.
    /// </summary>
    public class SetHomePage : Form
    {
        private ComboBox cmbPage;
        private Button btnOK;

        public SetHomePage()
        {
            InitializeComponent();
            foreach (PageWindow page in StaticVar.PProject.pageList)
            {
                if (page.OperArea._Class == 1)
                {
                    cmbPage.Items.Add(page.OperArea._ID + ":" + page.OperArea.名称);
                    // Preselects the entry for the current home page; if no listed page has that
                    // ID, nothing is selected and 确定 leaves HomePage as it was.
                    if (page.OperArea._ID == StaticVar.PProject.HomePage)
                        cmbPage.SelectedIndex = cmbPage.Items.Count - 1;
                }
            }
        }

        private void InitializeComponent()
        {
            this.cmbPage = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmbPage
            // 
            this.cmbPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPage.Location = new System.Drawing.Point(12, 12);
            this.cmbPage.Name = "cmbPage";
            this.cmbPage.Size = new System.Drawing.Size(180, 20);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(200, 10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(60, 25);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // SetHomePage
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(272, 46);
            this.Controls.Add(this.cmbPage);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetHomePage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置主页";
            this.ResumeLayout(false);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cmbPage.SelectedItem != null)
            {
                string item = cmbPage.SelectedItem.ToString();
                // The ID is the text before the first colon, so a name that contains colons still
                // parses: "3:首页" gives 3.
                StaticVar.PProject.HomePage = Convert.ToInt32(item.Substring(0, item.IndexOf(':')));
            }
            this.Close();
        }
    }
}
