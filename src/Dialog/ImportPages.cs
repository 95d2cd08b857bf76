/*
 * Reads an exported page file, checks that its ID and name are free in the open project, and
 * copies its pictures into the project's Image folder. Only then does it load the page node into
 * the project and add it to the solution tree. Finally it shows the new page's window in the dock
 * panel and closes the dialog with OK. Browsing starts in the project's PageImage folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;

namespace ZenviTo.Dialog
{
    /// <summary>
    /// 导入页面: adds a page exported by 导出页面 to the project, with its elements and pictures,
    /// unless its ID or name is already used.
    /// </summary>
    public partial class ImportPages : Form
    {
        public ImportPages()
        {
            InitializeComponent();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            string path = Path.Combine(StaticVar.PProject.prjPosition, StaticVar.PProject.prjName);
            openFileDialog1.InitialDirectory = Path.Combine(path, "PageImage");
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textPath.Text = openFileDialog1.FileName;
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            if (!File.Exists(textPath.Text))
            {
                MessageBox.Show("请选择导出的页面文件");
                return;
            }
            XmlDocument doc = new XmlDocument();
            // With no resolver, the loader fetches no external DTDs or entities.
            doc.XmlResolver = null;
            doc.Load(textPath.Text);
            XmlNode page = doc.SelectSingleNode("PageList/Page");
            // An ID outside 0–255 or a missing attribute throws here, before any file is copied.
            byte id = Convert.ToByte(page.Attributes.GetNamedItem("ID").InnerText);
            string name = page.Attributes.GetNamedItem("名称").InnerText;
            if (!StaticVar.PProject.CheckVaildPageID(id) || StaticVar.PProject.FindPageName(name))
            {
                MessageBox.Show("页面ID[" + id + "]或名称[" + name + "]已经使用，不能导入。");
                return;
            }
            // The export wrote the pictures beside the file (PageImage), named <ID>.* for the page's
            // and <ID>_* for its elements'; the loader reads them from the project's Image folder.
            string image = Path.Combine(Path.Combine(StaticVar.PProject.prjPosition, StaticVar.PProject.prjName), "Image");
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(Path.GetFullPath(textPath.Text))))
            {
                string fileName = Path.GetFileName(file);
                // For example, with ID 5 the files 5.png and 5_3.png are copied, but 50.png is
                // not; .xml files are skipped, and existing files are overwritten.
                if (Path.GetExtension(file).ToLower() != ".xml" && (fileName.StartsWith(id + ".") || fileName.StartsWith(id + "_")))
                {
                    File.Copy(file, Path.Combine(image, fileName), true);
                }
            }
            // The pictures are copied first, so the loader can find them in Image.
            StaticVar.PProject.OpenOnePage(page);
            StaticVar.solutionView.AddOnePage(id, Convert.ToByte(page.Attributes.GetNamedItem("类别").InnerText), name);
            foreach (PageWindow pw in StaticVar.PProject.pageList)
            {
                if (pw.ID == id)
                {
                    // The window's title is set to 类别:名称 before it is docked.
                    pw.Text = pw.OperArea.类别 + ":" + pw.OperArea.名称;
                    pw.Show(StaticVar.mianForm.dockPanel);
                }
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
