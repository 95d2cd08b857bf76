namespace ZenviTo.DockWindow
{
    using System.Windows.Forms;
#pragma warning disable
    partial class ResourcesWindow
    {
        
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResourcesWindow));
            this.groupList = new System.Windows.Forms.ListBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.imageListView = new System.Windows.Forms.ListView();
            this.rrMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.生成控件 = new System.Windows.Forms.ToolStripMenuItem();
            this.从组中删除 = new System.Windows.Forms.ToolStripMenuItem();
            this.重载资源库 = new System.Windows.Forms.ToolStripMenuItem();
            this.PreView = new System.Windows.Forms.PictureBox();
            this.rrMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PreView)).BeginInit();
            this.SuspendLayout();
            // 
            // groupList
            // 
            this.groupList.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupList.FormattingEnabled = true;
            this.groupList.ItemHeight = 12;
            this.groupList.Location = new System.Drawing.Point(2, 2);
            this.groupList.Margin = new System.Windows.Forms.Padding(0);
            this.groupList.Name = "groupList";
            this.groupList.Size = new System.Drawing.Size(181, 136);
            this.groupList.TabIndex = 0;
            this.groupList.SelectedIndexChanged += new System.EventHandler(this.groupList_SelectedIndexChanged);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(183, 2);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 147);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // imageListView
            // 
            this.imageListView.ContextMenuStrip = this.rrMenu;
            this.imageListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageListView.HideSelection = false;
            this.imageListView.HoverSelection = true;
            this.imageListView.Location = new System.Drawing.Point(186, 2);
            this.imageListView.Name = "imageListView";
            this.imageListView.Size = new System.Drawing.Size(498, 147);
            this.imageListView.TabIndex = 2;
            this.imageListView.UseCompatibleStateImageBehavior = false;
            this.imageListView.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.imageListView_ItemMouseHover);
            this.imageListView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imageListView_MouseMove);
            // 
            // rrMenu
            // 
            this.rrMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.生成控件,
            this.从组中删除,
            this.重载资源库});
            this.rrMenu.Name = "rrMenu";
            this.rrMenu.Size = new System.Drawing.Size(131, 70);
            this.rrMenu.Opening += new System.ComponentModel.CancelEventHandler(this.rrMenu_Opening);
            // 
            // 生成控件
            // 
            this.生成控件.Name = "生成控件";
            this.生成控件.Size = new System.Drawing.Size(130, 22);
            this.生成控件.Text = "生成控件";
            this.生成控件.Click += new System.EventHandler(this.生成控件_Click);
            // 
            // 从组中删除
            // 
            this.从组中删除.Name = "从组中删除";
            this.从组中删除.Size = new System.Drawing.Size(130, 22);
            this.从组中删除.Text = "从组中删除";
            this.从组中删除.Click += new System.EventHandler(this.从组中删除_Click);
            // 
            // 重载资源库
            // 
            this.重载资源库.Name = "重载资源库";
            this.重载资源库.Size = new System.Drawing.Size(130, 22);
            this.重载资源库.Text = "重载资源库";
            this.重载资源库.Click += new System.EventHandler(this.重载资源库_Click);
            // 
            // PreView
            // 
            this.PreView.BackColor = System.Drawing.Color.Transparent;
            this.PreView.Location = new System.Drawing.Point(350, 40);
            this.PreView.Name = "PreView";
            this.PreView.Size = new System.Drawing.Size(91, 73);
            this.PreView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PreView.TabIndex = 3;
            this.PreView.TabStop = false;
            this.PreView.Visible = false;
            this.PreView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PreView_MouseDown);
            // 
            // ResourcesWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(686, 154);
            this.Controls.Add(this.PreView);
            this.Controls.Add(this.imageListView);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.groupList);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ResourcesWindow";
            this.Padding = new System.Windows.Forms.Padding(2, 2, 2, 5);
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockBottom;
            this.Text = "控件包";
            this.Load += new System.EventHandler(this.ResourcesWindow_Load);
            this.rrMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PreView)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
        private string workpath = SystemPara.StaticVar.ResFolder;
        private ListBox groupList;
        private Splitter splitter1;
        private ListView imageListView;
        private PictureBox PreView;
        private System.Collections.Generic.List<ResProperty> reslist;
        private ContextMenuStrip rrMenu;
        private ToolStripMenuItem 生成控件;
        private ToolStripMenuItem 从组中删除;
        private ToolStripMenuItem 重载资源库;
        private System.Drawing.Point point = new System.Drawing.Point();
        byte byClass;             //记录类别
    }
#pragma warning restore
}
