using System;
using System.IO;
using System.Windows.Forms;
using ZenviTo.SystemPara;

namespace ZenviTo.Dialog
{
    /// <summary>
    /// 导出页面: saves the current page under a name into the project's PageImage folder, where
    /// SaveXMLpage also writes the page's pictures.
    /// </summary>
    public partial class SavePages : Form
    {
        public SavePages()
        {
            InitializeComponent();
            this.textName.Text = StaticVar.PProject.currPage.OperArea.名称;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The name becomes a file name, so it must be one.
            if (textName.Text == "" || textName.Text.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageBox.Show("请输入有效的文件名称");
                this.DialogResult = DialogResult.None;
                return;
            }
            string path = Path.Combine(StaticVar.PProject.prjPosition, StaticVar.PProject.prjName);
            path = Path.Combine(path, "PageImage");
            StaticVar.PProject.currPage.SaveXMLpage(Path.Combine(path, textName.Text + ".xml"));
            this.DialogResult = DialogResult.OK;
        }
    }
}
