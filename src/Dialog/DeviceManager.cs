/*
 * Edits the device list in a grid. The constructor fills rows from the file, or adds one default
 * row when the file is missing. The save button checks every row and rewrites the whole file only
 * if all rows pass. No other state is shared between the two steps.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using ZenviTo.SystemPara;

namespace ZenviTo.Dialog
{
    /// <summary>
    /// Keeps the device types (name, width, height) that NewProject offers, in
    /// DEV/DeviceList.xml: &lt;DeviceList&gt;&lt;Device Name="..." Width="800" Height="480"/&gt;&lt;/DeviceList&gt;.
    /// Without the file the list holds one 800x480 entry.
    /// </summary>
    public class DeviceManager : Form
    {
        private DataGridView dgvDevice;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colWidth;
        private DataGridViewTextBoxColumn colHeight;
        private Button btnSave;

        public DeviceManager()
        {
            InitializeComponent();
            string file = Path.Combine(StaticVar.DevFolder, "DeviceList.xml");
            if (File.Exists(file))
            {
                XmlDocument xmldoc = new XmlDocument();
                // With no resolver, the document does not fetch any DTD or external entity that
                // the file refers to.
                xmldoc.XmlResolver = null;
                xmldoc.Load(file);
                foreach (XmlElement dev in xmldoc.SelectNodes("/DeviceList/Device"))
                {
                    // A missing attribute gives an empty cell. A save then rejects that row until
                    // it is filled in.
                    dgvDevice.Rows.Add(dev.GetAttribute("Name"), dev.GetAttribute("Width"), dev.GetAttribute("Height"));
                }
            }
            else
            {
                dgvDevice.Rows.Add("800x480", "800", "480");
            }
        }

        private void InitializeComponent()
        {
            this.dgvDevice = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colWidth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDevice)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvDevice
            // 
            this.dgvDevice.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colWidth,
            this.colHeight});
            this.dgvDevice.Location = new System.Drawing.Point(12, 12);
            this.dgvDevice.Name = "dgvDevice";
            this.dgvDevice.RowHeadersWidth = 25;
            this.dgvDevice.Size = new System.Drawing.Size(360, 200);
            // 
            // colName
            // 
            this.colName.HeaderText = "设备名称";
            this.colName.Name = "colName";
            this.colName.Width = 150;
            // 
            // colWidth
            // 
            this.colWidth.HeaderText = "宽度";
            this.colWidth.Name = "colWidth";
            this.colWidth.Width = 80;
            // 
            // colHeight
            // 
            this.colHeight.HeaderText = "高度";
            this.colHeight.Name = "colHeight";
            this.colHeight.Width = 80;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(297, 220);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // DeviceManager
            // 
            this.ClientSize = new System.Drawing.Size(384, 255);
            this.Controls.Add(this.dgvDevice);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "DeviceManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设备类型管理";
            ((System.ComponentModel.ISupportInitialize)(this.dgvDevice)).EndInit();
            this.ResumeLayout(false);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Commits the cell still being edited, so the loop below reads its typed value.
            // Without it, the last edit would be missed.
            dgvDevice.EndEdit();
            XmlDocument xmldoc = new XmlDocument();
            XmlElement root = xmldoc.CreateElement("DeviceList");
            xmldoc.AppendChild(root);
            foreach (DataGridViewRow row in dgvDevice.Rows)
            {
                // The grid's blank entry row is skipped. Its empty name would otherwise always
                // fail the check.
                if (row.IsNewRow)
                    continue;
                // An empty cell has a null Value, and Convert.ToString turns it into an empty
                // string rather than throwing.
                string name = Convert.ToString(row.Cells[0].Value).Trim();
                int width, height;
                // The size becomes the project's page size, which NewPage limits to 1..10000.
                if (name == "" || !int.TryParse(Convert.ToString(row.Cells[1].Value), out width) || !int.TryParse(Convert.ToString(row.Cells[2].Value), out height)
                    || width < 1 || width > 10000 || height < 1 || height > 10000)
                {
                    // Row numbers start at 1. A width of 0 in the third row reports row 3 (Index 2
                    // + 1), and the return means nothing is saved.
                    MessageBox.Show("第" + (row.Index + 1) + "行：名称不能为空，宽度和高度应为1到10000的整数");
                    return;
                }
                XmlElement dev = xmldoc.CreateElement("Device");
                dev.SetAttribute("Name", name);
                // The parsed number is written back, so " 0800 " in the grid is stored as "800".
                dev.SetAttribute("Width", width.ToString());
                dev.SetAttribute("Height", height.ToString());
                root.AppendChild(dev);
            }
            // CreateDirectory does nothing when the folder exists. It ensures Save has a folder to
            // write into.
            Directory.CreateDirectory(StaticVar.DevFolder);
            xmldoc.Save(Path.Combine(StaticVar.DevFolder, "DeviceList.xml"));
            MessageBox.Show("保存成功");
        }
    }
}
