/*
 * Loads Commands.xml once, when the form is built, into a three-level tree of sets, groups and
 * commands, each shown as name and ID. The call text for the chosen command appears in a read-only
 * box below.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using ZenviTo.SystemPara;

namespace ZenviTo.Dialog
{
    /// <summary>
    /// Read-only view of XML/Commands.xml: command sets (ID), their groups (eID) and commands (cID),
    /// with the call text a user writes in an event for the selected command.
    /// </summary>
    public class CommandTools : Form
    {
        private TreeView tvCommand;
        private TextBox txtCall;

        public CommandTools()
        {
            InitializeComponent();
            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, external entities and DTDs that the file references are not
            // fetched.
            xmldoc.XmlResolver = null;
            xmldoc.Load(Path.Combine(StaticVar.XmlFolder, "Commands.xml"));
            foreach (XmlElement set in xmldoc.SelectNodes("/CommandsList/Commads"))
            {
                TreeNode setNode = tvCommand.Nodes.Add(set.GetAttribute("Name") + " (" + set.GetAttribute("ID") + ")");
                foreach (XmlElement group in set.SelectNodes("Group"))
                {
                    TreeNode groupNode = setNode.Nodes.Add(group.GetAttribute("Name") + " (" + group.GetAttribute("eID") + ")");
                    foreach (XmlElement item in group.SelectNodes("Item"))
                    {
                        TreeNode itemNode = groupNode.Nodes.Add(item.GetAttribute("Name") + " (" + item.GetAttribute("cID") + ")");
                        // Only command nodes get a Tag. For set A, group B and command C it is
                        // Page("A").Control("B").Function("C")().
                        itemNode.Tag = "Page(\"" + set.GetAttribute("Name") + "\").Control(\"" + group.GetAttribute("Name") + "\").Function(\"" + item.GetAttribute("Name") + "\")()";
                    }
                }
            }
            tvCommand.ExpandAll();
        }

        private void InitializeComponent()
        {
            this.tvCommand = new System.Windows.Forms.TreeView();
            this.txtCall = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // tvCommand
            // 
            this.tvCommand.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvCommand.HideSelection = false;
            this.tvCommand.Name = "tvCommand";
            this.tvCommand.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvCommand_AfterSelect);
            // 
            // txtCall
            // 
            this.txtCall.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtCall.Name = "txtCall";
            this.txtCall.ReadOnly = true;
            // 
            // CommandTools
            // 
            this.ClientSize = new System.Drawing.Size(420, 500);
            this.Controls.Add(this.tvCommand);
            this.Controls.Add(this.txtCall);
            this.Name = "CommandTools";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "系统函数表";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void tvCommand_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Set and group nodes have no Tag, so selecting one clears the box.
            txtCall.Text = e.Node.Tag as string ?? "";
        }
    }
}
