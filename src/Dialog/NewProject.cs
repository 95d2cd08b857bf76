using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;

namespace ZenviTo.Dialog
{
    /// <summary>
    /// 新建项目: asks for name, position, device, author, version and size, and on OK hands them
    /// to StaticVar.PProject.InitProject; the caller then runs CreateNewProject.
    /// </summary>
    public partial class NewProject : System.Windows.Forms.Form
    {
        private List<Size> devSizes = new List<Size>();

        public NewProject()
        {
            InitializeComponent();
            // The devices of 设备类型管理 (DEV/DeviceList.xml); without that file one 800x480 device.
            string devFile = StaticVar.DevFolder + "DeviceList.xml";
            if (File.Exists(devFile))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(devFile);
                foreach (XmlElement dev in doc.SelectNodes("DeviceList/Device"))
                {
                    comboDevice.Items.Add(dev.GetAttribute("Name"));
                    devSizes.Add(new Size(Convert.ToInt32(dev.GetAttribute("Width")), Convert.ToInt32(dev.GetAttribute("Height"))));
                }
            }
            if (comboDevice.Items.Count == 0)
            {
                comboDevice.Items.Add("800x480");
                devSizes.Add(new Size(800, 480));
            }
            comboDevice.SelectedIndex = 0;
        }

        private void comboDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            numericWidth.Value = Math.Max(numericWidth.Minimum, Math.Min(numericWidth.Maximum, devSizes[comboDevice.SelectedIndex].Width));
            numericHeight.Value = Math.Max(numericHeight.Minimum, Math.Min(numericHeight.Maximum, devSizes[comboDevice.SelectedIndex].Height));
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.SelectedPath = textPosition.Text;
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                textPosition.Text = fbd.SelectedPath;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The name becomes the project folder, so it must be a valid file name.
            string name = textPrjName.Text.Trim();
            string position = textPosition.Text.Trim();
            if (name == "" || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || position == "")
            {
                MessageBox.Show("项目名称和位置必须输入，名称不能含有 \\ / : * ? \" < > | 等字符");
                return;
            }
            if (position.Length > 1)
                position = position.TrimEnd('\\', '/');
            // Answering No leaves the dialog open and changes nothing. Answering Yes keeps the existing
            // folder and its files: CreateDirectory does nothing for folders that exist, and only
            // func.js and the project file are replaced by CreateNewProject's copies.
            if (Directory.Exists(Path.Combine(position, name)))
            {
                if (MessageBox.Show("已经存在同名的项目，是否覆盖？", "警告信息", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }
            // An open project is closed first, and the values it left behind are reset.
            if (StaticVar.PProject.prjName != "")
            {
                StaticVar.PProject.CloseProject();
            }
            StaticVar.PProject.HomePage = 1;
            StaticVar.datList = new List<ResProperty>();
            StaticVar.creatorValue = false;
            StaticVar.creatorIP = StaticVar.creatorPort = "";
            StaticVar.PProject.InitProject(name, position, comboDevice.Text, textAuthor.Text, textVersion.Text,
                Convert.ToInt16(numericWidth.Value), Convert.ToInt16(numericHeight.Value));
            this.DialogResult = DialogResult.OK;
        }
    }
}
