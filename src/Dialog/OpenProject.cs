/*
 * Checks a chosen folder and hands it to the shared project object. The OK button requires
 * Prjoect.ECT in the folder, closes the current project, and splits the full path into parent and
 * name.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ZenviTo.SystemPara;

namespace ZenviTo.Dialog
{
    /// <summary>
    /// 开启项目: picks the folder that holds Prjoect.ECT. On OK the open project is closed and
    /// prjPosition/prjName name the chosen folder; the caller then runs OpenExistProject.
    /// </summary>
    public partial class OpenProject : System.Windows.Forms.Form
    {
        public OpenProject()
        {
            InitializeComponent();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "项目文件 (Prjoect.ECT)|Prjoect.ECT|所有文件|*.*";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                textPath.Text = Path.GetDirectoryName(ofd.FileName);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string folder = textPath.Text.Trim();
            // Trailing separators are removed so GetFileName returns the folder name. For example,
            // "D:\Work\Demo\" gives prjPosition "D:\Work" and prjName "Demo". The length guard
            // keeps a lone "\" from becoming empty.
            if (folder.Length > 1)
                folder = folder.TrimEnd('\\', '/');
            if (folder == "" || !File.Exists(Path.Combine(folder, "Prjoect.ECT")))
            {
                MessageBox.Show("所选文件夹中没有项目文件 Prjoect.ECT", "提示信息");
                return;
            }
            folder = Path.GetFullPath(folder);
            // Runs only after the check passes, so a bad folder leaves the open project alone.
            StaticVar.PProject.CloseProject();
            StaticVar.PProject.prjPosition = Path.GetDirectoryName(folder);
            StaticVar.PProject.prjName = Path.GetFileName(folder);
            // Setting DialogResult closes the modal form and reports OK to the caller.
            this.DialogResult = DialogResult.OK;
        }
    }
}
