/*
 * Builds a docked tree of the open project and keeps it in step with StaticVar.PProject.pageList.
 * The tree has a node listing the project file's root attributes, then a page-data node holding
 * the system page node and three group nodes for classes 1, 2 and 3, under which each page sits
 * with its byte ID in Tag. Tag drives behaviour: -1 marks info and group nodes, 0 marks the system
 * page, and a positive value is a page ID matched against pageList. CreateProjectTree must run
 * before AddOnePage or DeleteOnePage, since they use the group nodes it stores.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using System.Xml;
using WeifenLuo.WinFormsUI.Docking;
using ZenviTo.SystemPara;
using ZenviTo.浮动窗体;
using ZenviTo.Dialog;
using System.Xml.Serialization;

namespace ZenviTo.DockWindow
{
    public partial class SolutionWindow : ToolWindow
    {
        /// <summary>
        /// Group nodes stay in fields so AddOnePage, DeleteOnePage and the add-page menu can find
        /// them; they are null until CreateProjectTree runs.
        /// </summary>
        TreeNode PageNode;
        TreeNode FrameNode;
        TreeNode DialogNode;
        TreeNode SystemNode;//系统页
        public SolutionWindow()
        {
            InitializeComponent();
            // Drops the two sample nodes the designer puts into the tree.
            prjTree.Nodes.Clear();
        }
        public void CreateProjectTree()
        {
            // Rebuilding starts from an empty tree, so calling this again does not duplicate
            // nodes.
            prjTree.Nodes.Clear();
            TreeNode root = new TreeNode();
            root.ImageIndex = 2;
            root.SelectedImageIndex = 2;
            root.Text = "项目信息";

            prjTree.Nodes.Add(root);
            // SelectedNode serves as the insertion point, because children are added through
            // prjTree.SelectedNode.Nodes; selecting root first puts the attribute leaves under it.
            prjTree.SelectedNode = root;

            XmlDocument xmlDoc = new XmlDocument();
            // The file read is prjPosition/prjName/Prjoect.ECT; XmlDocument.Load throws if it is
            // missing or malformed.
            string prjPath = Path.Combine(StaticVar.PProject.prjPosition, StaticVar.PProject.prjName);
            prjPath = Path.Combine(prjPath, "Prjoect.ECT");
            xmlDoc.Load(prjPath);
            XmlNode node = xmlDoc.SelectSingleNode("Project");
            TreeNode aTemp;
            foreach (XmlAttribute aAttri in node.Attributes)
            {
                aTemp = new TreeNode();
                aTemp.ImageIndex = 8;
                aTemp.SelectedImageIndex = 8;
                // Each attribute of the Project element becomes a leaf shown as "name:value"; Tag
                // -1 keeps double-click and delete from treating it as a page.
                aTemp.Text = aAttri.Name + ":" + aAttri.InnerText;
                aTemp.Tag = -1;
                prjTree.SelectedNode.Nodes.Add(aTemp);

            }

            root = new TreeNode();
            root.ImageIndex = 6;
            root.SelectedImageIndex = 6;
            root.Text = "页面数据";
            prjTree.Nodes.Add(root);
            prjTree.SelectedNode = root;

            SystemNode = new TreeNode();
            SystemNode.ImageIndex = 3;
            SystemNode.SelectedImageIndex = 3;
            SystemNode.Text = "系统页";
            // Tag 0 is the only value that opens the first page in pageList on double-click.
            SystemNode.Tag = 0;
            prjTree.SelectedNode.Nodes.Add(SystemNode);

            PageNode = new TreeNode();
            PageNode.ImageIndex = 3;
            PageNode.SelectedImageIndex = 3;
            PageNode.Text = "页";
            PageNode.Tag = -1;
            prjTree.SelectedNode.Nodes.Add(PageNode);

            FrameNode = new TreeNode();
            FrameNode.ImageIndex = 4;
            FrameNode.SelectedImageIndex = 4;
            FrameNode.Text = "子页";
            FrameNode.Tag = -1;
            prjTree.SelectedNode.Nodes.Add(FrameNode);

            DialogNode = new TreeNode();
            DialogNode.ImageIndex = 5;
            DialogNode.SelectedImageIndex = 5;
            DialogNode.Text = "弹出页";
            DialogNode.Tag = -1;
            prjTree.SelectedNode.Nodes.Add(DialogNode);

            // Convert.ToByte throws on an ID or 类别 value that is not a number from 0 to 255, and
            // entries with class 0 get no node here.
            XmlNodeList list = xmlDoc.SelectNodes("Project/PageList/*");
            byte byID;
            byte byClass;
            string pName;
            foreach (XmlNode xn in list)
            {
                byID = Convert.ToByte(xn.Attributes.GetNamedItem("ID").InnerText);
                byClass = Convert.ToByte(xn.Attributes.GetNamedItem("类别").InnerText);
                pName = xn.Attributes.GetNamedItem("名称").InnerText;
               
                if (byClass>0)
                {
                    AddOnePage(byID, byClass, pName);
                }
               
            }

        }
        public void AddOnePage(byte byID, byte byClass, string pName)
        {
            if (byClass>0)
            {
                TreeNode root = new TreeNode();
            root.Text = pName;
            root.Tag = byID;
            // Classes 1, 2 and 3 move SelectedNode to the page, sub-page or dialog group, which
            // also changes the selection the user sees.
            switch (byClass)
            {
                case 1: prjTree.SelectedNode = PageNode; break;
                case 2: prjTree.SelectedNode = FrameNode; break;
                case 3: prjTree.SelectedNode = DialogNode; break;
            }
            prjTree.SelectedNode.Nodes.Add(root);
            }
            

        }
        //双击节点打开
        private void prjTree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Convert.ToInt16 turns a null Tag into 0, so the second branch checks for null
            // separately; Tag -1 on info and group nodes matches neither branch. For example, a
            // page node with Tag 5 passes here and opens the page whose ID is 5.
            if (Convert.ToInt16(e.Node.Tag) > 0)
            {
                foreach (PageWindow aP in StaticVar.PProject.pageList)
                {
                    if (aP.ID == Convert.ToByte(e.Node.Tag))
                    {
                        // The title is rebuilt on every open as "class:name" from the page's
                        // OperArea.
                        aP.Text = aP.OperArea.类别 + ":" + aP.OperArea.名称;
                        // A window with no DockPanel is shown in this window's panel, and one that
                        // already has a panel is brought forward.
                        if (aP.DockPanel == null)
                        {
                            aP.Show(this.DockPanel);
                        }
                        else
                        {
                            aP.Activate();
                        }
                        break;
                    }
                }
            }
            else if(e.Node.Tag != null && Convert.ToInt16(e.Node.Tag)==0)
            {
                // First() throws if pageList is empty.
                if (StaticVar.PProject.pageList.First().DockPanel == null)
                {

                    StaticVar.PProject.pageList.First().Show(this.DockPanel);
                }
                else
                {
                    StaticVar.PProject.pageList.First().Activate();
                }
            }
        }

        public void ClearProjectTree()
        {
            this.prjTree.Nodes.Clear();
        }
        public void DeleteOnePage(byte ID, byte byClass)
        {
            // aN.Remove(): Mono's prjTree.Nodes.Remove leaves a node that is not a root in place. The break
            // leaves the foreach at once, as the removal changes the collection it walks.
            switch (byClass)
            {
                // Tags hold byte IDs, so ToByte compares them directly; a class other than 1, 2 or
                // 3 removes nothing.
                case 1:
                    foreach (TreeNode aN in PageNode.Nodes)
                    {
                        if (Convert.ToByte(aN.Tag) == ID)
                        {
                            aN.Remove();
                            break;
                        }
                    }
                    break;
                case 2:
                    foreach (TreeNode aN in FrameNode.Nodes)
                    {
                        if (Convert.ToByte(aN.Tag) == ID)
                        {
                            aN.Remove();
                            break;
                        }
                    }
                    break;
                case 3:
                    foreach (TreeNode aN in DialogNode.Nodes)
                    {
                        if (Convert.ToByte(aN.Tag) == ID)
                        {
                            aN.Remove();
                            break;
                        }
                    }
                    break;
            }
        }

        private void 删除页ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only nodes with a Tag get this far; a positive Tag marks a page node, and the
            // parent's text confirms that it sits under one of the three groups.
            if (prjTree.SelectedNode != null && prjTree.SelectedNode.Tag != null)
            {//可以删除那些选中的页面
                int iID = Convert.ToInt32(prjTree.SelectedNode.Tag.ToString());
                string parentNodeName = prjTree.SelectedNode.Parent.Text;
                if (iID > 0)
                {//选中了子节点（具体页）
                    if (parentNodeName == "页" || parentNodeName == "子页" || parentNodeName == "弹出页")
                    {//确认父节点为要删除的目标
                        foreach (PageWindow aP in StaticVar.PProject.pageList)
                        {
                            if (aP.ID == Convert.ToByte(iID))
                            {
                                // The tree node goes through the shared solutionView instance,
                                // then the list entry, then the window is disposed; the break
                                // leaves the foreach because Remove changes pageList.
                                StaticVar.solutionView.DeleteOnePage(aP.ID, aP.OperArea._Class);
                                StaticVar.PProject.pageList.Remove(aP);
                                aP.Dispose();
                                break;
                            }
                        }
                    }
                }
            }
        }

        private void 添加页ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //从选择的不同节点对应增加不同的窗体
            // A page's node adds to its group; only the group nodes 页, 子页 and 弹出页 give a class.
            TreeNode node = prjTree.SelectedNode;
            // With a page selected under 子页, node becomes FrameNode and pageClass is 2; a group
            // node keeps itself.
            if (node != null && node.Parent != null && node.Parent.Parent != null)
            {
                node = node.Parent;
            }
            // Any other node gives 0, and no dialog opens.
            int pageClass = node == PageNode ? 1 : node == FrameNode ? 2 : node == DialogNode ? 3 : 0;
            if (pageClass>0)
            {
                NewPage aNewPage = new NewPage(Convert.ToByte(pageClass));
                if (aNewPage.ShowDialog() == DialogResult.OK)
                {
                    // The page shown is whatever currPage holds once the dialog returns OK, not an
                    // object the dialog returns.
                    StaticVar.PProject.currPage.Show(DockPanel);
                }
            }
        }

    }
}
