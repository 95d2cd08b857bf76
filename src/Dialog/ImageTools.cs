/*
 * Adds groups and images to the image library. The constructor loads ImagePackage.xml into xmldoc
 * once, and both lists are always drawn from that in-memory document. Group list positions follow
 * the order of the root's children, so SelectedGroup turns a list index straight into an XML
 * element. Each add appends to xmldoc, creates or copies files under StaticVar.ResFolder, saves
 * the whole document and redraws the lists.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using ZenviTo.SystemPara;

namespace ZenviTo.Dialog
{
    /// <summary>
    /// Keeps the image library of the 资源窗口: XML/ImagePackage.xml holds
    /// /GroupList/Group[@Name][@类别]/Image[@Index] with one or two File children, and the files lie
    /// in RES/&lt;group&gt;/ named "&lt;Index&gt;-&lt;name&gt;" (the 资源窗口 deletes by the part before '-').
    /// Each change is saved at once; the 资源窗口 shows it after 重载资源库.
    /// </summary>
    public class ImageTools : Form
    {
        private ListBox lbxGroup;
        private ListBox lbxImage;
        private TextBox txtGroup;
        private ComboBox cmbClass;
        private Button btnAddGroup;
        private Button btnAddImage;
        private Label label1;
        private Label label2;

        /// <summary>
        /// Shared by every handler. Each change is appended here and then the entire document is
        /// saved back to xmlFile.
        /// </summary>
        private XmlDocument xmldoc = new XmlDocument();
        private string xmlFile = Path.Combine(StaticVar.XmlFolder, "ImagePackage.xml");

        public ImageTools()
        {
            InitializeComponent();
            xmldoc.XmlResolver = null;
            // Load throws if the file is missing or not well-formed, so the form cannot be built
            // without it.
            xmldoc.Load(xmlFile);
            // Index 0 is "10 图形按钮", the class a new group gets unless the user picks another.
            cmbClass.SelectedIndex = 0;
            InitGroupList();
        }

        private void InitializeComponent()
        {
            this.lbxGroup = new System.Windows.Forms.ListBox();
            this.lbxImage = new System.Windows.Forms.ListBox();
            this.txtGroup = new System.Windows.Forms.TextBox();
            this.cmbClass = new System.Windows.Forms.ComboBox();
            this.btnAddGroup = new System.Windows.Forms.Button();
            this.btnAddImage = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Text = "组名 / 生成的控件";
            // 
            // txtGroup
            // 
            this.txtGroup.Location = new System.Drawing.Point(12, 27);
            this.txtGroup.Name = "txtGroup";
            this.txtGroup.Size = new System.Drawing.Size(180, 21);
            // 
            // cmbClass
            // 
            this.cmbClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClass.Items.AddRange(new object[] {
            "10 图形按钮",
            "11 开关按钮",
            "12 图片",
            "13 标签",
            "14 输入框",
            "15 滑动条",
            "16 普通按钮"});
            this.cmbClass.Location = new System.Drawing.Point(12, 54);
            this.cmbClass.Name = "cmbClass";
            this.cmbClass.Size = new System.Drawing.Size(180, 20);
            // 
            // btnAddGroup
            // 
            this.btnAddGroup.Location = new System.Drawing.Point(12, 80);
            this.btnAddGroup.Name = "btnAddGroup";
            this.btnAddGroup.Size = new System.Drawing.Size(87, 25);
            this.btnAddGroup.Text = "添加组";
            this.btnAddGroup.Click += new System.EventHandler(this.btnAddGroup_Click);
            // 
            // lbxGroup
            // 
            this.lbxGroup.Location = new System.Drawing.Point(12, 111);
            this.lbxGroup.Name = "lbxGroup";
            this.lbxGroup.Size = new System.Drawing.Size(180, 280);
            this.lbxGroup.SelectedIndexChanged += new System.EventHandler(this.lbxGroup_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(205, 9);
            this.label2.Text = "组内图片（图形按钮、开关按钮各两张）";
            // 
            // btnAddImage
            // 
            this.btnAddImage.Location = new System.Drawing.Point(205, 27);
            this.btnAddImage.Name = "btnAddImage";
            this.btnAddImage.Size = new System.Drawing.Size(87, 25);
            this.btnAddImage.Text = "添加图片";
            this.btnAddImage.Click += new System.EventHandler(this.btnAddImage_Click);
            // 
            // lbxImage
            // 
            this.lbxImage.Location = new System.Drawing.Point(205, 58);
            this.lbxImage.Name = "lbxImage";
            this.lbxImage.Size = new System.Drawing.Size(260, 333);
            // 
            // ImageTools
            // 
            this.ClientSize = new System.Drawing.Size(477, 403);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtGroup);
            this.Controls.Add(this.cmbClass);
            this.Controls.Add(this.btnAddGroup);
            this.Controls.Add(this.lbxGroup);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnAddImage);
            this.Controls.Add(this.lbxImage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ImageTools";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "资源编辑工具";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void InitGroupList()
        {
            lbxGroup.Items.Clear();
            // Adds names in child order. SelectedGroup depends on list index i being root child i.
            foreach (XmlElement group in xmldoc.DocumentElement.ChildNodes)
            {
                lbxGroup.Items.Add(group.GetAttribute("Name"));
            }
            // Clearing the group list drops the selection, so the image list is emptied to match.
            lbxImage.Items.Clear();
        }

        private XmlElement SelectedGroup()
        {
            // Returns null when nothing is selected. Callers check for it before using the group.
            return lbxGroup.SelectedIndex < 0 ? null : xmldoc.DocumentElement.ChildNodes[lbxGroup.SelectedIndex] as XmlElement;
        }

        private void lbxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            lbxImage.Items.Clear();
            XmlElement group = SelectedGroup();
            if (group == null)
                return;
            txtGroup.Text = group.GetAttribute("Name");
            // The combo items run from code 10 to 16 in order, so the code minus 10 is the item
            // index. For example, "12" selects index 2, "12 图片".
            cmbClass.SelectedIndex = Convert.ToInt32(group.GetAttribute("类别")) - 10;
            foreach (XmlElement image in group.ChildNodes)
            {
                // Lists both file names for a two-file image, e.g. "3-a.png , 3-b.png", otherwise
                // the single name.
                lbxImage.Items.Add(image.ChildNodes.Count > 1 ? image.ChildNodes[0].InnerText + " , " + image.ChildNodes[1].InnerText : image.ChildNodes[0].InnerText);
            }
        }

        private void btnAddGroup_Click(object sender, EventArgs e)
        {
            string name = txtGroup.Text.Trim();
            // The name is a folder under RES and is quoted with ' in the 资源窗口's XPath.
            if (name == "" || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name.Contains("'"))
            {
                MessageBox.Show("组名不能为空，也不能含有 ' / \\ : * ? \" < > | 等字符");
                return;
            }
            // An exact string match against the names already listed.
            if (lbxGroup.Items.Contains(name))
            {
                MessageBox.Show("组名已存在");
                return;
            }
            XmlElement group = xmldoc.CreateElement("Group");
            group.SetAttribute("Name", name);
            // The first two characters of the item are its code, e.g. "13 标签" gives "13".
            group.SetAttribute("类别", cmbClass.SelectedItem.ToString().Substring(0, 2));
            xmldoc.DocumentElement.AppendChild(group);
            Directory.CreateDirectory(Path.Combine(StaticVar.ResFolder, name));
            xmldoc.Save(xmlFile);
            InitGroupList();
            // The new group is the last child. Selecting the last row fires SelectedIndexChanged,
            // which refills the fields and the image list.
            lbxGroup.SelectedIndex = lbxGroup.Items.Count - 1;
        }

        private void btnAddImage_Click(object sender, EventArgs e)
        {
            if (SelectedGroup() == null)
            {
                MessageBox.Show("请先选择组");
                return;
            }
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = true;
            dlg.Filter = "图片|*.png;*.jpg;*.jpeg;*.bmp;*.gif|所有文件|*.*";
            dlg.Title = "选择图片：两张时按文件名排序，前者为常态/开，后者为按下/关";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                AddImage(dlg.FileNames);
            }
        }

        /// <summary>
        /// Copies one or two files into RES/&lt;group&gt;/ as "&lt;Index&gt;-&lt;name&gt;", Index the
        /// group's highest plus one, and adds the Image entry. 生成控件 reads the second file for
        /// classes 10 and 11, so those need two.
        /// </summary>
        private void AddImage(string[] files)
        {
            XmlElement group = SelectedGroup();
            string cls = group.GetAttribute("类别");
            // An ordinal sort decides which file becomes the first File child. "a_up.png" comes
            // before "b_down.png".
            Array.Sort(files, StringComparer.Ordinal);
            // Classes 10 and 11 take exactly two files. Any other class takes one or two.
            if (files.Length > 2 || ((cls == "10" || cls == "11") && files.Length != 2))
            {
                MessageBox.Show(cls == "10" || cls == "11" ? "图形按钮和开关按钮需要两张图片" : "请选择一张或两张图片");
                return;
            }
            int index = 0;
            foreach (XmlElement image in group.ChildNodes)
            {
                // The new index is one past the highest, so gaps are not reused. Indexes 1, 2 and
                // 5 give 6.
                index = Math.Max(index, Convert.ToInt32(image.GetAttribute("Index")));
            }
            index++;
            string dir = Path.Combine(StaticVar.ResFolder, group.GetAttribute("Name"));
            Directory.CreateDirectory(dir);
            XmlElement newImage = xmldoc.CreateElement("Image");
            newImage.SetAttribute("Index", index.ToString());
            foreach (string file in files)
            {
                // The index prefix keeps these names apart from the files of other images in the
                // folder.
                string name = index + "-" + Path.GetFileName(file);
                File.Copy(file, Path.Combine(dir, name), true);
                // AppendChild returns the node it added, so the text goes onto the new File
                // element.
                newImage.AppendChild(xmldoc.CreateElement("File")).InnerText = name;
            }
            group.AppendChild(newImage);
            xmldoc.Save(xmlFile);
            // Calls the selection handler again to redraw the image list from xmldoc. The handler
            // does not use its arguments.
            lbxGroup_SelectedIndexChanged(null, null);
        }
    }
}
