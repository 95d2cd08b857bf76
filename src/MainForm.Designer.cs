using ZenviTo.Dialog;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;
using ZenviTo.对话窗体;
using ZenviTo.页面快照;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ZenviTo.Controls;

namespace ZenviTo
{
	public class MainForm : Form
	{
		private IContainer components;

		private ImageList imageList;

		public WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;

		private ToolStrip toolBar;

		private ToolStripButton toolBarButtonNew;

		private ToolStripButton toolBarButtonOpen;

		private ToolStripSeparator toolBarButtonSeparator1;

		private ToolStripButton toolBarButtonSolutionExplorer;

		private ToolStripButton toolBarButtonPropertyWindow;

		private ToolStripButton toolBarButtonToolbox;

		private ToolStripButton toolBarButtonOutputWindow;

		private ToolStripButton toolBarButtonTaskList;

		private ToolStripSeparator toolBarButtonSeparator2;

		private ToolStripButton toolBarButtonLayoutByCode;

		private ToolStripButton toolBarButtonLayoutByXml;

		private MenuStrip mainMenu;

		private ToolStripMenuItem 项目;

		private ToolStripMenuItem 新建项目;

		private ToolStripMenuItem 开启项目;

		private ToolStripMenuItem 保存项目;

		private ToolStripMenuItem 关闭项目;

		private ToolStripMenuItem 导入页面;

		private ToolStripSeparator menuItem4;

		private ToolStripMenuItem 保存退出;

		private ToolStripMenuItem 直接退出;

		private ToolStripMenuItem 视图;

		private ToolStripMenuItem 项目窗口;

		private ToolStripMenuItem 控件窗口;

		private ToolStripMenuItem 资源窗口;

		private ToolStripMenuItem 系统窗口;

		private ToolStripSeparator menuItem1;

		private ToolStripMenuItem 工具栏;

		private ToolStripMenuItem 状态栏;

		private ToolStripMenuItem 编辑;

		private ToolStripMenuItem 添加页面;

		private ToolStripMenuItem 删除页面;

		private ToolStripSeparator menuItem3;

		private ToolStripMenuItem 锁定;

		private ToolStripMenuItem 显示标号;

		private ToolStripSeparator menuItem6;

		private ToolStripMenuItem 剪切;

		private ToolStripMenuItem 复制;

		private ToolStripMenuItem 粘贴;

		private ToolStripMenuItem 删除;

		private ToolStripSeparator menuItem5;

		private ToolStripMenuItem 全选;

		private ToolStripMenuItem 工具;

		private ToolStripMenuItem 资源编辑工具;

		private StatusStrip statusBar;

		private ToolStripMenuItem 属性窗口;

		private ToolStripMenuItem 字符串工具;

		private ToolStripMenuItem 帮助;

		private ToolStripMenuItem 使用说明;

		private ToolStripMenuItem 关于;

		private ToolStripSeparator toolStripMenuItem5;

		private ToolStripStatusLabel 输出状态;

		private ToolStripSeparator toolStripMenuItem6;

		private ToolStripMenuItem 导出页面;

		private ToolStripMenuItem 页面;

		private ToolStripMenuItem 子页;

		private ToolStripMenuItem 弹出页;

		private ToolStripSeparator toolStripMenuItem7;

		private ToolStripMenuItem 排列窗体;

		private ToolStripMenuItem 输出窗口;

		private ToolStripMenuItem 页面快照;

		private ToolStripSeparator toolStripMenuItem8;

		private ToolStripMenuItem 用户指令表;

		private ToolStripMenuItem 最近项目;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripMenuItem 撤销;

		private ToolStripMenuItem 重做;

		private ToolStripSeparator toolStripSeparator2;

		private ToolStripMenuItem 调试;

		private ToolStripMenuItem 编译;

		private ToolStripMenuItem 模拟;

		private ToolStripSeparator toolStripMenuItem9;

		private ToolStripMenuItem 上传;

		private ToolStripMenuItem 事件编辑器;

		private ToolStripMenuItem 格式;

		private ToolStripMenuItem 对齐;

		private ToolStripMenuItem 左对齐;

		private ToolStripMenuItem 右对齐;

		private ToolStripSeparator toolStripMenuItem4;

		private ToolStripMenuItem 顶端对齐;

		private ToolStripMenuItem 底端对齐;

		private ToolStripMenuItem 使大小相同;

		private ToolStripMenuItem 宽度;

		private ToolStripMenuItem 高度;

		private ToolStripMenuItem 两者;

		private ToolStripMenuItem 在窗体中居中;

		private ToolStripMenuItem 垂直间距;

		private ToolStripMenuItem 水平间距;

		private ToolStripMenuItem 垂直对齐;

		private ToolStripMenuItem 水平对齐;

		private ToolStripSeparator toolStripMenuItem1;

		private ToolStripSeparator toolStripMenuItem2;

		private ToolStripSeparator toolStripMenuItem3;

		private ToolStripMenuItem 顺序;

		private ToolStripMenuItem 置于顶层;

		private ToolStripMenuItem 置于底层;

		private ToolStripButton toolStripButton1;

		private ToolStripButton toolStripButton3;

		private ToolStripButton toolStripButton2;

		private ToolStripButton toolStripButton4;

		private ToolStripSeparator toolStripSeparator3;

		private ToolStripButton toolStripButton5;

		private ToolStripButton toolStripButton6;

		private ToolStripButton toolStripButton7;

		private ToolStripButton toolStripButton8;

		private ToolStripButton toolStripButton9;

		private ToolStripButton toolStripButton10;

		private ToolStripSeparator toolStripSeparator4;

		private ToolStripButton toolStripButton11;

		private ToolStripButton toolStripButton12;

		private ToolStripButton toolStripButton13;

		private ToolStripButton toolStripButton14;

		private ToolStripButton toolStripButton15;

		private ToolStripSeparator toolStripSeparator5;

		private ToolStripButton toolRun;

		private ToolStripButton toolStripButton19;

		private ToolStripButton toolStripButton20;

		private ToolStripButton toolStripButton21;

		private ToolStripButton toolStripButton22;

		private ToolStripButton toolStripButton23;

		private ToolStripButton toolStripButton24;

		private ToolStripButton toolStripButton25;

		private ToolStripButton toolStripButton26;

		private ToolStripButton toolStripButton28;

		private ToolStripSeparator toolStripSeparator6;

		private ToolStripButton toolStripButton29;

		private ToolStripButton toolStripButton30;

		private ToolStripButton toolStripButton31;

		private Timer timer1;

		private ToolStripStatusLabel 日期时间;

		private ToolStripMenuItem 系统函数表;

		private ToolStripSeparator toolStripMenuItem10;

		private ToolStripMenuItem 垂直对齐2;

		private ToolStripMenuItem 水平对齐2;

		public ToolStripButton toolStripButton17;

		public ToolStripButton toolStripButton18;

		private ToolStripSeparator toolStripMenuItem11;

		private ToolStripMenuItem 设备类型管理;

		private ToolStripMenuItem 设置主页ToolStripMenuItem;

		private ToolStripMenuItem 设置CreatoeToolStripMenuItem;

		private ToolStripMenuItem 设置键ToolStripMenuItem;

	    public static XmlDocument pcm4_xmlDoc;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
            WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient5 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient9 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient3 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient10 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient6 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient11 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient12 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient13 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient7 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient14 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient15 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
			this.imageList = new ImageList(this.components);
			this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
			this.toolBar = new ToolStrip();
			this.toolBarButtonNew = new ToolStripButton();
			this.toolStripButton29 = new ToolStripButton();
			this.toolBarButtonOpen = new ToolStripButton();
			this.toolStripButton30 = new ToolStripButton();
			this.toolStripButton31 = new ToolStripButton();
			this.toolBarButtonSeparator1 = new ToolStripSeparator();
			this.toolBarButtonSolutionExplorer = new ToolStripButton();
			this.toolBarButtonPropertyWindow = new ToolStripButton();
			this.toolBarButtonToolbox = new ToolStripButton();
			this.toolBarButtonOutputWindow = new ToolStripButton();
			this.toolBarButtonTaskList = new ToolStripButton();
			this.toolStripButton4 = new ToolStripButton();
			this.toolBarButtonSeparator2 = new ToolStripSeparator();
			this.toolBarButtonLayoutByCode = new ToolStripButton();
			this.toolStripButton26 = new ToolStripButton();
			this.toolBarButtonLayoutByXml = new ToolStripButton();
			this.toolStripButton1 = new ToolStripButton();
			this.toolStripSeparator3 = new ToolStripSeparator();
			this.toolStripButton5 = new ToolStripButton();
			this.toolStripButton6 = new ToolStripButton();
			this.toolStripButton7 = new ToolStripButton();
			this.toolStripButton8 = new ToolStripButton();
			this.toolStripButton9 = new ToolStripButton();
			this.toolStripButton10 = new ToolStripButton();
			this.toolStripSeparator4 = new ToolStripSeparator();
			this.toolStripButton11 = new ToolStripButton();
			this.toolStripButton12 = new ToolStripButton();
			this.toolStripButton13 = new ToolStripButton();
			this.toolStripButton14 = new ToolStripButton();
			this.toolStripButton15 = new ToolStripButton();
			this.toolStripSeparator5 = new ToolStripSeparator();
			this.toolStripButton17 = new ToolStripButton();
			this.toolStripButton18 = new ToolStripButton();
			this.toolStripButton19 = new ToolStripButton();
			this.toolStripButton20 = new ToolStripButton();
			this.toolStripButton21 = new ToolStripButton();
			this.toolStripButton23 = new ToolStripButton();
			this.toolStripButton22 = new ToolStripButton();
			this.toolStripButton24 = new ToolStripButton();
			this.toolStripButton25 = new ToolStripButton();
			this.toolStripButton28 = new ToolStripButton();
			this.toolStripSeparator6 = new ToolStripSeparator();
			this.toolRun = new ToolStripButton();
			this.toolStripButton3 = new ToolStripButton();
			this.toolStripButton2 = new ToolStripButton();
			this.mainMenu = new MenuStrip();
			this.项目 = new ToolStripMenuItem();
			this.新建项目 = new ToolStripMenuItem();
			this.开启项目 = new ToolStripMenuItem();
			this.保存项目 = new ToolStripMenuItem();
			this.关闭项目 = new ToolStripMenuItem();
			this.toolStripMenuItem6 = new ToolStripSeparator();
			this.导出页面 = new ToolStripMenuItem();
			this.导入页面 = new ToolStripMenuItem();
			this.menuItem4 = new ToolStripSeparator();
			this.保存退出 = new ToolStripMenuItem();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.最近项目 = new ToolStripMenuItem();
			this.直接退出 = new ToolStripMenuItem();
			this.视图 = new ToolStripMenuItem();
			this.项目窗口 = new ToolStripMenuItem();
			this.属性窗口 = new ToolStripMenuItem();
			this.控件窗口 = new ToolStripMenuItem();
			this.资源窗口 = new ToolStripMenuItem();
			this.系统窗口 = new ToolStripMenuItem();
			this.输出窗口 = new ToolStripMenuItem();
			this.menuItem1 = new ToolStripSeparator();
			this.工具栏 = new ToolStripMenuItem();
			this.状态栏 = new ToolStripMenuItem();
			this.toolStripMenuItem7 = new ToolStripSeparator();
			this.排列窗体 = new ToolStripMenuItem();
			this.编辑 = new ToolStripMenuItem();
			this.撤销 = new ToolStripMenuItem();
			this.重做 = new ToolStripMenuItem();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.添加页面 = new ToolStripMenuItem();
			this.页面 = new ToolStripMenuItem();
			this.子页 = new ToolStripMenuItem();
			this.弹出页 = new ToolStripMenuItem();
			this.删除页面 = new ToolStripMenuItem();
			this.页面快照 = new ToolStripMenuItem();
			this.menuItem3 = new ToolStripSeparator();
			this.锁定 = new ToolStripMenuItem();
			this.显示标号 = new ToolStripMenuItem();
			this.menuItem6 = new ToolStripSeparator();
			this.剪切 = new ToolStripMenuItem();
			this.复制 = new ToolStripMenuItem();
			this.粘贴 = new ToolStripMenuItem();
			this.删除 = new ToolStripMenuItem();
			this.menuItem5 = new ToolStripSeparator();
			this.全选 = new ToolStripMenuItem();
			this.事件编辑器 = new ToolStripMenuItem();
			this.设置主页ToolStripMenuItem = new ToolStripMenuItem();
			this.设置CreatoeToolStripMenuItem = new ToolStripMenuItem();
			this.设置键ToolStripMenuItem = new ToolStripMenuItem();
			this.调试 = new ToolStripMenuItem();
			this.编译 = new ToolStripMenuItem();
			this.模拟 = new ToolStripMenuItem();
			this.toolStripMenuItem9 = new ToolStripSeparator();
			this.上传 = new ToolStripMenuItem();
			this.格式 = new ToolStripMenuItem();
			this.对齐 = new ToolStripMenuItem();
			this.左对齐 = new ToolStripMenuItem();
			this.右对齐 = new ToolStripMenuItem();
			this.toolStripMenuItem4 = new ToolStripSeparator();
			this.顶端对齐 = new ToolStripMenuItem();
			this.底端对齐 = new ToolStripMenuItem();
			this.toolStripMenuItem10 = new ToolStripSeparator();
			this.垂直对齐2 = new ToolStripMenuItem();
			this.水平对齐2 = new ToolStripMenuItem();
			this.使大小相同 = new ToolStripMenuItem();
			this.宽度 = new ToolStripMenuItem();
			this.高度 = new ToolStripMenuItem();
			this.两者 = new ToolStripMenuItem();
			this.toolStripMenuItem1 = new ToolStripSeparator();
			this.水平间距 = new ToolStripMenuItem();
			this.垂直间距 = new ToolStripMenuItem();
			this.toolStripMenuItem2 = new ToolStripSeparator();
			this.在窗体中居中 = new ToolStripMenuItem();
			this.水平对齐 = new ToolStripMenuItem();
			this.垂直对齐 = new ToolStripMenuItem();
			this.toolStripMenuItem3 = new ToolStripSeparator();
			this.顺序 = new ToolStripMenuItem();
			this.置于顶层 = new ToolStripMenuItem();
			this.置于底层 = new ToolStripMenuItem();
			this.工具 = new ToolStripMenuItem();
			this.资源编辑工具 = new ToolStripMenuItem();
			this.字符串工具 = new ToolStripMenuItem();
			this.toolStripMenuItem8 = new ToolStripSeparator();
			this.用户指令表 = new ToolStripMenuItem();
			this.系统函数表 = new ToolStripMenuItem();
			this.toolStripMenuItem11 = new ToolStripSeparator();
			this.设备类型管理 = new ToolStripMenuItem();
			this.帮助 = new ToolStripMenuItem();
			this.使用说明 = new ToolStripMenuItem();
			this.toolStripMenuItem5 = new ToolStripSeparator();
			this.关于 = new ToolStripMenuItem();
			this.statusBar = new StatusStrip();
			this.输出状态 = new ToolStripStatusLabel();
			this.日期时间 = new ToolStripStatusLabel();
			this.timer1 = new Timer(this.components);
			this.toolBar.SuspendLayout();
			this.mainMenu.SuspendLayout();
			this.statusBar.SuspendLayout();
			base.SuspendLayout();
			this.imageList.Images.AddStrip((Image)resources.GetObject("imageList.ImageStream"));
			this.imageList.TransparentColor = Color.Transparent;
			this.imageList.Images.SetKeyName(0, "");
			this.imageList.Images.SetKeyName(1, "");
			this.imageList.Images.SetKeyName(2, "");
			this.imageList.Images.SetKeyName(3, "");
			this.imageList.Images.SetKeyName(4, "");
			this.imageList.Images.SetKeyName(5, "");
			this.imageList.Images.SetKeyName(6, "");
			this.imageList.Images.SetKeyName(7, "");
			this.imageList.Images.SetKeyName(8, "");
			this.dockPanel.ActiveAutoHideContent = null;
			this.dockPanel.BackColor = SystemColors.InactiveCaption;
			this.dockPanel.BackgroundImageLayout = ImageLayout.None;
			this.dockPanel.Dock = DockStyle.Fill;
			this.dockPanel.DockBackColor = SystemColors.InactiveCaption;
			this.dockPanel.DockBottomPortion = 150.0;
			this.dockPanel.DockLeftPortion = 200.0;
			this.dockPanel.DockRightPortion = 200.0;
			this.dockPanel.DockTopPortion = 150.0;
			this.dockPanel.Font = new Font("Tahoma", 11f, FontStyle.Regular, GraphicsUnit.World, 0);
			this.dockPanel.Location = new Point(0, 49);
			this.dockPanel.Name = "dockPanel";
			this.dockPanel.RightToLeftLayout = true;
			this.dockPanel.Size = new Size(946, 423);
			dockPanelGradient5.EndColor = SystemColors.ControlLight;
			dockPanelGradient5.StartColor = SystemColors.ControlLight;
			autoHideStripSkin.DockStripGradient = dockPanelGradient5;
			tabGradient9.EndColor = SystemColors.Control;
			tabGradient9.StartColor = SystemColors.Control;
			tabGradient9.TextColor = SystemColors.ControlDarkDark;
			autoHideStripSkin.TabGradient = tabGradient9;
			dockPanelSkin.AutoHideStripSkin = autoHideStripSkin;
			tabGradient10.EndColor = SystemColors.ControlLightLight;
			tabGradient10.StartColor = SystemColors.ControlLightLight;
			tabGradient10.TextColor = SystemColors.ControlText;
			dockPaneStripGradient3.ActiveTabGradient = tabGradient10;
			dockPanelGradient6.EndColor = SystemColors.Control;
			dockPanelGradient6.StartColor = SystemColors.Control;
			dockPaneStripGradient3.DockStripGradient = dockPanelGradient6;
			tabGradient11.EndColor = SystemColors.ControlLight;
			tabGradient11.StartColor = SystemColors.ControlLight;
			tabGradient11.TextColor = SystemColors.ControlText;
			dockPaneStripGradient3.InactiveTabGradient = tabGradient11;
			dockPaneStripSkin.DocumentGradient = dockPaneStripGradient3;
			tabGradient12.EndColor = SystemColors.ActiveCaption;
			tabGradient12.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			tabGradient12.StartColor = SystemColors.GradientActiveCaption;
			tabGradient12.TextColor = SystemColors.ActiveCaptionText;
			dockPaneStripToolWindowGradient.ActiveCaptionGradient = tabGradient12;
			tabGradient13.EndColor = SystemColors.Control;
			tabGradient13.StartColor = SystemColors.Control;
			tabGradient13.TextColor = SystemColors.ControlText;
			dockPaneStripToolWindowGradient.ActiveTabGradient = tabGradient13;
			dockPanelGradient7.EndColor = SystemColors.ControlLight;
			dockPanelGradient7.StartColor = SystemColors.ControlLight;
			dockPaneStripToolWindowGradient.DockStripGradient = dockPanelGradient7;
			tabGradient14.EndColor = SystemColors.GradientInactiveCaption;
			tabGradient14.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			tabGradient14.StartColor = SystemColors.GradientInactiveCaption;
			tabGradient14.TextColor = SystemColors.ControlText;
			dockPaneStripToolWindowGradient.InactiveCaptionGradient = tabGradient14;
			tabGradient15.EndColor = Color.Transparent;
			tabGradient15.StartColor = Color.Transparent;
			tabGradient15.TextColor = SystemColors.ControlDarkDark;
			dockPaneStripToolWindowGradient.InactiveTabGradient = tabGradient15;
			dockPaneStripSkin.ToolWindowGradient = dockPaneStripToolWindowGradient;
			dockPanelSkin.DockPaneStripSkin = dockPaneStripSkin;
			this.dockPanel.Theme = new ZenviTo.Docking.PlainTheme(dockPanelSkin);
			this.dockPanel.TabIndex = 8;
			this.toolBar.ImageList = this.imageList;
			this.toolBar.Items.AddRange(new ToolStripItem[]
			{
				this.toolBarButtonNew,
				this.toolStripButton29,
				this.toolBarButtonOpen,
				this.toolStripButton30,
				this.toolStripButton31,
				this.toolBarButtonSeparator1,
				this.toolBarButtonSolutionExplorer,
				this.toolBarButtonPropertyWindow,
				this.toolBarButtonToolbox,
				this.toolBarButtonOutputWindow,
				this.toolBarButtonTaskList,
				this.toolStripButton4,
				this.toolBarButtonSeparator2,
				this.toolBarButtonLayoutByCode,
				this.toolStripButton26,
				this.toolBarButtonLayoutByXml,
				this.toolStripButton1,
				this.toolStripSeparator3,
				this.toolStripButton5,
				this.toolStripButton6,
				this.toolStripButton7,
				this.toolStripButton8,
				this.toolStripButton9,
				this.toolStripButton10,
				this.toolStripSeparator4,
				this.toolStripButton11,
				this.toolStripButton12,
				this.toolStripButton13,
				this.toolStripButton14,
				this.toolStripButton15,
				this.toolStripSeparator5,
				this.toolStripButton17,
				this.toolStripButton18,
				this.toolStripButton19,
				this.toolStripButton20,
				this.toolStripButton21,
				this.toolStripButton23,
				this.toolStripButton22,
				this.toolStripButton24,
				this.toolStripButton25,
				this.toolStripButton28,
				this.toolStripSeparator6,
				this.toolRun,
				this.toolStripButton3,
				this.toolStripButton2
			});
			this.toolBar.Location = new Point(0, 24);
			this.toolBar.Name = "toolBar";
			this.toolBar.Size = new Size(946, 25);
			this.toolBar.TabIndex = 10;
			this.toolBarButtonNew.ImageIndex = 0;
			this.toolBarButtonNew.Name = "toolBarButtonNew";
			this.toolBarButtonNew.Size = new Size(23, 22);
			this.toolBarButtonNew.ToolTipText = "新建";
			this.toolBarButtonNew.Click += new EventHandler(this.新建项目_Click);
			this.toolStripButton29.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton29.Image = (Image)resources.GetObject("toolStripButton29.Image");
			this.toolStripButton29.ImageTransparentColor = Color.Magenta;
			this.toolStripButton29.Name = "toolStripButton29";
			this.toolStripButton29.Size = new Size(23, 22);
			this.toolStripButton29.Text = "toolStripButton29";
			this.toolStripButton29.ToolTipText = "保存";
			this.toolStripButton29.Click += new EventHandler(this.保存项目_Click);
			this.toolBarButtonOpen.ImageIndex = 1;
			this.toolBarButtonOpen.Name = "toolBarButtonOpen";
			this.toolBarButtonOpen.Size = new Size(23, 22);
			this.toolBarButtonOpen.ToolTipText = "开启";
			this.toolBarButtonOpen.Click += new EventHandler(this.开启项目_Click);
			this.toolStripButton30.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton30.Image = (Image)resources.GetObject("toolStripButton30.Image");
			this.toolStripButton30.ImageTransparentColor = Color.Magenta;
			this.toolStripButton30.Name = "toolStripButton30";
			this.toolStripButton30.Size = new Size(23, 22);
			this.toolStripButton30.Text = "toolStripButton30";
			this.toolStripButton30.ToolTipText = "关闭项目";
			this.toolStripButton30.Click += new EventHandler(this.关闭项目_Click);
			this.toolStripButton31.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton31.Image = (Image)resources.GetObject("toolStripButton31.Image");
			this.toolStripButton31.ImageTransparentColor = Color.Magenta;
			this.toolStripButton31.Name = "toolStripButton31";
			this.toolStripButton31.Size = new Size(23, 22);
			this.toolStripButton31.Text = "toolStripButton31";
			this.toolStripButton31.ToolTipText = "直接退出";
			this.toolStripButton31.Click += new EventHandler(this.直接退出_Click);
			this.toolBarButtonSeparator1.Name = "toolBarButtonSeparator1";
			this.toolBarButtonSeparator1.Size = new Size(6, 25);
			this.toolBarButtonSolutionExplorer.ImageIndex = 2;
			this.toolBarButtonSolutionExplorer.Name = "toolBarButtonSolutionExplorer";
			this.toolBarButtonSolutionExplorer.Size = new Size(23, 22);
			this.toolBarButtonSolutionExplorer.ToolTipText = "项目窗口";
			this.toolBarButtonSolutionExplorer.Click += new EventHandler(this.项目窗口_Click);
			this.toolBarButtonPropertyWindow.ImageIndex = 3;
			this.toolBarButtonPropertyWindow.Name = "toolBarButtonPropertyWindow";
			this.toolBarButtonPropertyWindow.Size = new Size(23, 22);
			this.toolBarButtonPropertyWindow.ToolTipText = "属性窗口";
			this.toolBarButtonPropertyWindow.Click += new EventHandler(this.属性窗口_Click);
			this.toolBarButtonToolbox.ImageIndex = 4;
			this.toolBarButtonToolbox.Name = "toolBarButtonToolbox";
			this.toolBarButtonToolbox.Size = new Size(23, 22);
			this.toolBarButtonToolbox.ToolTipText = "控件窗口";
			this.toolBarButtonToolbox.Click += new EventHandler(this.控件窗口_Click);
			this.toolBarButtonOutputWindow.ImageIndex = 5;
			this.toolBarButtonOutputWindow.Name = "toolBarButtonOutputWindow";
			this.toolBarButtonOutputWindow.Size = new Size(23, 22);
			this.toolBarButtonOutputWindow.ToolTipText = "输出窗口";
			this.toolBarButtonOutputWindow.Click += new EventHandler(this.输出窗口_Click);
			this.toolBarButtonTaskList.Image = (Image)resources.GetObject("toolBarButtonTaskList.Image");
			this.toolBarButtonTaskList.Name = "toolBarButtonTaskList";
			this.toolBarButtonTaskList.Size = new Size(23, 22);
			this.toolBarButtonTaskList.ToolTipText = "资源窗口";
			this.toolBarButtonTaskList.Click += new EventHandler(this.资源窗口_Click);
			this.toolStripButton4.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton4.Image = (Image)resources.GetObject("toolStripButton4.Image");
			this.toolStripButton4.ImageTransparentColor = Color.Magenta;
			this.toolStripButton4.Name = "toolStripButton4";
			this.toolStripButton4.Size = new Size(23, 22);
			this.toolStripButton4.Text = "toolStripButton4";
			this.toolStripButton4.ToolTipText = "排列窗体";
			this.toolStripButton4.Click += new EventHandler(this.排列窗体_Click);
			this.toolBarButtonSeparator2.Name = "toolBarButtonSeparator2";
			this.toolBarButtonSeparator2.Size = new Size(6, 25);
			this.toolBarButtonLayoutByCode.Image = (Image)resources.GetObject("toolBarButtonLayoutByCode.Image");
			this.toolBarButtonLayoutByCode.Name = "toolBarButtonLayoutByCode";
			this.toolBarButtonLayoutByCode.Size = new Size(23, 22);
			this.toolBarButtonLayoutByCode.ToolTipText = "字符串工具";
			this.toolBarButtonLayoutByCode.Click += new EventHandler(this.字符串工具_Click);
			this.toolStripButton26.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton26.Image = (Image)resources.GetObject("toolStripButton26.Image");
			this.toolStripButton26.ImageTransparentColor = Color.Magenta;
			this.toolStripButton26.Name = "toolStripButton26";
			this.toolStripButton26.Size = new Size(23, 22);
			this.toolStripButton26.Text = "toolStripButton26";
			this.toolStripButton26.ToolTipText = "事件编辑器";
			this.toolStripButton26.Click += new EventHandler(this.事件编辑器_Click);
			this.toolBarButtonLayoutByXml.Image = (Image)resources.GetObject("toolBarButtonLayoutByXml.Image");
			this.toolBarButtonLayoutByXml.Name = "toolBarButtonLayoutByXml";
			this.toolBarButtonLayoutByXml.Size = new Size(23, 22);
			this.toolBarButtonLayoutByXml.ToolTipText = "资源编辑工具";
			this.toolBarButtonLayoutByXml.Click += new EventHandler(this.资源编辑工具_Click);
			this.toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.Image = (Image)resources.GetObject("toolStripButton1.Image");
			this.toolStripButton1.ImageTransparentColor = Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new Size(23, 22);
			this.toolStripButton1.Text = "toolStripButton1";
			this.toolStripButton1.ToolTipText = "用户指令表";
			this.toolStripButton1.Click += new EventHandler(this.用户指令表_Click);
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new Size(6, 25);
			this.toolStripButton5.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton5.Image = (Image)resources.GetObject("toolStripButton5.Image");
			this.toolStripButton5.ImageTransparentColor = Color.Magenta;
			this.toolStripButton5.Name = "toolStripButton5";
			this.toolStripButton5.Size = new Size(23, 22);
			this.toolStripButton5.Text = "toolStripButton5";
			this.toolStripButton5.ToolTipText = "左对齐";
			this.toolStripButton5.Click += new EventHandler(this.左对齐_Click);
			this.toolStripButton6.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton6.Image = (Image)resources.GetObject("toolStripButton6.Image");
			this.toolStripButton6.ImageTransparentColor = Color.Magenta;
			this.toolStripButton6.Name = "toolStripButton6";
			this.toolStripButton6.Size = new Size(23, 22);
			this.toolStripButton6.Text = "toolStripButton6";
			this.toolStripButton6.ToolTipText = "右对齐";
			this.toolStripButton6.Click += new EventHandler(this.右对齐_Click);
			this.toolStripButton7.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton7.Image = (Image)resources.GetObject("toolStripButton7.Image");
			this.toolStripButton7.ImageTransparentColor = Color.Magenta;
			this.toolStripButton7.Name = "toolStripButton7";
			this.toolStripButton7.Size = new Size(23, 22);
			this.toolStripButton7.Text = "toolStripButton7";
			this.toolStripButton7.ToolTipText = "顶部对齐";
			this.toolStripButton7.Click += new EventHandler(this.顶端对齐_Click);
			this.toolStripButton8.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton8.Image = (Image)resources.GetObject("toolStripButton8.Image");
			this.toolStripButton8.ImageTransparentColor = Color.Magenta;
			this.toolStripButton8.Name = "toolStripButton8";
			this.toolStripButton8.Size = new Size(23, 22);
			this.toolStripButton8.Text = "toolStripButton8";
			this.toolStripButton8.ToolTipText = "底部对齐";
			this.toolStripButton8.Click += new EventHandler(this.底端对齐_Click);
			this.toolStripButton9.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton9.Image = (Image)resources.GetObject("toolStripButton9.Image");
			this.toolStripButton9.ImageTransparentColor = Color.Magenta;
			this.toolStripButton9.Name = "toolStripButton9";
			this.toolStripButton9.Size = new Size(23, 22);
			this.toolStripButton9.Text = "toolStripButton9";
			this.toolStripButton9.ToolTipText = "垂直对齐";
			this.toolStripButton9.Click += new EventHandler(this.垂直对齐_Click);
			this.toolStripButton10.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton10.Image = (Image)resources.GetObject("toolStripButton10.Image");
			this.toolStripButton10.ImageTransparentColor = Color.Magenta;
			this.toolStripButton10.Name = "toolStripButton10";
			this.toolStripButton10.Size = new Size(23, 22);
			this.toolStripButton10.Text = "toolStripButton10";
			this.toolStripButton10.ToolTipText = "水平对齐";
			this.toolStripButton10.Click += new EventHandler(this.水平对齐_Click);
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new Size(6, 25);
			this.toolStripButton11.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton11.Image = (Image)resources.GetObject("toolStripButton11.Image");
			this.toolStripButton11.ImageTransparentColor = Color.Magenta;
			this.toolStripButton11.Name = "toolStripButton11";
			this.toolStripButton11.Size = new Size(23, 22);
			this.toolStripButton11.Text = "toolStripButton11";
			this.toolStripButton11.ToolTipText = "高度相等";
			this.toolStripButton11.Click += new EventHandler(this.高度_Click);
			this.toolStripButton12.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton12.Image = (Image)resources.GetObject("toolStripButton12.Image");
			this.toolStripButton12.ImageTransparentColor = Color.Magenta;
			this.toolStripButton12.Name = "toolStripButton12";
			this.toolStripButton12.Size = new Size(23, 22);
			this.toolStripButton12.Text = "toolStripButton12";
			this.toolStripButton12.ToolTipText = "宽度相等";
			this.toolStripButton12.Click += new EventHandler(this.宽度_Click);
			this.toolStripButton13.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton13.Image = (Image)resources.GetObject("toolStripButton13.Image");
			this.toolStripButton13.ImageTransparentColor = Color.Magenta;
			this.toolStripButton13.Name = "toolStripButton13";
			this.toolStripButton13.Size = new Size(23, 22);
			this.toolStripButton13.Text = "toolStripButton13";
			this.toolStripButton13.ToolTipText = "等宽等高";
			this.toolStripButton13.Click += new EventHandler(this.两者_Click);
			this.toolStripButton14.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton14.Image = (Image)resources.GetObject("toolStripButton14.Image");
			this.toolStripButton14.ImageTransparentColor = Color.Magenta;
			this.toolStripButton14.Name = "toolStripButton14";
			this.toolStripButton14.Size = new Size(23, 22);
			this.toolStripButton14.Text = "toolStripButton14";
			this.toolStripButton14.ToolTipText = "置于顶层";
			this.toolStripButton14.Click += new EventHandler(this.置于顶层_Click);
			this.toolStripButton15.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton15.Image = (Image)resources.GetObject("toolStripButton15.Image");
			this.toolStripButton15.ImageTransparentColor = Color.Magenta;
			this.toolStripButton15.Name = "toolStripButton15";
			this.toolStripButton15.Size = new Size(23, 22);
			this.toolStripButton15.Text = "toolStripButton15";
			this.toolStripButton15.ToolTipText = "置于底层";
			this.toolStripButton15.Click += new EventHandler(this.置于底层_Click);
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new Size(6, 25);
			this.toolStripButton17.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton17.Enabled = false;
			this.toolStripButton17.Image = (Image)resources.GetObject("toolStripButton17.Image");
			this.toolStripButton17.ImageTransparentColor = Color.Magenta;
			this.toolStripButton17.Name = "toolStripButton17";
			this.toolStripButton17.Size = new Size(23, 22);
			this.toolStripButton17.Text = "toolStripButton17";
			this.toolStripButton17.ToolTipText = "撤销";
			this.toolStripButton17.Click += new EventHandler(this.撤销_Click);
			this.toolStripButton18.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton18.Enabled = false;
			this.toolStripButton18.Image = (Image)resources.GetObject("toolStripButton18.Image");
			this.toolStripButton18.ImageTransparentColor = Color.Magenta;
			this.toolStripButton18.Name = "toolStripButton18";
			this.toolStripButton18.Size = new Size(23, 22);
			this.toolStripButton18.Text = "toolStripButton18";
			this.toolStripButton18.ToolTipText = "重做";
			this.toolStripButton18.Click += new EventHandler(this.重做_Click);
			this.toolStripButton19.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton19.Image = (Image)resources.GetObject("toolStripButton19.Image");
			this.toolStripButton19.ImageTransparentColor = Color.Magenta;
			this.toolStripButton19.Name = "toolStripButton19";
			this.toolStripButton19.Size = new Size(23, 22);
			this.toolStripButton19.Text = "toolStripButton19";
			this.toolStripButton19.ToolTipText = "锁定/解锁";
			this.toolStripButton19.Click += new EventHandler(this.锁定_Click);
			this.toolStripButton20.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton20.Image = (Image)resources.GetObject("toolStripButton20.Image");
			this.toolStripButton20.ImageTransparentColor = Color.Magenta;
			this.toolStripButton20.Name = "toolStripButton20";
			this.toolStripButton20.Size = new Size(23, 22);
			this.toolStripButton20.Text = "toolStripButton20";
			this.toolStripButton20.ToolTipText = "显示标号";
			this.toolStripButton20.Click += new EventHandler(this.显示标号_Click);
			this.toolStripButton21.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton21.Image = (Image)resources.GetObject("toolStripButton21.Image");
			this.toolStripButton21.ImageTransparentColor = Color.Magenta;
			this.toolStripButton21.Name = "toolStripButton21";
			this.toolStripButton21.Size = new Size(23, 22);
			this.toolStripButton21.Text = "toolStripButton21";
			this.toolStripButton21.ToolTipText = "剪切";
			this.toolStripButton21.Click += new EventHandler(this.剪切_Click);
			this.toolStripButton23.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton23.Image = (Image)resources.GetObject("toolStripButton23.Image");
			this.toolStripButton23.ImageTransparentColor = Color.Magenta;
			this.toolStripButton23.Name = "toolStripButton23";
			this.toolStripButton23.Size = new Size(23, 22);
			this.toolStripButton23.Text = "toolStripButton23";
			this.toolStripButton23.ToolTipText = "复制";
			this.toolStripButton23.Click += new EventHandler(this.复制_Click);
			this.toolStripButton22.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton22.Image = (Image)resources.GetObject("toolStripButton22.Image");
			this.toolStripButton22.ImageTransparentColor = Color.Magenta;
			this.toolStripButton22.Name = "toolStripButton22";
			this.toolStripButton22.Size = new Size(23, 22);
			this.toolStripButton22.Text = "toolStripButton22";
			this.toolStripButton22.ToolTipText = "粘贴";
			this.toolStripButton22.Click += new EventHandler(this.粘贴_Click);
			this.toolStripButton24.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton24.Image = (Image)resources.GetObject("toolStripButton24.Image");
			this.toolStripButton24.ImageTransparentColor = Color.Magenta;
			this.toolStripButton24.Name = "toolStripButton24";
			this.toolStripButton24.Size = new Size(23, 22);
			this.toolStripButton24.Text = "toolStripButton24";
			this.toolStripButton24.ToolTipText = "删除";
			this.toolStripButton24.Click += new EventHandler(this.删除_Click);
			this.toolStripButton25.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton25.Image = (Image)resources.GetObject("toolStripButton25.Image");
			this.toolStripButton25.ImageTransparentColor = Color.Magenta;
			this.toolStripButton25.Name = "toolStripButton25";
			this.toolStripButton25.Size = new Size(23, 22);
			this.toolStripButton25.Text = "toolStripButton25";
			this.toolStripButton25.ToolTipText = "全选";
			this.toolStripButton25.Click += new EventHandler(this.全选_Click);
			this.toolStripButton28.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton28.Image = (Image)resources.GetObject("toolStripButton28.Image");
			this.toolStripButton28.ImageTransparentColor = Color.Magenta;
			this.toolStripButton28.Name = "toolStripButton28";
			this.toolStripButton28.Size = new Size(23, 22);
			this.toolStripButton28.Text = "toolStripButton28";
			this.toolStripButton28.ToolTipText = "上传";
			this.toolStripButton28.Click += new EventHandler(this.上传_Click);
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new Size(6, 25);
			this.toolRun.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolRun.Image = (Image)resources.GetObject("toolRun.Image");
			this.toolRun.ImageTransparentColor = Color.Magenta;
			this.toolRun.Name = "toolRun";
			this.toolRun.Size = new Size(23, 22);
			this.toolRun.Text = "toolStripButton16";
			this.toolRun.ToolTipText = "编译";
			this.toolRun.Click += new EventHandler(this.编译_Click);
			this.toolStripButton3.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton3.Image = (Image)resources.GetObject("toolStripButton3.Image");
			this.toolStripButton3.ImageTransparentColor = Color.Magenta;
			this.toolStripButton3.Name = "toolStripButton3";
			this.toolStripButton3.Size = new Size(23, 22);
			this.toolStripButton3.Text = "toolStripButton3";
			this.toolStripButton3.ToolTipText = "使用说明";
			this.toolStripButton3.Click += new EventHandler(this.使用说明_Click);
			this.toolStripButton2.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButton2.Image = (Image)resources.GetObject("toolStripButton2.Image");
			this.toolStripButton2.ImageTransparentColor = Color.Magenta;
			this.toolStripButton2.Name = "toolStripButton2";
			this.toolStripButton2.Size = new Size(23, 22);
			this.toolStripButton2.Text = "toolStripButton2";
			this.toolStripButton2.ToolTipText = "关于";
			this.toolStripButton2.Click += new EventHandler(this.关于_Click);
			this.mainMenu.Items.AddRange(new ToolStripItem[]
			{
				this.项目,
				this.视图,
				this.编辑,
				this.调试,
				this.格式,
				this.工具,
				this.帮助
			});
			this.mainMenu.Location = new Point(0, 0);
			this.mainMenu.Name = "mainMenu";
			this.mainMenu.Size = new Size(946, 24);
			this.mainMenu.TabIndex = 11;
			this.项目.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.新建项目,
				this.开启项目,
				this.保存项目,
				this.关闭项目,
				this.toolStripMenuItem6,
				this.导出页面,
				this.导入页面,
				this.menuItem4,
				this.保存退出,
				this.toolStripSeparator1,
				this.最近项目,
				this.直接退出
			});
			this.项目.Name = "项目";
			this.项目.Size = new Size(41, 20);
			this.项目.Text = "项目";
			this.新建项目.Name = "新建项目";
			this.新建项目.Size = new Size(118, 22);
			this.新建项目.Text = "新建项目";
			this.新建项目.Click += new EventHandler(this.新建项目_Click);
			this.开启项目.Name = "开启项目";
			this.开启项目.Size = new Size(118, 22);
			this.开启项目.Text = "开启项目";
			this.开启项目.Click += new EventHandler(this.开启项目_Click);
			this.保存项目.Enabled = false;
			this.保存项目.Name = "保存项目";
			this.保存项目.Size = new Size(118, 22);
			this.保存项目.Text = "保存项目";
			this.保存项目.Click += new EventHandler(this.保存项目_Click);
			this.关闭项目.Enabled = false;
			this.关闭项目.Name = "关闭项目";
			this.关闭项目.Size = new Size(118, 22);
			this.关闭项目.Text = "关闭项目";
			this.关闭项目.Click += new EventHandler(this.关闭项目_Click);
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new Size(115, 6);
			this.导出页面.Enabled = false;
			this.导出页面.Name = "导出页面";
			this.导出页面.Size = new Size(118, 22);
			this.导出页面.Text = "导出页面";
			this.导出页面.Click += new EventHandler(this.导出页面_Click);
			this.导入页面.Enabled = false;
			this.导入页面.Name = "导入页面";
			this.导入页面.Size = new Size(118, 22);
			this.导入页面.Text = "导入页面";
			this.导入页面.Click += new EventHandler(this.导入页面_Click);
			this.menuItem4.Name = "menuItem4";
			this.menuItem4.Size = new Size(115, 6);
			this.保存退出.Enabled = false;
			this.保存退出.Name = "保存退出";
			this.保存退出.Size = new Size(118, 22);
			this.保存退出.Text = "保存退出";
			this.保存退出.Click += new EventHandler(this.保存退出_Click);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(115, 6);
			this.最近项目.Name = "最近项目";
			this.最近项目.Size = new Size(118, 22);
			this.最近项目.Text = "最近项目";
			this.直接退出.Name = "直接退出";
			this.直接退出.Size = new Size(118, 22);
			this.直接退出.Text = "直接退出";
			this.直接退出.Click += new EventHandler(this.直接退出_Click);
			this.视图.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.项目窗口,
				this.属性窗口,
				this.控件窗口,
				this.资源窗口,
				this.系统窗口,
				this.输出窗口,
				this.menuItem1,
				this.工具栏,
				this.状态栏,
				this.toolStripMenuItem7,
				this.排列窗体
			});
			this.视图.MergeIndex = 1;
			this.视图.Name = "视图";
			this.视图.Size = new Size(41, 20);
			this.视图.Text = "视图";
			this.项目窗口.Name = "项目窗口";
			this.项目窗口.Size = new Size(118, 22);
			this.项目窗口.Text = "项目窗口";
			this.项目窗口.Click += new EventHandler(this.项目窗口_Click);
			this.属性窗口.Name = "属性窗口";
			this.属性窗口.Size = new Size(118, 22);
			this.属性窗口.Text = "属性窗口";
			this.属性窗口.Click += new EventHandler(this.属性窗口_Click);
			this.控件窗口.Name = "控件窗口";
			this.控件窗口.Size = new Size(118, 22);
			this.控件窗口.Text = "控件窗口";
			this.控件窗口.Click += new EventHandler(this.控件窗口_Click);
			this.资源窗口.Name = "资源窗口";
			this.资源窗口.Size = new Size(118, 22);
			this.资源窗口.Text = "资源窗口";
			this.资源窗口.Click += new EventHandler(this.资源窗口_Click);
			this.系统窗口.Enabled = false;
			this.系统窗口.Name = "系统窗口";
			this.系统窗口.Size = new Size(118, 22);
			this.系统窗口.Text = "系统窗口";
			this.系统窗口.Click += new EventHandler(this.系统窗口_Click);
			this.输出窗口.Name = "输出窗口";
			this.输出窗口.Size = new Size(118, 22);
			this.输出窗口.Text = "输出窗口";
			this.输出窗口.Click += new EventHandler(this.输出窗口_Click);
			this.menuItem1.Name = "menuItem1";
			this.menuItem1.Size = new Size(115, 6);
			this.工具栏.Checked = true;
			this.工具栏.CheckState = CheckState.Checked;
			this.工具栏.Name = "工具栏";
			this.工具栏.Size = new Size(118, 22);
			this.工具栏.Text = "工具栏";
			this.工具栏.Click += new EventHandler(this.工具栏_Click);
			this.状态栏.Checked = true;
			this.状态栏.CheckState = CheckState.Checked;
			this.状态栏.Name = "状态栏";
			this.状态栏.Size = new Size(118, 22);
			this.状态栏.Text = "状态栏";
			this.状态栏.Click += new EventHandler(this.状态栏_Click);
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			this.toolStripMenuItem7.Size = new Size(115, 6);
			this.排列窗体.Name = "排列窗体";
			this.排列窗体.Size = new Size(118, 22);
			this.排列窗体.Text = "排列窗体";
			this.排列窗体.Click += new EventHandler(this.排列窗体_Click);
			this.编辑.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.撤销,
				this.重做,
				this.toolStripSeparator2,
				this.添加页面,
				this.删除页面,
				this.页面快照,
				this.menuItem3,
				this.锁定,
				this.显示标号,
				this.menuItem6,
				this.剪切,
				this.复制,
				this.粘贴,
				this.删除,
				this.menuItem5,
				this.全选,
				this.事件编辑器,
				this.设置主页ToolStripMenuItem,
				this.设置CreatoeToolStripMenuItem,
				this.设置键ToolStripMenuItem
			});
			this.编辑.Enabled = false;
			this.编辑.MergeIndex = 2;
			this.编辑.Name = "编辑";
			this.编辑.Size = new Size(41, 20);
			this.编辑.Text = "编辑";
			this.编辑.DropDownOpening += new EventHandler(this.编辑_DropDownOpening);
			this.撤销.Enabled = false;
			this.撤销.Name = "撤销";
			this.撤销.Size = new Size(136, 22);
			this.撤销.Text = "撤销";
			this.撤销.Click += new EventHandler(this.撤销_Click);
			this.重做.Enabled = false;
			this.重做.Name = "重做";
			this.重做.Size = new Size(136, 22);
			this.重做.Text = "重做";
			this.重做.Click += new EventHandler(this.重做_Click);
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new Size(133, 6);
			this.添加页面.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.页面,
				this.子页,
				this.弹出页
			});
			this.添加页面.Name = "添加页面";
			this.添加页面.Size = new Size(136, 22);
			this.添加页面.Text = "添加页面";
			this.页面.Name = "页面";
			this.页面.Size = new Size(106, 22);
			this.页面.Tag = "1";
			this.页面.Text = "页面";
			this.页面.Click += new EventHandler(this.页面_Click);
			this.子页.Name = "子页";
			this.子页.Size = new Size(106, 22);
			this.子页.Tag = "2";
			this.子页.Text = "子页";
			this.子页.Click += new EventHandler(this.页面_Click);
			this.弹出页.Name = "弹出页";
			this.弹出页.Size = new Size(106, 22);
			this.弹出页.Tag = "3";
			this.弹出页.Text = "弹出页";
			this.弹出页.Click += new EventHandler(this.页面_Click);
			this.删除页面.Name = "删除页面";
			this.删除页面.Size = new Size(136, 22);
			this.删除页面.Text = "删除页面";
			this.删除页面.Click += new EventHandler(this.删除页面_Click);
			this.页面快照.Name = "页面快照";
			this.页面快照.Size = new Size(136, 22);
			this.页面快照.Text = "页面快照";
            this.页面快照.Click += new System.EventHandler(this.页面快照_Click);
			this.menuItem3.Name = "menuItem3";
			this.menuItem3.Size = new Size(133, 6);
			this.锁定.Name = "锁定";
			this.锁定.Size = new Size(136, 22);
			this.锁定.Text = "锁定";
			this.锁定.Click += new EventHandler(this.锁定_Click);
			this.显示标号.Name = "显示标号";
			this.显示标号.Size = new Size(136, 22);
			this.显示标号.Text = "显示标号";
			this.显示标号.Click += new EventHandler(this.显示标号_Click);
			this.menuItem6.Name = "menuItem6";
			this.menuItem6.Size = new Size(133, 6);
			this.剪切.Enabled = false;
			this.剪切.Name = "剪切";
			this.剪切.Size = new Size(136, 22);
			this.剪切.Text = "剪切";
			this.剪切.Click += new EventHandler(this.剪切_Click);
			this.复制.Enabled = false;
			this.复制.Name = "复制";
			this.复制.Size = new Size(136, 22);
			this.复制.Text = "复制";
			this.复制.Click += new EventHandler(this.复制_Click);
			this.粘贴.Enabled = false;
			this.粘贴.Name = "粘贴";
			this.粘贴.Size = new Size(136, 22);
			this.粘贴.Text = "粘贴";
			this.粘贴.Click += new EventHandler(this.粘贴_Click);
			this.删除.Enabled = false;
			this.删除.Name = "删除";
			this.删除.Size = new Size(136, 22);
			this.删除.Text = "删除";
			this.删除.Click += new EventHandler(this.删除_Click);
			this.menuItem5.Name = "menuItem5";
			this.menuItem5.Size = new Size(133, 6);
			this.全选.Name = "全选";
			this.全选.Size = new Size(136, 22);
			this.全选.Text = "全选";
			this.全选.Click += new EventHandler(this.全选_Click);
			this.事件编辑器.Name = "事件编辑器";
			this.事件编辑器.Size = new Size(136, 22);
			this.事件编辑器.Text = "事件编辑器";
			this.事件编辑器.Click += new EventHandler(this.事件编辑器_Click);
			this.设置主页ToolStripMenuItem.Name = "设置主页ToolStripMenuItem";
			this.设置主页ToolStripMenuItem.Size = new Size(136, 22);
			this.设置主页ToolStripMenuItem.Text = "设置主页";
            this.设置主页ToolStripMenuItem.Click += new EventHandler(this.设置主页ToolStripMenuItem_Click);
			this.设置CreatoeToolStripMenuItem.Name = "设置CreatoeToolStripMenuItem";
			this.设置CreatoeToolStripMenuItem.Size = new Size(136, 22);
			this.设置CreatoeToolStripMenuItem.Text = "设置Creator";
            this.设置CreatoeToolStripMenuItem.Click += new EventHandler(this.设置CreatoeToolStripMenuItem_Click);
			this.设置键ToolStripMenuItem.Name = "设置键ToolStripMenuItem";
			this.设置键ToolStripMenuItem.Size = new Size(136, 22);
			this.设置键ToolStripMenuItem.Text = "设置键";
            this.设置键ToolStripMenuItem.Click += new EventHandler(this.设置键ToolStripMenuItem_Click);
			this.调试.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.编译,
				this.模拟,
				this.toolStripMenuItem9,
				this.上传
			});
			this.调试.Enabled = false;
			this.调试.Name = "调试";
			this.调试.Size = new Size(41, 20);
			this.调试.Text = "调试";
			this.编译.Name = "编译";
			this.编译.Size = new Size(94, 22);
			this.编译.Text = "编译";
			this.编译.Click += new EventHandler(this.编译_Click);
			this.模拟.Name = "模拟";
			this.模拟.Size = new Size(94, 22);
			this.模拟.Text = "模拟";
			this.toolStripMenuItem9.Name = "toolStripMenuItem9";
			this.toolStripMenuItem9.Size = new Size(91, 6);
			this.上传.Name = "上传";
			this.上传.Size = new Size(94, 22);
			this.上传.Text = "上传";
			this.上传.Click += new EventHandler(this.上传_Click);
			this.格式.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.对齐,
				this.使大小相同,
				this.toolStripMenuItem1,
				this.水平间距,
				this.垂直间距,
				this.toolStripMenuItem2,
				this.在窗体中居中,
				this.toolStripMenuItem3,
				this.顺序
			});
			this.格式.Enabled = false;
			this.格式.MergeIndex = 2;
			this.格式.Name = "格式";
			this.格式.Size = new Size(41, 20);
			this.格式.Text = "格式";
			this.格式.DropDownOpening += new EventHandler(this.格式_DropDownOpening);
			this.对齐.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.左对齐,
				this.右对齐,
				this.toolStripMenuItem4,
				this.顶端对齐,
				this.底端对齐,
				this.toolStripMenuItem10,
				this.垂直对齐2,
				this.水平对齐2
			});
			this.对齐.Name = "对齐";
			this.对齐.Size = new Size(142, 22);
			this.对齐.Text = "对齐";
			this.左对齐.Name = "左对齐";
			this.左对齐.Size = new Size(118, 22);
			this.左对齐.Text = "左对齐";
			this.左对齐.Click += new EventHandler(this.左对齐_Click);
			this.右对齐.Name = "右对齐";
			this.右对齐.Size = new Size(118, 22);
			this.右对齐.Text = "右对齐";
			this.右对齐.Click += new EventHandler(this.右对齐_Click);
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new Size(115, 6);
			this.顶端对齐.Name = "顶端对齐";
			this.顶端对齐.Size = new Size(118, 22);
			this.顶端对齐.Text = "顶端对齐";
			this.顶端对齐.Click += new EventHandler(this.顶端对齐_Click);
			this.底端对齐.Name = "底端对齐";
			this.底端对齐.Size = new Size(118, 22);
			this.底端对齐.Text = "底端对齐";
			this.底端对齐.Click += new EventHandler(this.底端对齐_Click);
			this.toolStripMenuItem10.Name = "toolStripMenuItem10";
			this.toolStripMenuItem10.Size = new Size(115, 6);
			this.垂直对齐2.Name = "垂直对齐2";
			this.垂直对齐2.Size = new Size(118, 22);
			this.垂直对齐2.Text = "垂直对齐";
			this.垂直对齐2.Click += new EventHandler(this.垂直对齐2_Click);
			this.水平对齐2.Name = "水平对齐2";
			this.水平对齐2.Size = new Size(118, 22);
			this.水平对齐2.Text = "水平对齐";
			this.水平对齐2.Click += new EventHandler(this.水平对齐2_Click);
			this.使大小相同.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.宽度,
				this.高度,
				this.两者
			});
			this.使大小相同.Name = "使大小相同";
			this.使大小相同.Size = new Size(142, 22);
			this.使大小相同.Text = "使大小相同";
			this.宽度.Name = "宽度";
			this.宽度.Size = new Size(118, 22);
			this.宽度.Text = "宽度";
			this.宽度.Click += new EventHandler(this.宽度_Click);
			this.高度.Name = "高度";
			this.高度.Size = new Size(118, 22);
			this.高度.Text = "高度";
			this.高度.Click += new EventHandler(this.高度_Click);
			this.两者.Name = "两者";
			this.两者.Size = new Size(118, 22);
			this.两者.Text = "等宽等高";
			this.两者.Click += new EventHandler(this.两者_Click);
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new Size(139, 6);
			this.水平间距.Enabled = false;
			this.水平间距.Name = "水平间距";
			this.水平间距.Size = new Size(142, 22);
			this.水平间距.Text = "水平间距相等";
			this.水平间距.Click += new EventHandler(this.水平间距_Click);
			this.垂直间距.Enabled = false;
			this.垂直间距.Name = "垂直间距";
			this.垂直间距.Size = new Size(142, 22);
			this.垂直间距.Text = "垂直间距相等";
			this.垂直间距.Click += new EventHandler(this.垂直间距_Click);
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new Size(139, 6);
			this.在窗体中居中.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.水平对齐,
				this.垂直对齐
			});
			this.在窗体中居中.Name = "在窗体中居中";
			this.在窗体中居中.Size = new Size(142, 22);
			this.在窗体中居中.Text = "在窗体中居中";
			this.水平对齐.Name = "水平对齐";
			this.水平对齐.Size = new Size(118, 22);
			this.水平对齐.Text = "水平对齐";
			this.水平对齐.Click += new EventHandler(this.水平对齐_Click);
			this.垂直对齐.Name = "垂直对齐";
			this.垂直对齐.Size = new Size(118, 22);
			this.垂直对齐.Text = "垂直对齐";
			this.垂直对齐.Click += new EventHandler(this.垂直对齐_Click);
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new Size(139, 6);
			this.顺序.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.置于顶层,
				this.置于底层
			});
			this.顺序.Name = "顺序";
			this.顺序.Size = new Size(142, 22);
			this.顺序.Text = "顺序";
			this.置于顶层.Name = "置于顶层";
			this.置于顶层.Size = new Size(118, 22);
			this.置于顶层.Text = "置于顶层";
			this.置于顶层.Click += new EventHandler(this.置于顶层_Click);
			this.置于底层.Name = "置于底层";
			this.置于底层.Size = new Size(118, 22);
			this.置于底层.Text = "置于底层";
			this.置于底层.Click += new EventHandler(this.置于底层_Click);
			this.工具.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.资源编辑工具,
				this.字符串工具,
				this.toolStripMenuItem8,
				this.用户指令表,
				this.系统函数表,
				this.toolStripMenuItem11,
				this.设备类型管理
			});
			this.工具.MergeIndex = 3;
			this.工具.Name = "工具";
			this.工具.Size = new Size(41, 20);
			this.工具.Text = "工具";
			this.资源编辑工具.Name = "资源编辑工具";
			this.资源编辑工具.Size = new Size(142, 22);
			this.资源编辑工具.Text = "资源编辑工具";
			this.资源编辑工具.Click += new EventHandler(this.资源编辑工具_Click);
			this.字符串工具.Name = "字符串工具";
			this.字符串工具.Size = new Size(142, 22);
			this.字符串工具.Text = "字符串工具";
			this.字符串工具.Click += new EventHandler(this.字符串工具_Click);
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			this.toolStripMenuItem8.Size = new Size(139, 6);
			this.用户指令表.Name = "用户指令表";
			this.用户指令表.Size = new Size(142, 22);
			this.用户指令表.Text = "用户指令表";
			this.用户指令表.Click += new EventHandler(this.用户指令表_Click);
			this.系统函数表.Name = "系统函数表";
			this.系统函数表.Size = new Size(142, 22);
			this.系统函数表.Text = "系统函数表";
			this.系统函数表.Click += new EventHandler(this.系统函数表_Click);
			this.toolStripMenuItem11.Name = "toolStripMenuItem11";
			this.toolStripMenuItem11.Size = new Size(139, 6);
			this.设备类型管理.Name = "设备类型管理";
			this.设备类型管理.Size = new Size(142, 22);
			this.设备类型管理.Text = "设备类型管理";
			this.设备类型管理.Click += new EventHandler(this.设备类型管理_Click);
			this.帮助.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.使用说明,
				this.toolStripMenuItem5,
				this.关于
			});
			this.帮助.Name = "帮助";
			this.帮助.Size = new Size(41, 20);
			this.帮助.Text = "帮助";
			this.使用说明.Name = "使用说明";
			this.使用说明.Size = new Size(152, 22);
			this.使用说明.Text = "使用说明";
			this.使用说明.Click += new EventHandler(this.使用说明_Click);
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new Size(149, 6);
			this.关于.Name = "关于";
			this.关于.Size = new Size(152, 22);
			this.关于.Text = "关于";
			this.关于.Click += new EventHandler(this.关于_Click);
			this.statusBar.BackColor = SystemColors.Control;
			this.statusBar.Items.AddRange(new ToolStripItem[]
			{
				this.输出状态,
				this.日期时间
			});
			this.statusBar.Location = new Point(0, 472);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new Size(946, 22);
			this.statusBar.TabIndex = 9;
			this.输出状态.AutoSize = false;
			this.输出状态.Name = "输出状态";
			this.输出状态.Size = new Size(800, 17);
			this.输出状态.Text = "输出：";
			this.输出状态.TextAlign = ContentAlignment.MiddleLeft;
			this.日期时间.Name = "日期时间";
			this.日期时间.Size = new Size(0, 17);
			this.timer1.Tick += new EventHandler(this.timer1_Tick);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.InactiveCaption;
			base.ClientSize = new Size(946, 494);
			base.Controls.Add(this.dockPanel);
			base.Controls.Add(this.toolBar);
			base.Controls.Add(this.mainMenu);
			base.Controls.Add(this.statusBar);
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.IsMdiContainer = true;
			base.MainMenuStrip = this.mainMenu;
			base.Name = "MainForm";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Android Sharp Touch Panel Editor";
			base.WindowState = FormWindowState.Maximized;
			base.Load += new EventHandler(this.MainForm_Load);
			base.FormClosed += new FormClosedEventHandler(this.MainForm_FormClosed);
			this.toolBar.ResumeLayout(false);
			this.toolBar.PerformLayout();
			this.mainMenu.ResumeLayout(false);
			this.mainMenu.PerformLayout();
			this.statusBar.ResumeLayout(false);
			this.statusBar.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
		public MainForm()
		{
			this.InitializeComponent();
			System.Threading.Thread.CurrentThread.IsBackground = true;
			StaticVar.controlView = new ControlWindow();
			StaticVar.solutionView = new SolutionWindow();
			StaticVar.propertyView = new PropertyWindow();
			StaticVar.resourcesView = new ResourcesWindow();
			StaticVar.outputView = new OutputWindow();
			StaticVar.PProject = new ECTProject();
			StaticVar.repeal = this.toolStripButton17;
			StaticVar.repeat = this.toolStripButton18;
		}
		private void MainForm_Load(object sender, EventArgs e)
		{
			this.InitLastOpen();
			this.timer1.Enabled = true;
			StaticVar.mianForm = this;
			if (Environment.OSVersion.Platform == PlatformID.Win32NT && File.Exists(Application.StartupPath + "/thirdparty/SciLexer.dll"))
			{
			if (!File.Exists("C:/WINDOWS/system32/SciLexer.dll"))
			{
				File.Copy(Application.StartupPath + "/thirdparty/SciLexer.dll", "C:/WINDOWS/system32/SciLexer.dll", true);
			}
			if (!File.Exists("C:/WINDOWS/system32/ScintillaNet.dll"))
			{
				File.Copy(Application.StartupPath + "/thirdparty/SciLexer.dll", "C:/WINDOWS/system32/ScintillaNet.dll", true);
			}
			}
		}
		private void 新建项目_Click(object sender, EventArgs e)
		{
			NewProject NPrj = new NewProject();
			if (NPrj.ShowDialog() == DialogResult.OK)
			{
				StaticVar.PProject.CreateNewProject();
				this.InitMenuToolbar();
				this.InitLastOpen();
				StaticVar.solutionView.CreateProjectTree();
				StaticVar.solutionView.Show(this.dockPanel);
				StaticVar.controlView.Show(this.dockPanel);
				StaticVar.propertyView.Show(this.dockPanel);
			}
		}
		private void InitMenuToolbar()
		{
			this.保存项目.Enabled = true;
			this.关闭项目.Enabled = true;
			this.导出页面.Enabled = true;
			this.导入页面.Enabled = true;
			this.保存退出.Enabled = true;
			this.系统窗口.Enabled = true;
			this.编辑.Enabled = true;
			this.格式.Enabled = true;
			this.调试.Enabled = true;
		}
		private void InitLastOpen()
		{
			this.最近项目.DropDownItems.Clear();
			XmlDocument sDoc = new XmlDocument();
			sDoc.XmlResolver = null;
			sDoc.Load(StaticVar.XmlFolder + "SysPara.xml");
			XmlNodeList PRJ_List = sDoc.SelectNodes("SystemPara/LastestPrj/*");
			foreach (XmlNode PRJ in PRJ_List)
			{
				if (PRJ.InnerText != "")
				{
					ToolStripMenuItem PROJECT = new ToolStripMenuItem(PRJ.InnerText);
					this.最近项目.DropDownItems.Add(PROJECT);
					PROJECT.Click += new EventHandler(this.OpenItemProject);
				}
			}
		}
		private void OpenItemProject(object sender, EventArgs e)
		{
			// The open project is left as the main window leaves it: with the question whether to save it.
			this.MainForm_FormClosed(sender, null);
			StaticVar.PProject.CloseProject();
			string PrjPath = ((ToolStripMenuItem)sender).Text;
			StaticVar.PProject.prjPosition = Path.GetDirectoryName(PrjPath);
			StaticVar.PProject.prjName = Path.GetFileName(PrjPath);
			string NewPos = Path.Combine(StaticVar.PProject.prjPosition, StaticVar.PProject.prjName);
			if (Directory.Exists(NewPos))
			{
				StaticVar.PProject.OpenExistProject(NewPos);
				this.InitMenuToolbar();
				this.InitLastOpen();
				StaticVar.solutionView.CreateProjectTree();
				StaticVar.propertyView.Show(this.dockPanel);
				StaticVar.solutionView.Show(this.dockPanel);
				StaticVar.controlView.Show(this.dockPanel);
				StaticVar.outputView.Show(this.dockPanel);
				StaticVar.resourcesView.Show(this.dockPanel);
			}
			else
			{
				MessageBox.Show("工程路径:[" + NewPos + "]不存在!", "提示信息");
				// No project is open now: the menus are set as 关闭项目 sets them, and the missing path's name is cleared.
				this.关闭项目_Click(sender, e);
			}
		}
		private void 开启项目_Click(object sender, EventArgs e)
		{
			OpenProject formOpenPrj = new OpenProject();
			if (formOpenPrj.ShowDialog() == DialogResult.OK)
			{
				StaticVar.PProject.OpenExistProject(Path.Combine(StaticVar.PProject.prjPosition, StaticVar.PProject.prjName));
				this.InitMenuToolbar();
				this.InitLastOpen();
				StaticVar.solutionView.CreateProjectTree();
				StaticVar.propertyView.Show(this.dockPanel);
				StaticVar.solutionView.Show(this.dockPanel);
				StaticVar.controlView.Show(this.dockPanel);
				StaticVar.outputView.Show(this.dockPanel);
				StaticVar.resourcesView.Show(this.dockPanel);
			}
		}
		private void 控件窗口_Click(object sender, EventArgs e)
		{
			StaticVar.controlView.Show(this.dockPanel);
		}
		private void 项目窗口_Click(object sender, EventArgs e)
		{
			StaticVar.solutionView.Show(this.dockPanel);
		}
		private void 属性窗口_Click(object sender, EventArgs e)
		{
			StaticVar.propertyView.Show(this.dockPanel);
		}
		private void 资源窗口_Click(object sender, EventArgs e)
		{
			StaticVar.resourcesView.Show(this.dockPanel);
		}
		private void 系统窗口_Click(object sender, EventArgs e)
		{
			StaticVar.PProject.pageList.First<PageWindow>().Show(this.dockPanel);
		}
		private void 输出窗口_Click(object sender, EventArgs e)
		{
			StaticVar.outputView.Show(this.dockPanel);
		}
		private void 关于_Click(object sender, EventArgs e)
		{
			About aboutForm = new About();
			aboutForm.ShowDialog();
		}
		private void 页面_Click(object sender, EventArgs e)
		{
			NewPage formNewPage = new NewPage(Convert.ToByte(((ToolStripMenuItem)sender).Tag));
			if (formNewPage.ShowDialog() == DialogResult.OK)
			{
				StaticVar.PProject.currPage.Show(this.dockPanel);
			}
		}
		private void 编辑_DropDownOpening(object sender, EventArgs e)
		{
			if (StaticVar.PProject.SelectList.Count > 0)
			{
				this.复制.Enabled = true;
				this.剪切.Enabled = true;
				this.删除.Enabled = true;
				this.锁定.Enabled = true;
				this.显示标号.Enabled = true;
			}
			else
			{
				this.复制.Enabled = false;
				this.剪切.Enabled = false;
				this.删除.Enabled = false;
				this.锁定.Enabled = false;
				this.显示标号.Enabled = false;
			}
			if (StaticVar.PProject.CopyList.Count > 0)
			{
				this.粘贴.Enabled = true;
			}
			else
			{
				this.粘贴.Enabled = false;
			}
			if (StaticVar.PProject.currPage == null)
			{
				this.删除页面.Enabled = false;
			}
			else
			{
				this.删除页面.Enabled = true;
			}
			if (StaticVar.PProject.pageOperate.UndoStack.Count > 0)
			{
				this.撤销.Enabled = true;
				this.toolStripButton17.Enabled = true;
			}
			else
			{
				this.撤销.Enabled = false;
				this.toolStripButton17.Enabled = false;
			}
			if (StaticVar.PProject.pageOperate.RedoStack.Count > 0)
			{
				this.重做.Enabled = true;
				this.toolStripButton18.Enabled = true;
			}
			else
			{
				this.重做.Enabled = false;
				this.toolStripButton18.Enabled = false;
			}
		}
		private void 格式_DropDownOpening(object sender, EventArgs e)
		{
			if (StaticVar.PProject.SelectList.Count > 0)
			{
				if (StaticVar.PProject.SelectList.Count > 1)
				{
					this.对齐.Enabled = true;
					this.使大小相同.Enabled = true;
					this.水平间距.Enabled = true;
					this.垂直间距.Enabled = true;
				}
				else
				{
					this.对齐.Enabled = false;
					this.使大小相同.Enabled = false;
					this.水平间距.Enabled = false;
					this.垂直间距.Enabled = false;
				}
				this.在窗体中居中.Enabled = true;
				this.顺序.Enabled = true;
			}
			else
			{
				this.对齐.Enabled = false;
				this.使大小相同.Enabled = false;
				this.水平间距.Enabled = false;
				this.垂直间距.Enabled = false;
				this.顺序.Enabled = false;
			}
		}
		private void 复制_Click(object sender, EventArgs e)
		{
			Copy();
		}
		public static void Copy()
		{
			foreach (ControlBase item in StaticVar.PProject.CopyList)
			{
				if (!item.pControl.Visible && !item.pControl.Enabled)
				{
					item.pControl.Dispose();
					item.Dispose();
				}
			}
			StaticVar.PProject.CopyList.Clear();
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				StaticVar.PProject.CopyList.Add(item);
				item.bSelected = false;
			}
			StaticVar.PProject.SelectList.Clear();
			StaticVar.propertyView.propertyGrid1.SelectedObject = StaticVar.PProject.currPage.OperArea;
			StaticVar.PProject.currPage.OperArea.OperPanel.Refresh();
		}
		public static void Clip()
		{
			StaticVar.PProject.pageOperate.UndoAdd();
			foreach (ControlBase item in StaticVar.PProject.CopyList)
			{
				if (!item.pControl.Visible && !item.pControl.Enabled)
				{
					item.pControl.Dispose();
					item.Dispose();
				}
			}
			StaticVar.PProject.CopyList.Clear();
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				item.pControl.Visible = false;
				item.pControl.Enabled = false;
				item.bSelected = false;
				StaticVar.PProject.CopyList.Add(item);
				StaticVar.PProject.currPage.ControlList.Remove(item);
			}
			StaticVar.PProject.SelectList.Clear();
			StaticVar.propertyView.propertyGrid1.SelectedObject = StaticVar.PProject.currPage.OperArea;
			StaticVar.PProject.currPage.OperArea.OperPanel.Refresh();
		}
		public static void Paste()
		{
			byte ID;
			StaticVar.PProject.pageOperate.UndoAdd();
			StaticVar.PProject.currPage.ClearAllSeleted(null);
			foreach (ControlBase item in StaticVar.PProject.CopyList.ToArray())
			{
				ID = StaticVar.PProject.currPage.getVaildControlID();
				int pasted = StaticVar.PProject.SelectList.Count;
				switch (item._Class)
				{
				case 4:
					if (ID > 0 && StaticVar.PProject.currPage.ID > 0)
					{
						ECPanel ControlInstance = new ECPanel();
						ControlInstance.Clone(StaticVar.PProject.currPage, item);
						ControlInstance.bSelected = true;
						ControlInstance.pControl.BringToFront();
						StaticVar.PProject.SelectList.Add(ControlInstance);
					}
					break;
				case 10:
					if (ID > 0 && StaticVar.PProject.currPage.ID > 0)
					{
						ECGButton ControlInstance2 = new ECGButton();
						ControlInstance2.Clone(StaticVar.PProject.currPage, item);
						ControlInstance2.bSelected = true;
						ControlInstance2.pControl.BringToFront();
						StaticVar.PProject.SelectList.Add(ControlInstance2);
					}
					break;
				case 11:
					if (ID > 0 && StaticVar.PProject.currPage.ID > 0)
					{
						ECGSwitch ControlInstance3 = new ECGSwitch();
						ControlInstance3.Clone(StaticVar.PProject.currPage, item);
						ControlInstance3.bSelected = true;
						ControlInstance3.pControl.BringToFront();
						StaticVar.PProject.SelectList.Add(ControlInstance3);
					}
					break;
				case 12:
					if (ID > 0 && StaticVar.PProject.currPage.ID > 0)
					{
						ECImage ControlInstance4 = new ECImage();
						ControlInstance4.Clone(StaticVar.PProject.currPage, item);
						ControlInstance4.bSelected = true;
						ControlInstance4.pControl.BringToFront();
						StaticVar.PProject.SelectList.Add(ControlInstance4);
					}
					break;
				case 13:
					if (ID > 0 && StaticVar.PProject.currPage.ID > 0)
					{
						ECLabel ControlInstance5 = new ECLabel();
						ControlInstance5.Clone(StaticVar.PProject.currPage, item);
						ControlInstance5.bSelected = true;
						ControlInstance5.pControl.BringToFront();
						StaticVar.PProject.SelectList.Add(ControlInstance5);
					}
					break;
				case 14:
					if (ID > 0 && StaticVar.PProject.currPage.ID > 0)
					{
						ECText ControlInstance6 = new ECText();
						ControlInstance6.Clone(StaticVar.PProject.currPage, item);
						ControlInstance6.bSelected = true;
						ControlInstance6.pControl.BringToFront();
						StaticVar.PProject.SelectList.Add(ControlInstance6);
					}
					break;
				case 15:
					if (ID > 0 && StaticVar.PProject.currPage.ID > 0)
					{
						ECTrackbar ControlInstance7 = new ECTrackbar();
						ControlInstance7.Clone(StaticVar.PProject.currPage, item);
						ControlInstance7.bSelected = true;
						ControlInstance7.pControl.BringToFront();
						StaticVar.PProject.SelectList.Add(ControlInstance7);
					}
					break;
				case 16:
					if (ID > 0 && StaticVar.PProject.currPage.ID > 0)
					{
						ECButton ControlInstance8 = new ECButton();
						ControlInstance8.Clone(StaticVar.PProject.currPage, item);
						ControlInstance8.bSelected = true;
						ControlInstance8.pControl.BringToFront();
						StaticVar.PProject.SelectList.Add(ControlInstance8);
					}
					break;
				case 17:
					if (ID > 0 && StaticVar.PProject.currPage.ID > 0)
					{
						ECCheckBox ControlInstance9 = new ECCheckBox();
						ControlInstance9.Clone(StaticVar.PProject.currPage, item);
						ControlInstance9.bSelected = true;
						ControlInstance9.pControl.BringToFront();
						StaticVar.PProject.SelectList.Add(ControlInstance9);
					}
					break;
				case 18:
					if (ID > 0 && StaticVar.PProject.currPage.ID > 0)
					{
						ECListBox ControlInstance10 = new ECListBox();
						ControlInstance10.Clone(StaticVar.PProject.currPage, item);
						ControlInstance10.bSelected = true;
						ControlInstance10.pControl.BringToFront();
						StaticVar.PProject.SelectList.Add(ControlInstance10);
					}
					break;
				case 19:
					if (ID > 0 && StaticVar.PProject.currPage.ID > 0)
					{
						ECComboBox ControlInstance11 = new ECComboBox();
						ControlInstance11.Clone(StaticVar.PProject.currPage, item);
						ControlInstance11.bSelected = true;
						ControlInstance11.pControl.BringToFront();
						StaticVar.PProject.SelectList.Add(ControlInstance11);
					}
					break;
				case 20:
					if (ID > 0 && StaticVar.PProject.currPage.ID > 0)
					{
						ECRadio ControlInstance12 = new ECRadio();
						ControlInstance12.Clone(StaticVar.PProject.currPage, item);
						ControlInstance12.bSelected = true;
						ControlInstance12.pControl.BringToFront();
						StaticVar.PProject.SelectList.Add(ControlInstance12);
					}
					break;
				case 21:
					if (ID > 0 && StaticVar.PProject.currPage.ID > 0)
					{
						ECNText ControlInstance13 = new ECNText();
						ControlInstance13.Clone(StaticVar.PProject.currPage, item);
						ControlInstance13.bSelected = true;
						ControlInstance13.pControl.BringToFront();
						StaticVar.PProject.SelectList.Add(ControlInstance13);
					}
					break;
				case 31:
					if (ID > 0 && StaticVar.PProject.currPage.ID > 0)
					{
						ECMedia ControlInstance14 = new ECMedia();
						ControlInstance14.Clone(StaticVar.PProject.currPage, item);
						ControlInstance14.bSelected = true;
						ControlInstance14.pControl.BringToFront();
						StaticVar.PProject.SelectList.Add(ControlInstance14);
					}
					break;
				case 32:
					if (ID > 0 && StaticVar.PProject.currPage.ID > 0)
					{
						ECBrowser ControlInstance15 = new ECBrowser();
						ControlInstance15.Clone(StaticVar.PProject.currPage, item);
						ControlInstance15.bSelected = true;
						ControlInstance15.pControl.BringToFront();
						StaticVar.PProject.SelectList.Add(ControlInstance15);
					}
					break;
				case 201:
					if (ID > 0 && StaticVar.PProject.currPage.ID == 0)
					{
						ECTimer ControlInstance16 = new ECTimer();
						ControlInstance16.Clone(StaticVar.PProject.currPage, item);
						ControlInstance16.bSelected = true;
						ControlInstance16.pControl.BringToFront();
						StaticVar.PProject.SelectList.Add(ControlInstance16);
					}
					break;
				case 202:
					if (ID > 0 && StaticVar.PProject.currPage.ID == 0)
					{
						ECImageList ControlInstance17 = new ECImageList();
						ControlInstance17.Clone(StaticVar.PProject.currPage, item);
						ControlInstance17.bSelected = true;
						ControlInstance17.pControl.BringToFront();
						StaticVar.PProject.SelectList.Add(ControlInstance17);
					}
					break;
				case 203:
					if (ID > 0 && StaticVar.PProject.currPage.ID == 0)
					{
						ECNumber ControlInstance18 = new ECNumber();
						ControlInstance18.Clone(StaticVar.PProject.currPage, item);
						ControlInstance18.bSelected = true;
						ControlInstance18.pControl.BringToFront();
						StaticVar.PProject.SelectList.Add(ControlInstance18);
					}
					break;
				case 204:
					if (ID > 0 && StaticVar.PProject.currPage.ID == 0)
					{
						ECString ControlInstance19 = new ECString();
						ControlInstance19.Clone(StaticVar.PProject.currPage, item);
						ControlInstance19.bSelected = true;
						ControlInstance19.pControl.BringToFront();
						StaticVar.PProject.SelectList.Add(ControlInstance19);
					}
					break;
				case 205:
					if (ID > 0 && StaticVar.PProject.currPage.ID == 0)
					{
						ECFunction ControlInstance20 = new ECFunction();
						ControlInstance20.Clone(StaticVar.PProject.currPage, item);
						ControlInstance20.bSelected = true;
						ControlInstance20.pControl.BringToFront();
						StaticVar.PProject.SelectList.Add(ControlInstance20);
					}
					break;
				case 206:
					if (ID > 0 && StaticVar.PProject.currPage.ID == 0)
					{
						ECTask ControlInstance21 = new ECTask();
						ControlInstance21.Clone(StaticVar.PProject.currPage, item);
						ControlInstance21.bSelected = true;
						ControlInstance21.pControl.BringToFront();
						StaticVar.PProject.SelectList.Add(ControlInstance21);
					}
					break;
				}
				// A cut source that got a clone is replaced by it in CopyList; one that got none stays cut.
				if (!item.pControl.Visible && !item.pControl.Enabled && StaticVar.PProject.SelectList.Count > pasted)
				{
					StaticVar.PProject.CopyList[StaticVar.PProject.CopyList.IndexOf(item)] = StaticVar.PProject.SelectList[StaticVar.PProject.SelectList.Count - 1];
					StaticVar.PProject.currPage.ControlList.Remove(item);
					item.OwverPage.OperArea.OperPanel.Controls.Remove(item.pControl);
					item.pControl.Dispose();
					item.Dispose();
				}
			}
		}
		public static void Delete()
		{
			StaticVar.PProject.pageOperate.UndoAdd();
			StaticVar.PProject.CopyList.Clear();
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				StaticVar.PProject.currPage.ControlList.Remove(item);
				item.OwverPage.OperArea.OperPanel.Controls.Remove(item.pControl);
				item.pControl.Dispose();
				item.Dispose();
			}
			StaticVar.PProject.SelectList.Clear();
			StaticVar.propertyView.propertyGrid1.SelectedObject = StaticVar.PProject.currPage.OperArea;
			StaticVar.PProject.currPage.OperArea.OperPanel.Refresh();
		}
		public static void AllSelected()
		{
			StaticVar.PProject.SelectList.Clear();
			foreach (ControlBase item in StaticVar.PProject.currPage.ControlList)
			{
				item.bSelected = true;
				StaticVar.PProject.SelectList.Add(item);
			}
			StaticVar.propertyView.propertyGrid1.SelectedObjects = StaticVar.PProject.SelectList.ToArray();
			StaticVar.PProject.currPage.OperArea.OperPanel.Refresh();
		}
		private void 剪切_Click(object sender, EventArgs e)
		{
			MainForm.Clip();
		}
		private void 粘贴_Click(object sender, EventArgs e)
		{
			MainForm.Paste();
		}
		private void 删除_Click(object sender, EventArgs e)
		{
			MainForm.Delete();
		}
		private void 全选_Click(object sender, EventArgs e)
		{
			MainForm.AllSelected();
		}
		private void 锁定_Click(object sender, EventArgs e)
		{
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				item.bLocked = !item.bLocked;
			}
			StaticVar.PProject.currPage.OperArea.OperPanel.Refresh();
		}
		private void 显示标号_Click(object sender, EventArgs e)
		{
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				item.bShowID = !item.bShowID;
			}
			StaticVar.PProject.currPage.OperArea.OperPanel.Refresh();
		}
		private void 左对齐_Click(object sender, EventArgs e)
		{
			StaticVar.PProject.pageOperate.UndoAdd();
			int LeftLocation = 65536;
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				if (LeftLocation > item.pControl.Left)
				{
					LeftLocation = item.pControl.Left;
				}
			}
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				item.pControl.Left = LeftLocation;
			}
			StaticVar.PProject.currPage.OperArea.OperPanel.Refresh();
		}
		private void 右对齐_Click(object sender, EventArgs e)
		{
			StaticVar.PProject.pageOperate.UndoAdd();
			int LeftLocation = -65536;
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				if (LeftLocation < item.pControl.Left + item.pControl.Width)
				{
					LeftLocation = item.pControl.Left + item.pControl.Width;
				}
			}
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				item.pControl.Left = LeftLocation - item.pControl.Width;
			}
			StaticVar.PProject.currPage.OperArea.OperPanel.Refresh();
		}
		private void 顶端对齐_Click(object sender, EventArgs e)
		{
			StaticVar.PProject.pageOperate.UndoAdd();
			int TopLocation = 65536;
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				if (TopLocation > item.pControl.Top)
				{
					TopLocation = item.pControl.Top;
				}
			}
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				item.pControl.Top = TopLocation;
			}
			StaticVar.PProject.currPage.OperArea.OperPanel.Refresh();
		}
		private void 底端对齐_Click(object sender, EventArgs e)
		{
			StaticVar.PProject.pageOperate.UndoAdd();
			int TopLocation = -65536;
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				if (TopLocation < item.pControl.Top + item.pControl.Height)
				{
					TopLocation = item.pControl.Top + item.pControl.Height;
				}
			}
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				item.pControl.Top = TopLocation - item.pControl.Height;
			}
			StaticVar.PProject.currPage.OperArea.OperPanel.Refresh();
		}
		private void 宽度_Click(object sender, EventArgs e)
		{
			StaticVar.PProject.pageOperate.UndoAdd();
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				item.pControl.Width = StaticVar.PProject.SelectList.First<ControlBase>().pControl.Width;
			}
		}
		private void 高度_Click(object sender, EventArgs e)
		{
			StaticVar.PProject.pageOperate.UndoAdd();
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				item.pControl.Height = StaticVar.PProject.SelectList.First<ControlBase>().pControl.Height;
			}
		}
		private void 两者_Click(object sender, EventArgs e)
		{
			StaticVar.PProject.pageOperate.UndoAdd();
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				item.pControl.Height = StaticVar.PProject.SelectList.First<ControlBase>().pControl.Height;
				item.pControl.Width = StaticVar.PProject.SelectList.First<ControlBase>().pControl.Width;
			}
		}
		private void 置于顶层_Click(object sender, EventArgs e)
		{
			StaticVar.PProject.pageOperate.UndoAdd();
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				item.pControl.BringToFront();
				List<ControlBase> NewList = new List<ControlBase>();
				foreach (ControlBase other in StaticVar.PProject.currPage.ControlList)
				{
					if (other != item)
					{
						NewList.Add(other);
					}
				}
				NewList.Add(item);
				StaticVar.PProject.currPage.ControlList.Clear();
				foreach (ControlBase control in NewList)
				{
					StaticVar.PProject.currPage.ControlList.Add(control);
				}
			}
		}
		private void 置于底层_Click(object sender, EventArgs e)
		{
			StaticVar.PProject.pageOperate.UndoAdd();
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				item.pControl.SendToBack();
				List<ControlBase> NewList = new List<ControlBase>();
				NewList.Add(item);
				foreach (ControlBase other in StaticVar.PProject.currPage.ControlList)
				{
					if (other != item)
					{
						NewList.Add(other);
					}
				}
				StaticVar.PProject.currPage.ControlList.Clear();
				foreach (ControlBase control in NewList)
				{
					StaticVar.PProject.currPage.ControlList.Add(control);
				}
			}
		}
		private void 水平间距_Click(object sender, EventArgs e)
		{
			StaticVar.PProject.pageOperate.UndoAdd();
			int SumWidth = 0;
			int SumWidthActual = 0;
			int MinLeft = 65536;
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				if (MinLeft > item.pControl.Left)
				{
					MinLeft = item.pControl.Left;
				}
				if (item.pControl.Left + item.pControl.Width > SumWidthActual)
				{
					SumWidthActual = item.pControl.Left + item.pControl.Width;
				}
				SumWidth += item.pControl.Width;
			}
			SumWidthActual -= MinLeft;
			if (SumWidthActual > SumWidth)
			{
				int gap = Convert.ToInt16((SumWidthActual - SumWidth) / (StaticVar.PProject.SelectList.Count<ControlBase>() - 1));
				int index = 0;
				int widthBefore = 0;
				foreach (ControlBase item in StaticVar.PProject.SelectList.OrderBy(c => c.pControl.Left))
				{
					item.pControl.Left = MinLeft + index * gap + widthBefore;
					widthBefore += item.pControl.Width;
					index++;
				}
			}
		}
		private void 垂直间距_Click(object sender, EventArgs e)
		{
			StaticVar.PProject.pageOperate.UndoAdd();
			int SumHeight = 0;
			int SumHeightActual = 0;
			int MinTop = 65536;
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				if (MinTop > item.pControl.Top)
				{
					MinTop = item.pControl.Top;
				}
				if (item.pControl.Top + item.pControl.Height > SumHeightActual)
				{
					SumHeightActual = item.pControl.Top + item.pControl.Height;
				}
				SumHeight += item.pControl.Height;
			}
			SumHeightActual -= MinTop;
			if (SumHeightActual > SumHeight)
			{
				int gap = Convert.ToInt16((SumHeightActual - SumHeight) / (StaticVar.PProject.SelectList.Count<ControlBase>() - 1));
				int index = 0;
				int heightBefore = 0;
				foreach (ControlBase item in StaticVar.PProject.SelectList.OrderBy(c => c.pControl.Top))
				{
					item.pControl.Top = MinTop + index * gap + heightBefore;
					heightBefore += item.pControl.Height;
					index++;
				}
			}
		}
		private void 水平对齐_Click(object sender, EventArgs e)
		{
			StaticVar.PProject.pageOperate.UndoAdd();
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				item.pControl.Top = StaticVar.PProject.currPage.OperArea.高度 / 2 - item.pControl.Height / 2;
			}
		}
		private void 垂直对齐_Click(object sender, EventArgs e)
		{
			StaticVar.PProject.pageOperate.UndoAdd();
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				item.pControl.Left = StaticVar.PProject.currPage.OperArea.宽度 / 2 - item.pControl.Width / 2;
			}
		}
		private void 保存项目_Click(object sender, EventArgs e)
		{
			StaticVar.PProject.SaveProject();
			MessageBox.Show("保存成功");
		}
		private void 关闭项目_Click(object sender, EventArgs e)
		{
			this.保存项目.Enabled = false;
			this.关闭项目.Enabled = false;
			this.导出页面.Enabled = false;
			this.导入页面.Enabled = false;
			this.保存退出.Enabled = false;
			this.系统窗口.Enabled = false;
			this.编辑.Enabled = false;
			this.格式.Enabled = false;
			this.调试.Enabled = false;
			StaticVar.PProject.CloseProject();
		}
		private void 资源编辑工具_Click(object sender, EventArgs e)
		{
			ImageTools frmImageTools = new ImageTools();
			frmImageTools.ShowDialog();
		}
		private void 直接退出_Click(object sender, EventArgs e)
		{
			// Closing the main window ends the program and raises FormClosed, which asks to save, under Mono too.
			base.Close();
		}
		private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (StaticVar.PProject.prjName != "")
			{
				if (MessageBox.Show("离开前是否保存当前项目?", "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					StaticVar.PProject.SaveProject();
				}
			}
		}
		private void 用户指令表_Click(object sender, EventArgs e)
		{
			UserCommands frmUserCommand = new UserCommands();
			frmUserCommand.ShowDialog();
		}
		private void 导出页面_Click(object sender, EventArgs e)
		{
			if (StaticVar.PProject.currPage != null)
			{
				SavePages frmSavePage = new SavePages();
				if (frmSavePage.ShowDialog() == DialogResult.OK)
				{
					MessageBox.Show("保存当前页完成!");
				}
			}
		}
		private void 删除页面_Click(object sender, EventArgs e)
		{
			StaticVar.PProject.pageOperate.UndoAdd();
			if (StaticVar.PProject.currPage != null && StaticVar.PProject.currPage.ID != 0)
			{
				StaticVar.PProject.DeleCurrPage();
			}
		}
		private void 字符串工具_Click(object sender, EventArgs e)
		{
			StringTools frmsStringTools = new StringTools();
			frmsStringTools.ShowDialog();
		}
		private void 导入页面_Click(object sender, EventArgs e)
		{
			ImportPages frmImportPage = new ImportPages();
			frmImportPage.ShowDialog();
		}
		private void 撤销_Click(object sender, EventArgs e)
		{
			StaticVar.PProject.pageOperate.UndoOperate();
		}
		private void 重做_Click(object sender, EventArgs e)
		{
			StaticVar.PProject.pageOperate.RedoOperate();
		}
		private void 排列窗体_Click(object sender, EventArgs e)
		{
			foreach (PageWindow page in StaticVar.PProject.pageList)
			{
				page.Show(this.dockPanel);
			}
		}
		private void 事件编辑器_Click(object sender, EventArgs e)
		{
			ActionEditor aEditor = new ActionEditor();
			aEditor.ShowDialog();
		}
		private void 保存退出_Click(object sender, EventArgs e)
		{
			StaticVar.PProject.SaveProject();
			base.FormClosed -= new FormClosedEventHandler(this.MainForm_FormClosed);
			Application.Exit();
		}
		private void 工具栏_Click(object sender, EventArgs e)
		{
			this.工具栏.Checked = !this.工具栏.Checked;
			this.toolBar.Visible = this.工具栏.Checked;
		}
		private void 状态栏_Click(object sender, EventArgs e)
		{
			this.状态栏.Checked = !this.状态栏.Checked;
			this.statusBar.Visible = this.状态栏.Checked;
		}
		private void toolStripButton11_Click(object sender, EventArgs e)
		{
			this.高度_Click(sender, e);
		}
		private void toolStripButton12_Click(object sender, EventArgs e)
		{
			this.宽度_Click(sender, e);
		}
		private void timer1_Tick(object sender, EventArgs e)
		{
			bool bSeleted = false;
			bool bCurrPage = false;
			bool bMulitSeleted = false;
			bool bCopy = false;
			if (StaticVar.PProject.prjName != "")
			{
				this.输出状态.Text = "当前项目：" + StaticVar.PProject.prjName;
				if (StaticVar.PProject.currPage != null)
				{
					this.输出状态.Text += "  当前页：" + StaticVar.PProject.currPage.OperArea.名称;
				}
				bCurrPage = true;
				if (StaticVar.PProject.SelectList.Count > 0)
				{
					bSeleted = true;
				}
				if (StaticVar.PProject.SelectList.Count > 1)
				{
					bMulitSeleted = true;
				}
				if (StaticVar.PProject.CopyList.Count > 0)
				{
					bCopy = true;
				}
			}
			this.toolStripButton29.Enabled = bCurrPage;
			this.toolStripButton30.Enabled = bCurrPage;
			this.toolStripButton26.Enabled = bCurrPage;
			this.toolStripButton4.Enabled = bCurrPage;
			this.toolStripButton5.Enabled = bMulitSeleted;
			this.toolStripButton6.Enabled = bMulitSeleted;
			this.toolStripButton7.Enabled = bMulitSeleted;
			this.toolStripButton8.Enabled = bMulitSeleted;
			this.toolStripButton9.Enabled = bMulitSeleted;
			this.toolStripButton10.Enabled = bMulitSeleted;
			this.toolStripButton11.Enabled = bMulitSeleted;
			this.toolStripButton12.Enabled = bMulitSeleted;
			this.toolStripButton13.Enabled = bMulitSeleted;
			this.toolStripButton14.Enabled = bSeleted;
			this.toolStripButton15.Enabled = bSeleted;
			this.toolRun.Enabled = bCurrPage;
			this.toolStripButton19.Enabled = bSeleted;
			this.toolStripButton20.Enabled = bSeleted;
			this.toolStripButton21.Enabled = bSeleted;
			this.toolStripButton22.Enabled = bCopy;
			this.toolStripButton23.Enabled = bSeleted;
			this.toolStripButton24.Enabled = bSeleted;
			this.toolStripButton25.Enabled = bCurrPage;
			this.toolStripButton28.Enabled = bCurrPage;
            this.输出状态.Width = this.Width - 170;
			this.日期时间.Text = System.DateTime.Today.ToLongDateString() + "  " + System.DateTime.Now.ToLongTimeString();
		}
		private void 系统函数表_Click(object sender, EventArgs e)
		{
			CommandTools frmComTools = new CommandTools();
			frmComTools.ShowDialog();
		}
		private void 垂直对齐2_Click(object sender, EventArgs e)
		{
			StaticVar.PProject.pageOperate.UndoAdd();
			int xLocation = StaticVar.PProject.SelectList[0].pControl.Left;
			int xLength = StaticVar.PProject.SelectList[0].pControl.Width;
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				item.pControl.Left = xLocation + xLength / 2 - item.pControl.Width / 2;
			}
		}
		private void 水平对齐2_Click(object sender, EventArgs e)
		{
			StaticVar.PProject.pageOperate.UndoAdd();
			int yLocation = StaticVar.PProject.SelectList[0].pControl.Top;
			int yLength = StaticVar.PProject.SelectList[0].pControl.Height;
			foreach (ControlBase item in StaticVar.PProject.SelectList)
			{
				item.pControl.Top = yLocation + yLength / 2 - item.pControl.Height / 2;
			}
		}

		public void threadSave()
		{
			this.timer1.Enabled = false;
			toolRun.Enabled = false;
			Application.DoEvents();
			if (StaticVar.outputView == null)
			{
				StaticVar.outputView = new OutputWindow();
			}
			StaticVar.outputView.Show(this.dockPanel);
			StaticVar.lbxError.Items.Clear();
			StaticVar.lbxInfo.Items.Clear();
			StaticVar.lbxInfo.Items.Add("正在保存项目......");
			Application.DoEvents();
			StaticVar.PProject.SaveProject();
			StaticVar.lbxInfo.Items.Add("保存完毕");
			Application.DoEvents();
			ActEditVal.listMessage = new List<string>();
			List<ControlProp> listprop = XmlOperate.getEvenetCode(Path.Combine(StaticVar.PProject.prjPosition, StaticVar.PProject.prjName) + "\\Prjoect.ECT");
			StaticVar.lbxInfo.Items.Add("正在验证代码的可行性.....");
			Application.DoEvents();
			foreach (ControlProp prop in listprop)
			{
				new ActEditVal(prop.eeventText);
				for (int i = 0; i < ActEditVal.listMessage.Count; i++)
				{
					StaticVar.lbxError.Items.Add(string.Concat(new string[]
					{
						"页：",
						prop.pname,
						" 控件：",
						prop.cname,
						" ",
						prop.eventName,
						" 事件中“",
						ActEditVal.listMessage[i],
						"”"
					}));
				}
				if (StaticVar.lbxError.Items.Count > 0)
				{
					toolRun.Enabled = true;
					this.timer1.Enabled = true;
					StaticVar.lbxInfo.Items.Add("生成失败,发现" + StaticVar.lbxError.Items.Count + "个错误!");
					Application.DoEvents();
					return;
				}
			}
			StaticVar.lbxInfo.Items.Add("验证完毕");
			StaticVar.outputView.tabControl1.SelectedTab = StaticVar.outputView.tabControl1.TabPages[0];
			{
				CreatPrjXml CreatPrj = new CreatPrjXml();
				CreatPrj.createXml();
				StaticVar.lbxInfo.SelectedIndex = StaticVar.lbxInfo.Items.Count - 1;
				createBgImage();
				File.Delete(CreatPrjXml.path + "\\" + StaticVar.PProject.prjName + ".zip");
				StaticVar.lbxInfo.SelectedIndex = StaticVar.lbxInfo.Items.Count - 1;
			    XmlOperate.Zip(CreatPrjXml.path + "\\comp", CreatPrjXml.path + "\\" + StaticVar.PProject.prjName + ".zip", "");
				StaticVar.lbxInfo.SelectedIndex = StaticVar.lbxInfo.Items.Count - 1;
				toolRun.Enabled = true;
				this.timer1.Enabled = true;
                Console.WriteLine("线程。。。。。。。。。。。");
			    Application.DoEvents();
			}
		}
		private void 上传_Click(object sender, EventArgs e)
		{
			UploadPrj uPrj = new UploadPrj();
			uPrj.Show();
		}
	    public void createBgImage()
	    {
	        string path = Path.Combine(StaticVar.PProject.prjPosition, StaticVar.PProject.prjName);
	        foreach (var item in StaticVar.PProject.pageList)
	        {
	            item.Show(this.dockPanel);
	            GetMap(item, path + "/comp");
	        }

	    }

	    public void LayoutControl(ControlBase controlBase, Panel panel1)
	    {
            List<Control> controlList = new List<Control>();

            if (controlBase._Class > 4 && controlBase._Class <= 100)
            {
                Control control = ControlFactory.CreateControl(controlBase);
                controlList.Add(control);
                panel1.Controls.Add(control);
                // ControlList runs from back to front, as the designer brings each new element to the front.
                if (control != null) control.BringToFront();
                return;
            }
            if (controlBase._Class == 4)
            {
                Panel control = new Panel();
                control.Name = controlBase._ID.ToString();
                control.BackColor = Color.Transparent;
                var con = controlBase as ZenviTo.Controls.ECPanel;
                control.Size = controlBase.pControl.Size;
                control.Location = controlBase.pControl.Location;
                panel1.Controls.Add(control);
                control.BringToFront();
                controlList.Add(control);

                foreach (var item in StaticVar.PProject.pageList)
                {
                    if (item.ID != 0 && item.ID == con.子页)
                    {
                        control.BackColor = item.OperArea.背景色;
                        if (item.OperArea.背景图 != null)
                        {
                            control.BackgroundImage = new Bitmap(item.OperArea.背景图);
                        }
                        foreach (var child in item.ControlList)
                        {
                            Control c = ControlFactory.CreateControl(child);
                            controlList.Add(c);
                            control.Controls.Add(c);
                            if (c != null) c.BringToFront();
                        }
                        break;
                    }
                }
            }
	    }
	    public void CaptureImage(Rectangle SelectionRectangle, string FilePath, Panel panel)
        {
            using (Bitmap image = new Bitmap(SelectionRectangle.Width, SelectionRectangle.Height))//初始化一个类型为Bitmap
            {
                panel.DrawToBitmap(image, SelectionRectangle);//DrawToBitmap方法 按指定的大小绘制指定的控件
                // Mono's DrawToBitmap leaves out child controls, so each element is drawn on its own.
                using (Graphics g = Graphics.FromImage(image))
                {
                    DrawChildren(g, panel, Point.Empty);
                }

                image.MakeTransparent(Color.White);

                image.Save(FilePath, System.Drawing.Imaging.ImageFormat.Png);
                image.Dispose();
            }
        }
        /// <summary>
        /// Draws the children of parent at offset, the back of the z-order (the end of Controls) first,
        /// each container before the controls it holds.
        /// </summary>
        private static void DrawChildren(Graphics g, Control parent, Point offset)
        {
            for (int i = parent.Controls.Count - 1; i >= 0; i--)
            {
                Control c = parent.Controls[i];
                if (c.Width <= 0 || c.Height <= 0) continue;
                Point at = new Point(offset.X + c.Left, offset.Y + c.Top);
                using (Bitmap bitmap = new Bitmap(c.Width, c.Height))
                {
                    c.DrawToBitmap(bitmap, new Rectangle(Point.Empty, c.Size));
                    g.DrawImage(bitmap, new Rectangle(at, c.Size));
                }
                DrawChildren(g, c, at);
            }
        }
        public void GetMap(PageWindow pnl, string path)
        {
            Panel panel = new Panel();
            panel.Size = new System.Drawing.Size(pnl.OperArea.宽度, pnl.OperArea.高度);
            panel.BackColor = Color.White;
            foreach (var item in pnl.ControlList)
            {
                LayoutControl(item, panel);
            }
            Rectangle rect = new Rectangle(0, 0, panel.Width, panel.Height);
            CaptureImage(rect, path + "/P" + pnl.ID + ".jpg", panel);
        }

	    public static Bitmap getPageToBitmap(PageWindow pnl)
        {
            Bitmap bgMap = new Bitmap(pnl.OperArea.宽度, pnl.OperArea.高度);

            Graphics g = Graphics.FromImage(bgMap);
            g.Clear(pnl.OperArea.背景色);

            if (pnl.OperArea.背景图 != null)
            {
                Bitmap backImage = new Bitmap(pnl.OperArea.背景图, pnl.OperArea.宽度, pnl.OperArea.高度);
                g.DrawImage(backImage, new Point(0, 0));
            }


            foreach (var item in pnl.ControlList)
            {
                Bitmap bitmap = new Bitmap(item.pControl.Width,item.pControl.Height);
                item.pControl.DrawToBitmap(bitmap, new Rectangle(new Point(0,0), item.pControl.Size));
                g.DrawImage(bitmap, item.pControl.Location);
            }

            return bgMap;
        }

		private void 设备类型管理_Click(object sender, EventArgs e)
		{
			DeviceManager deviceManager = new DeviceManager();
			deviceManager.ShowDialog();
		}
		private void 设置主页ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetHomePage frmHomePage = new SetHomePage();
            frmHomePage.Show();
		}
		private void 页面快照_Click(object sender, EventArgs e)
		{
            foreach (var item in StaticVar.PProject.pageList)
            {
                if (item.OperArea._ID==1)
                {
                    PageSnapshotFrm frm = new PageSnapshotFrm(item);
                    frm.Show();
                }
            }

		}

        private void 编译_Click(object sender, EventArgs e)
        {
            threadSave();
        }

        private void 设置CreatoeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetCreator creatorFrm = new SetCreator();
            creatorFrm.Show();
        }

        private void 设置键ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetKeyFrm setKeyFrm = new SetKeyFrm();
            setKeyFrm.Show();
        }

		private void 使用说明_Click(object sender, EventArgs e)
		{
			// Mono opens no document by its own name (Win32Exception); on Linux xdg-open does.
			if (Environment.OSVersion.Platform == PlatformID.Unix)
				System.Diagnostics.Process.Start("xdg-open", "\"" + Application.StartupPath + "/doc/触屏界面编辑软件使用说明书.pdf\"");
			else
			System.Diagnostics.Process.Start(Application.StartupPath+ "/doc/触屏界面编辑软件使用说明书.pdf"); 
		}


	}
}
