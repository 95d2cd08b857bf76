namespace ZenviTo.DockWindow
{
    partial class SolutionWindow
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("节点0");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("节点1");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolutionWindow));
            this.prjTree = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.删除页ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.添加页ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // prjTree
            // 
            this.prjTree.ContextMenuStrip = this.contextMenuStrip1;
            this.prjTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.prjTree.ImageIndex = 0;
            this.prjTree.ImageList = this.imageList1;
            this.prjTree.Indent = 19;
            this.prjTree.Location = new System.Drawing.Point(2, 0);
            this.prjTree.Name = "prjTree";
            treeNode1.ImageIndex = 2;
            treeNode1.Name = "节点0";
            treeNode1.Text = "节点0";
            treeNode2.ImageIndex = 2;
            treeNode2.Name = "节点1";
            treeNode2.Text = "节点1";
            this.prjTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2});
            this.prjTree.SelectedImageIndex = 0;
            this.prjTree.Size = new System.Drawing.Size(178, 548);
            this.prjTree.TabIndex = 1;
            this.prjTree.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.prjTree_NodeMouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.删除页ToolStripMenuItem,
            this.添加页ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 70);
            // 
            // 删除页ToolStripMenuItem
            // 
            this.删除页ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("删除页ToolStripMenuItem.Image")));
            this.删除页ToolStripMenuItem.Name = "删除页ToolStripMenuItem";
            this.删除页ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.删除页ToolStripMenuItem.Text = "删除页";
            this.删除页ToolStripMenuItem.Click += new System.EventHandler(this.删除页ToolStripMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.Images.AddStrip((System.Drawing.Image)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Program.ico");
            this.imageList1.Images.SetKeyName(1, "Applications NetProbe.ico");
            this.imageList1.Images.SetKeyName(2, "Palm VII.ico");
            this.imageList1.Images.SetKeyName(3, "applications.ico");
            this.imageList1.Images.SetKeyName(4, "off_line.ico");
            this.imageList1.Images.SetKeyName(5, "on_line.ico");
            this.imageList1.Images.SetKeyName(6, "shutdown.ico");
            this.imageList1.Images.SetKeyName(7, "kfm_home.ico");
            this.imageList1.Images.SetKeyName(8, "style.ico");
            // 
            // 添加页ToolStripMenuItem
            // 
            this.添加页ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("添加页ToolStripMenuItem.Image")));
            this.添加页ToolStripMenuItem.Name = "添加页ToolStripMenuItem";
            this.添加页ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.添加页ToolStripMenuItem.Text = "添加页";
            this.添加页ToolStripMenuItem.Click += new System.EventHandler(this.添加页ToolStripMenuItem_Click);
            // 
            // SolutionWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(182, 548);
            this.Controls.Add(this.prjTree);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((((((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom))));
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SolutionWindow";
            this.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockRight;
            this.Text = "项目结构";
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TreeView prjTree;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 删除页ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 添加页ToolStripMenuItem;
    }
}
