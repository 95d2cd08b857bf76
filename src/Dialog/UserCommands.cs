/*
 * Edits the user command list stored in Commands.xml under StaticVar.XmlFolder. The Group elements
 * under the Commads element named 自定义 fill the left list box, and the Item elements of the chosen
 * group fill the right one. The constructor loads the file into one XmlDocument, and Load fills
 * both lists. Selecting an entry copies its name and its eID or cID into the text box and red
 * label above it. Right-clicking a text box picks which list the shared 添加/删除 menu acts on, and
 * each add or delete edits the document, saves, reloads and refills the affected list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using ZenviTo.SystemPara;
namespace ZenviTo.Dialog
{
    public class UserCommands : Form
    {
        /// <summary>
        /// Owns the context menu, so Dispose releases it through this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox lboxGroup;
        private System.Windows.Forms.ListBox lboxComm;
        private System.Windows.Forms.TextBox txtGroupName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCommName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblComm;
        private System.Windows.Forms.Label lblGroupID;
        private System.Windows.Forms.ContextMenuStrip ccMenu;
        private System.Windows.Forms.ToolStripMenuItem 添加ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        /// <summary>
        /// Set only by a right-click in a text box, and the two flags are never both true. Both
        /// start false, so 添加 and 删除 do nothing until one of the text boxes has been right-clicked.
        /// </summary>
        private bool txtGroupFocused;
        private bool txtCommFocused;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both list boxes and both text boxes share ccMenu, so the menu's action depends on the
        /// focus flags rather than on which control was clicked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserCommands));
            this.lboxGroup = new System.Windows.Forms.ListBox();
            this.ccMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.添加ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lboxComm = new System.Windows.Forms.ListBox();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCommName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblComm = new System.Windows.Forms.Label();
            this.lblGroupID = new System.Windows.Forms.Label();
            this.ccMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // lboxGroup
            // 
            this.lboxGroup.ContextMenuStrip = this.ccMenu;
            this.lboxGroup.FormattingEnabled = true;
            this.lboxGroup.ItemHeight = 12;
            this.lboxGroup.Location = new System.Drawing.Point(17, 59);
            this.lboxGroup.Name = "lboxGroup";
            this.lboxGroup.Size = new System.Drawing.Size(120, 508);
            this.lboxGroup.TabIndex = 0;
            this.lboxGroup.SelectedIndexChanged += new System.EventHandler(this.lboxGroup_SelectedIndexChanged);
            // 
            // ccMenu
            // 
            this.ccMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.添加ToolStripMenuItem,
            this.删除ToolStripMenuItem});
            this.ccMenu.Name = "ccMenu";
            this.ccMenu.Size = new System.Drawing.Size(95, 48);
            this.ccMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ccMenu_Opening);
            // 
            // 添加ToolStripMenuItem
            // 
            this.添加ToolStripMenuItem.Name = "添加ToolStripMenuItem";
            this.添加ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.添加ToolStripMenuItem.Text = "添加";
            this.添加ToolStripMenuItem.Click += new System.EventHandler(this.添加ToolStripMenuItem_Click);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // lboxComm
            // 
            this.lboxComm.ContextMenuStrip = this.ccMenu;
            this.lboxComm.FormattingEnabled = true;
            this.lboxComm.ItemHeight = 12;
            this.lboxComm.Location = new System.Drawing.Point(152, 59);
            this.lboxComm.Name = "lboxComm";
            this.lboxComm.Size = new System.Drawing.Size(147, 508);
            this.lboxComm.TabIndex = 1;
            this.lboxComm.SelectedIndexChanged += new System.EventHandler(this.lboxComm_SelectedIndexChanged);
            // 
            // txtGroupName
            // 
            this.txtGroupName.ContextMenuStrip = this.ccMenu;
            this.txtGroupName.Location = new System.Drawing.Point(17, 32);
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.Size = new System.Drawing.Size(120, 21);
            this.txtGroupName.TabIndex = 2;
            this.txtGroupName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtGroupName_MouseDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "组别";
            // 
            // txtCommName
            // 
            this.txtCommName.ContextMenuStrip = this.ccMenu;
            this.txtCommName.Location = new System.Drawing.Point(152, 32);
            this.txtCommName.Name = "txtCommName";
            this.txtCommName.Size = new System.Drawing.Size(146, 21);
            this.txtCommName.TabIndex = 4;
            this.txtCommName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtCommName_MouseDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(150, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "命令名称";
            // 
            // lblComm
            // 
            this.lblComm.AutoSize = true;
            this.lblComm.ForeColor = System.Drawing.Color.Red;
            this.lblComm.Location = new System.Drawing.Point(281, 9);
            this.lblComm.Name = "lblComm";
            this.lblComm.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblComm.Size = new System.Drawing.Size(17, 12);
            this.lblComm.TabIndex = 7;
            this.lblComm.Text = "ID";
            // 
            // lblGroupID
            // 
            this.lblGroupID.AutoSize = true;
            this.lblGroupID.ForeColor = System.Drawing.Color.Red;
            this.lblGroupID.Location = new System.Drawing.Point(116, 9);
            this.lblGroupID.Name = "lblGroupID";
            this.lblGroupID.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblGroupID.Size = new System.Drawing.Size(17, 12);
            this.lblGroupID.TabIndex = 6;
            this.lblGroupID.Text = "ID";
            // 
            // UserCommands
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(315, 584);
            this.Controls.Add(this.lblComm);
            this.Controls.Add(this.lblGroupID);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtCommName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtGroupName);
            this.Controls.Add(this.lboxComm);
            this.Controls.Add(this.lboxGroup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "UserCommands";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "用户指令编辑";
            this.Load += new System.EventHandler(this.UserCommands_Load);
            this.ccMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The one in-memory copy of Commands.xml. Every query reads it, and every edit writes it
        /// back to disk and reloads it.
        /// </summary>
        private XmlDocument xmldoc = new XmlDocument();

        public UserCommands()
        {
            InitializeComponent();
            // Mono shows its own menu on a TextBox that has one; without it the dialog's 添加/删除 menu shows.
            this.txtGroupName.ContextMenu = null;
            this.txtCommName.ContextMenu = null;
            // With no resolver, external DTDs and entities named in the file are not fetched while
            // loading.
            xmldoc.XmlResolver = null;
            // The file must exist and parse here, or the exception leaves the constructor and no
            // dialog is created.
            xmldoc.Load(Path.Combine(StaticVar.XmlFolder, "Commands.xml"));
        }

        private static string XPathLiteral(string value)
        {
            if (value == null)
            {
                value = "";
            }
            if (!value.Contains("'"))
            {
                return "'" + value + "'";
            }
            if (!value.Contains("\""))
            {
                return "\"" + value + "\"";
            }
            // Holds both quote kinds, so the value is split at each apostrophe. For example, a'b"c
            // becomes concat('a', "'", 'b"c').
            return "concat('" + value.Replace("'", "', \"'\", '") + "')";
        }

        private void ccMenu_Opening(object sender, CancelEventArgs e)
        {

        }

        private void UserCommands_Load(object sender, EventArgs e)
        {
            // Fills the group list first, so the command list can be shown for the first group if
            // any exists.
            getGroupType();
            if (lboxGroup.Items.Count > 0)
            {
                getCommand(lboxGroup.Items[0].ToString());
            }
        }

        /// <summary>
        /// Needs the 自定义 node to exist, since a missing one leaves customNode null. Each child must
        /// be an element, because foreach casts every child to XmlElement.
        /// </summary>
        public void getGroupType()
        {
            lboxGroup.Items.Clear();
            XmlElement customNode = xmldoc.SelectSingleNode("/CommandsList/Commads[@Name='自定义']") as XmlElement;
            // Children without a Name attribute show as empty strings, since GetAttribute returns
            // "" for a missing attribute.
            foreach (XmlElement groupNode in customNode.ChildNodes)
            {
                lboxGroup.Items.Add(groupNode.GetAttribute("Name"));
            }
        }

        public void getCommand(string groupName)
        {
            lboxComm.Items.Clear();
            // If several groups share a name, SelectSingleNode returns the first in document
            // order.
            XmlElement groupNode = xmldoc.SelectSingleNode("/CommandsList/Commads[@Name='自定义']/Group[@Name=" + XPathLiteral(groupName) + "]") as XmlElement;
            foreach (XmlElement itemNode in groupNode.ChildNodes)
            {
                lboxComm.Items.Add(itemNode.GetAttribute("Name"));
            }
        }

        private void lboxGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the list in getGroupType leaves no selection and fires this handler, so
            // that case stops here.
            if (lboxGroup.SelectedItem == null)
            {
                return;
            }
            getCommand(lboxGroup.SelectedItem.ToString());
            XmlElement groupNode = xmldoc.SelectSingleNode("/CommandsList/Commads[@Name='自定义']/Group[@Name=" + XPathLiteral(lboxGroup.SelectedItem.ToString()) + "]") as XmlElement;
            lblGroupID.Text = groupNode.GetAttribute("eID");
            txtGroupName.Text = lboxGroup.SelectedItem.ToString();
        }

        private void 添加ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The group branch wins when its flag is set, and an empty name adds nothing.
            // Refilling the list afterwards drops the current selection.
            if (txtGroupFocused && txtGroupName.Text != "")
            {
                addGroup(txtGroupName.Text);
                getGroupType();
                return;
            }
            // A command needs a selected group to go into. The name typed is used, not the
            // selected command.
            if (txtCommFocused && txtCommName.Text != "" && lboxGroup.SelectedItem != null)
            {
                addComm(txtCommName.Text, lboxGroup.SelectedItem.ToString());
                getCommand(lboxGroup.SelectedItem.ToString());
            }
        }

        public void addGroup(string name)
        {
            XmlElement customNode = xmldoc.SelectSingleNode("/CommandsList/Commads[@Name='自定义']") as XmlElement;
            XmlElement groupNode = xmldoc.CreateElement("Group");
            groupNode.SetAttribute("Name", name);
            // The new eID is one past the largest existing one, and gaps are not reused. With eIDs
            // 1 and 3 the new group gets 4. Names are not checked for duplicates.
            groupNode.SetAttribute("eID", (getGroupID() + 1).ToString());
            customNode.AppendChild(groupNode);
            xmldoc.Save(Path.Combine(StaticVar.XmlFolder, "Commands.xml"));
            xmldoc.Load(Path.Combine(StaticVar.XmlFolder, "Commands.xml"));
        }

        /// <summary>
        /// Returns the largest eID among the groups, or 0 when there are none. Each group must
        /// carry an eID that Convert.ToInt32 accepts, or it throws.
        /// </summary>
        public int getGroupID()
        {
            int maxID = 0;
            XmlElement customNode = xmldoc.SelectSingleNode("/CommandsList/Commads[@Name='自定义']") as XmlElement;
            foreach (XmlElement groupNode in customNode.ChildNodes)
            {
                if (Convert.ToInt32(groupNode.GetAttribute("eID")) > maxID)
                {
                    maxID = Convert.ToInt32(groupNode.GetAttribute("eID"));
                }
            }
            return maxID;
        }

        public void addComm(string commName, string groupName)
        {
            XmlElement groupNode = xmldoc.SelectSingleNode("/CommandsList/Commads[@Name='自定义']/Group[@Name=" + XPathLiteral(groupName) + "]") as XmlElement;
            XmlElement itemNode = xmldoc.CreateElement("Item");
            itemNode.SetAttribute("Name", commName);
            // The cID is counted per group from getCommID: the first command in an empty group
            // gets 1.
            itemNode.SetAttribute("cID", (getCommID(groupName) + 1).ToString());
            groupNode.AppendChild(itemNode);
            xmldoc.Save(Path.Combine(StaticVar.XmlFolder, "Commands.xml"));
            xmldoc.Load(Path.Combine(StaticVar.XmlFolder, "Commands.xml"));
        }

        public int getCommID(string groupName)
        {
            int maxID = 0;
            XmlElement groupNode = xmldoc.SelectSingleNode("/CommandsList/Commads[@Name='自定义']/Group[@Name=" + XPathLiteral(groupName) + "]") as XmlElement;
            foreach (XmlElement itemNode in groupNode.ChildNodes)
            {
                if (Convert.ToInt32(itemNode.GetAttribute("cID")) > maxID)
                {
                    maxID = Convert.ToInt32(itemNode.GetAttribute("cID"));
                }
            }
            return maxID;
        }

        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Deletes the group selected in the list, not the one named in the text box, together
            // with all its Item children.
            if (txtGroupFocused && lboxGroup.SelectedItem != null)
            {
                deleteGroup(lboxGroup.SelectedItem.ToString());
                getGroupType();
                // The removed group's commands were still listed, and getGroupType does not touch
                // this list.
                lboxComm.Items.Clear();
                return;
            }
            if (txtCommFocused && lboxGroup.SelectedItem != null && lboxComm.SelectedItem != null)
            {
                deleteComm(lboxGroup.SelectedItem.ToString(), lboxComm.SelectedItem.ToString());
                getCommand(lboxGroup.SelectedItem.ToString());
            }
        }

        public void deleteGroup(string groupName)
        {
            XmlElement customNode = xmldoc.SelectSingleNode("/CommandsList/Commads[@Name='自定义']") as XmlElement;
            XmlElement groupNode = xmldoc.SelectSingleNode("/CommandsList/Commads[@Name='自定义']/Group[@Name=" + XPathLiteral(groupName) + "]") as XmlElement;
            customNode.RemoveChild(groupNode);
            xmldoc.Save(Path.Combine(StaticVar.XmlFolder, "Commands.xml"));
            xmldoc.Load(Path.Combine(StaticVar.XmlFolder, "Commands.xml"));
        }

        public void deleteComm(string groupName, string commName)
        {
            XmlElement groupNode = xmldoc.SelectSingleNode("/CommandsList/Commads[@Name='自定义']/Group[@Name=" + XPathLiteral(groupName) + "]") as XmlElement;
            // Finds the item within the named group, so equal command names in other groups are
            // left alone.
            XmlElement itemNode = xmldoc.SelectSingleNode("/CommandsList/Commads[@Name='自定义']/Group[@Name=" + XPathLiteral(groupName) + "]/Item[@Name=" + XPathLiteral(commName) + "]") as XmlElement;
            groupNode.RemoveChild(itemNode);
            xmldoc.Save(Path.Combine(StaticVar.XmlFolder, "Commands.xml"));
            xmldoc.Load(Path.Combine(StaticVar.XmlFolder, "Commands.xml"));
        }

        /// <summary>
        /// Only the right button counts, which is the click that opens the shared menu over this
        /// box.
        /// </summary>
        private void txtGroupName_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                txtGroupFocused = true;
                txtCommFocused = false;
            }
        }

        private void txtCommName_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                txtGroupFocused = false;
                txtCommFocused = true;
            }
        }

        private void lboxComm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the list (another group, a deleted command) leaves nothing selected: nothing to show.
            if (lboxComm.SelectedItem == null)
            {
                return;
            }
            if (lboxGroup.SelectedItem != null && lboxComm.SelectedItem != null)
            {
                XmlElement itemNode = xmldoc.SelectSingleNode("/CommandsList/Commads[@Name='自定义']/Group[@Name=" + XPathLiteral(lboxGroup.SelectedItem.ToString()) + "]/Item[@Name=" + XPathLiteral(lboxComm.SelectedItem.ToString()) + "]") as XmlElement;
                lblComm.Text = itemNode.GetAttribute("cID");
                txtCommName.Text = lboxComm.SelectedItem.ToString();
                return;
            }
            // Shown when a command is selected while no group is.
            MessageBox.Show("组或命令未选中");
        }
    }
}
