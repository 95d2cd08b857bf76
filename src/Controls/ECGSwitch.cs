/*
 * Implements a switch control for the page designer. ECGSwitch wraps a FensaToImage surface
 * (ppControl) and exposes its appearance and position through designer-browsable properties, and
 * it lets the user select, move and resize it with the mouse. A new control is placed by
 * InitContorlAttr and a copy by Clone; both attach ppControl to the page's OperPanel and its
 * shared context menu. SaveXComponent and CreateXComponent build the same Compoenent element, and
 * both write the two images to files under the project folder as a side effect. The mouse handlers
 * share the press point and the bL/bT/bSize snapshot with the page undo stack, so
 * ppControl_MouseDown must run before MouseMove and MouseUp act on them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using ZenviTo.DockWindow;
using System.Drawing.Design;
using System.IO;
using ZenviTo.SystemPara;
using ZenviTo.全局和基类.NewFolder1;


namespace ZenviTo.Controls
{
    /// <summary>
    /// Designer-side switch: ControlBase holds identity, selection and lock state, while every
    /// visible aspect lives on ppControl, which Init also publishes as pControl for code written
    /// against ControlBase.
    /// </summary>
    public class ECGSwitch : ControlBase
    {
        #region 内部成员的定义
        /// <summary>
        /// 功能按键贴图
        /// </summary>
        private Image _PImage;
		/// <summary>
		/// Disposed in Dispose only when it is non-null.
		/// </summary>
		private IContainer components;
        /// <summary>
        /// The single visual surface; width, height, position, colours, background image and label
        /// all read and write through it.
        /// </summary>
        private FensaToImage ppControl;
		#endregion
		
		/// <summary>
		/// One menu item per switch, added to the page's shared context menu on right-click and
		/// removed again when ppControl loses focus.
		/// </summary>
		private ToolStripMenuItem Item = new ToolStripMenuItem();
		/// <summary>
		/// Switch state, true for a new control; it is only stored and serialized here, not drawn.
		/// </summary>
		private bool _State = true;
		/// <summary>
		/// Interlock group name, also reachable through 组名; it starts empty so that the Trim calls
		/// during saving have a string to work on.
		/// </summary>
		public string groupName = "";
		public ECGSwitch()
		{
			InitializeComponent();
			Init();
			// Because the handler is attached after InitializeComponent, the initial 60x60 size is
			// never checked against the minimums; only later resizes are.
			ppControl.SizeChanged+=new EventHandler(ppControl_SizeChanged);
		}
		
		void ppControl_SizeChanged(object sender, EventArgs e)
		{
			// Keeps the operable area at or above ControlMinSize.ecButton. Writing 宽度 or 高度
			// resizes ppControl, which raises SizeChanged again, but the second pass finds the
			// size already at the minimum and stops.
			if (宽度 < ControlMinSize.ecButton.minWidth)
			{
				宽度 = ControlMinSize.ecButton.minWidth;
			}
			if (高度 < ControlMinSize.ecButton.minHeight)
			{
				高度 = ControlMinSize.ecButton.minHeight;
			} 
		}
		public ECGSwitch(IContainer container)
		{
			// The container registration happens before InitializeComponent; the rest matches the
			// parameterless constructor.
			container.Add(this);
			InitializeComponent();
			Init();
			ppControl.SizeChanged+=new EventHandler(ppControl_SizeChanged);
		}
		private void  Init()
		{
			// The menu item is configured once here and reused on every right-click rather than
			// recreated.
			Item.Text = "清除图像";
			Item.Click += new EventHandler(ClearImage);
			// Init has to run after InitializeComponent, because it copies the already-created
			// ppControl into the base class's pControl.
			pControl = ppControl;
		}
		#region 功能函数
		/// <summary>
		/// 初始化控件属性
		/// </summary>
		/// <param name="page">所属页面</param>
		/// <param name="iID">编号</param>
		/// <param name="sName">名称</param>
		/// <param name="byClass">类别</param>
		/// <param name="pLeft">横坐标</param>
		/// <param name="pTop">纵坐标</param>
		public override void InitContorlAttr(PageWindow page, byte iID, string sName, byte byClass, int pLeft, int pTop)
		{
			OwverPage = page;
			
			_Name = sName;
			_ID = iID;
			// _Value comes from the base ID property, which is read only after _ID has been set on
			// the line before.
			_Value = ID;
			_Class = byClass;
			ppControl.Top = pTop;
			ppControl.Left = pLeft;
			// Parenting to OperPanel makes the control visible on the page. The shared ppMenu is
			// the same menu that Item is later added to.
			ppControl.Parent = OwverPage.OperArea.OperPanel;
			ppControl.ContextMenuStrip = OwverPage.OperArea.ppMenu;
		}
		/// <summary>
		/// 复制控件到新页面
		/// </summary>
		/// <param name="page">目标页</param>
		/// <param name="soucControl">源控件</param>
		public override void Clone(PageWindow page, ControlBase soucControl)
		{
			// The cast throws if soucControl is not an ECGSwitch.
			ECGSwitch source = (ECGSwitch)soucControl;
			OwverPage = page;
			ppControl.Parent = OwverPage.OperArea.OperPanel;
			ppControl.ContextMenuStrip = OwverPage.OperArea.ppMenu;
			
			// The source ID is kept only when the target page reports it as valid; otherwise the
			// page hands out a fresh one, so a copy never reuses an ID the page rejects.
			if (OwverPage.CheckVaildControlID(source._ID))
			{
				_ID = source._ID;
			}
			else
			{
				_ID = OwverPage.getVaildControlID();
			}
			Random rd = new Random();
			// Name conflicts are resolved the same way. A rejected name gets the decimal digits of
			// a random non-negative int appended, so "S1" becomes "S1" followed by those digits;
			// the longer name is not checked again.
			if(OwverPage.CheckVaildControlName(source.名称))
			{
				_Name = source._Name;
			}
			else
			{
				_Name = source._Name + Convert.ToString(rd.Next());
			}
			_Value = source._Value;
			_Class = source._Class;
			// The position setters do nothing while this control's bLocked is set. Width and
			// height are assigned afterwards and still pass through the minimum-size clamp in
			// ppControl_SizeChanged.
			横坐标 = source.横坐标;
			纵坐标 = source.纵坐标;
			使能 = source.使能;
			可视 = source.可视;
			开的图片 = source.开的图片;
			宽度 = source.宽度;
			高度 = source.高度;
			边框 = source.边框;
			背景色 = source.背景色;
			前景色 = source.前景色;
			标题 = source.标题;
			状态 = source.状态;
			字体 = source.字体;
			关的图片 = source.关的图片;
			标题横坐标 = source.标题横坐标;
			标题纵坐标 = source.标题纵坐标;
			组名 = source.组名;
			// Registers the copy in the target page; the page must already be set, which happens
			// at the top of this method.
			OwverPage.ControlList.Add(this);
			// The action list is rebuilt with new EventBase objects, so editing the copy's actions
			// leaves the source's list untouched.
			eventList.Clear();
			EventBase eb;
			foreach(EventBase e in source.eventList)
			{
				eb = new EventBase();
				eb.ID = e.ID;
				eb.eventName = e.eventName;
				eb.eventData = e.eventData;
				eventList.Add(eb);
			}
		}
		/// <summary>
		/// 输出控件到XML文档
		/// </summary>
		/// <param name="xmlDoc">XML文档</param>
		/// <param name="XRoot">根节点</param>
		/// <param name="imagePath">图片路径</param>
		public override void SaveXComponent(XmlDocument xmlDoc, XmlElement XRoot, string imagePath)
		{
			// The base class writes its part first; this control's own element is appended to
			// XRoot only at the end.
			base.SaveXComponent(xmlDoc, XRoot, imagePath);
			XmlElement XCom, XElement, XProList;
			// CreateXComponent uses the same misspelled "Compoenent" element name and the same
			// property numbering, so a change to one method must be mirrored in the other.
			XCom = xmlDoc.CreateElement("Compoenent");
			XCom.SetAttribute("类别", _Class.ToString());
			XCom.SetAttribute("名称", _Name);
			XCom.SetAttribute("ID", _ID.ToString());
			XCom.SetAttribute("值", _Value.ToString());
			
			XProList = xmlDoc.CreateElement("PropertyList");
			XCom.AppendChild(XProList);
			
			// Each property becomes an Item carrying a display Name and a fixed PropertyID. The
			// IDs run from 3 to 19 in this order, with the value as the element text.
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "宽度");
			XElement.SetAttribute("PropertyID", "3");
			XElement.InnerText = 宽度.ToString();
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "高度");
			XElement.SetAttribute("PropertyID", "4");
			XElement.InnerText = 高度.ToString();
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "横坐标");
			XElement.SetAttribute("PropertyID", "5");
			XElement.InnerText = 横坐标.ToString();
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "纵坐标");
			XElement.SetAttribute("PropertyID", "6");
			XElement.InnerText = 纵坐标.ToString();
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "使能");
			XElement.SetAttribute("PropertyID", "7");
			// Booleans serialize through bool.ToString as "True" or "False".
			XElement.InnerText = 使能.ToString();
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "可视");
			XElement.SetAttribute("PropertyID", "8");
			XElement.InnerText = 可视.ToString();
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "边框");
			XElement.SetAttribute("PropertyID", "9");
			XElement.InnerText = 边框.ToString();
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "开的图片");
			XElement.SetAttribute("PropertyID", "10");
			// The image is written to its own file, named from the page ID and control ID. For
			// page 2 and control 5 the name is "2_5_1.Image", and the off image uses the suffix
			// "_2".
			if (开的图片 != null)
			{
				XElement.InnerText = OwverPage.ID.ToString() + "_" + _ID.ToString() + "_1.Image";
				// The full path is prjPosition, then prjName, then imagePath, then the file name.
				// The file is saved in the image's original RawFormat regardless of the ".Image"
				// extension.
				string imageFind = Path.Combine(StaticVar.PProject.prjPosition, StaticVar.PProject.prjName);
				imageFind = Path.Combine(imageFind, imagePath);
				imageFind = Path.Combine(imageFind, XElement.InnerText);
				开的图片.Save(imageFind, 开的图片.RawFormat);
			}
			// A missing image still produces an Item, just with empty text.
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "关的图片");
			XElement.SetAttribute("PropertyID", "11");
			if (关的图片 != null)
			{
				XElement.InnerText = OwverPage.ID.ToString() + "_" + _ID.ToString() + "_2.Image";
				string imageFind = Path.Combine(StaticVar.PProject.prjPosition, StaticVar.PProject.prjName);
				imageFind = Path.Combine(imageFind, imagePath);
				imageFind = Path.Combine(imageFind, XElement.InnerText);
				关的图片.Save(imageFind, 关的图片.RawFormat);
			}
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "标题");
			XElement.SetAttribute("PropertyID", "12");
			XElement.InnerText = 标题;
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "字体");
			XElement.SetAttribute("PropertyID", "13");
			// Font.ToString followed by a space and the style name, so the style can be recovered
			// separately from the text.
			XElement.InnerText = 字体.ToString() + " " + 字体.Style.ToString();
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "前景色");
			XElement.SetAttribute("PropertyID", "14");
			// Colours are stored as signed decimal ARGB integers; opaque red, for example, becomes
			// -65536.
			XElement.InnerText = 前景色.ToArgb().ToString();
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "标题横坐标");
			XElement.SetAttribute("PropertyID", "15");
			XElement.InnerText = 标题横坐标.ToString();
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "标题纵坐标");
			XElement.SetAttribute("PropertyID", "16");
			XElement.InnerText = 标题纵坐标.ToString();
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "背景色");
			XElement.SetAttribute("PropertyID", "17");
			XElement.InnerText = 背景色.ToArgb().ToString();
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "状态");
			XElement.SetAttribute("PropertyID", "18");
			XElement.InnerText = 状态.ToString();
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "组名");
			XElement.SetAttribute("PropertyID", "19");
			// Leading and trailing spaces are dropped. groupName must not be null here, because
			// Trim is called on it.
			XElement.InnerText = groupName.Trim();
			XProList.AppendChild(XElement);
			
			XmlElement eventXML = xmlDoc.CreateElement("ActionList");
			// One Item per action, holding its name, its numeric ActionID and eventData as text,
			// in list order.
			foreach(EventBase eb in eventList)
			{
				XElement = xmlDoc.CreateElement("Item");
				
				XElement.SetAttribute("Name", eb.eventName);
				
				XElement.SetAttribute("ActionID", eb.ID.ToString());
				XElement.InnerText = eb.eventData;
				eventXML.AppendChild(XElement);
			}
			XCom.AppendChild(eventXML);
			XRoot.AppendChild(XCom);
		}
		/// <summary>
		/// 输出控件到XML文档
		/// </summary>
		/// <param name="xmlDoc">XML文档</param>
		/// <param name="imagePath">图片路径</param>
		/// <returns>XML节点</returns>
		public override XmlElement CreateXComponent(XmlDocument xmlDoc, string imagePath)
		{
			// Builds the same element as SaveXComponent without calling the base class and without
			// attaching it to a root; the caller decides where the element goes. It still writes
			// both image files to disk.
			XmlElement XCom, XElement,XProList;
			XCom = xmlDoc.CreateElement("Compoenent");
			XCom.SetAttribute("类别", _Class.ToString());
			XCom.SetAttribute("名称", _Name);
			XCom.SetAttribute("ID", _ID.ToString());
			XCom.SetAttribute("值", _Value.ToString());
			
			XProList = xmlDoc.CreateElement("PropertyList");
			XCom.AppendChild(XProList);
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "宽度");
			XElement.SetAttribute("PropertyID", "3");
			XElement.InnerText = 宽度.ToString();
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "高度");
			XElement.SetAttribute("PropertyID", "4");
			XElement.InnerText = 高度.ToString();
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "横坐标");
			XElement.SetAttribute("PropertyID", "5");
			XElement.InnerText = 横坐标.ToString();
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "纵坐标");
			XElement.SetAttribute("PropertyID", "6");
			XElement.InnerText = 纵坐标.ToString();
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "使能");
			XElement.SetAttribute("PropertyID", "7");
			XElement.InnerText = 使能.ToString();
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "可视");
			XElement.SetAttribute("PropertyID", "8");
			XElement.InnerText = 可视.ToString();
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "边框");
			XElement.SetAttribute("PropertyID", "9");
			XElement.InnerText = 边框.ToString();
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "开的图片");
			XElement.SetAttribute("PropertyID", "10");
			if (开的图片 != null)
			{
				XElement.InnerText = OwverPage.ID.ToString() + "_" + _ID.ToString() + "_1.Image";
				string imageFind = Path.Combine(StaticVar.PProject.prjPosition, StaticVar.PProject.prjName);
				imageFind = Path.Combine(imageFind, imagePath);
				imageFind = Path.Combine(imageFind, XElement.InnerText);
				开的图片.Save(imageFind, 开的图片.RawFormat);
			}
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "关的图片");
			XElement.SetAttribute("PropertyID", "11");
			if (关的图片 != null)
			{
				XElement.InnerText = OwverPage.ID.ToString() + "_" + _ID.ToString() + "_2.Image";
				string imageFind = Path.Combine(StaticVar.PProject.prjPosition, StaticVar.PProject.prjName);
				imageFind = Path.Combine(imageFind, imagePath);
				imageFind = Path.Combine(imageFind, XElement.InnerText);
				关的图片.Save(imageFind, 关的图片.RawFormat);
			}
			
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "标题");
			XElement.SetAttribute("PropertyID", "12");
			XElement.InnerText = 标题;
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "字体");
			XElement.SetAttribute("PropertyID", "13");
			XElement.InnerText = 字体.ToString() + " " + 字体.Style.ToString();
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "前景色");
			XElement.SetAttribute("PropertyID", "14");
			XElement.InnerText = 前景色.ToArgb().ToString();
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "标题横坐标");
			XElement.SetAttribute("PropertyID", "15");
			XElement.InnerText = 标题横坐标.ToString();
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "标题纵坐标");
			XElement.SetAttribute("PropertyID", "16");
			XElement.InnerText = 标题纵坐标.ToString();
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "背景色");
			XElement.SetAttribute("PropertyID", "17");
			XElement.InnerText = 背景色.ToArgb().ToString();
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "状态");
			XElement.SetAttribute("PropertyID", "18");
			XElement.InnerText = 状态.ToString();
			XProList.AppendChild(XElement);
			
			XElement = xmlDoc.CreateElement("Item");
			XElement.SetAttribute("Name", "组名");
			XElement.SetAttribute("PropertyID", "19");
			XElement.InnerText = groupName.Trim();
			XProList.AppendChild(XElement);
			
			XmlElement eventXML = xmlDoc.CreateElement("ActionList");
			foreach(EventBase eb in eventList)
			{
				XElement = xmlDoc.CreateElement("Item");
				
				XElement.SetAttribute("Name", eb.eventName);
				
				XElement.SetAttribute("ActionID", eb.ID.ToString());
				XElement.InnerText = eb.eventData;
				eventXML.AppendChild(XElement);
			}
			XCom.AppendChild(eventXML);
			// The element belongs to xmlDoc but has no parent yet.
			return XCom;
		}
		#endregion
		#region 属性定义
		/// <summary>
		/// 使能 and 可视 store into the base fields _Enabled and _Visible rather than ppControl. They
		/// record the initial state that is saved, without changing how the control behaves in the
		/// designer.
		/// </summary>
		[Browsable(true), Category("控件"), Description("初始状态的使能属性")]
		public bool 使能
		{
			get { return _Enabled; }
			set { _Enabled = value; }
		}
		
		[Browsable(true), Category("控件"), Description("初始状态的可视属性")]
		public bool 可视
		{
			get { return _Visible; }
			set { _Visible = value; }
		}
		
		/// <summary>
		/// Reads and writes the public groupName field directly, so the two stay identical.
		/// </summary>
		[Browsable(true), Category("控件"), Description("定义互锁组名")]
		public string 组名
		{
			get { return groupName; }
			set { groupName = value; }
		}
		
		/// <summary>
		/// 宽度 and 高度 resize ppControl, so every write goes through the minimum-size clamp in
		/// ppControl_SizeChanged.
		/// </summary>
		[Browsable(true), Category("外观"), Description("控件可操作区域的宽度")]
		public int 宽度
		{
			get { return ppControl.Width; }
			set { ppControl.Width = value; }
		}
		
		[Browsable(true), Category("外观"), Description("控件可操作区域的高度")]
		public int 高度
		{
			get { return ppControl.Height; }
			set { ppControl.Height = value; }
		}
		
		/// <summary>
		/// Position writes are silently ignored while bLocked is set; reads always report the
		/// current location.
		/// </summary>
		[Browsable(true), Category("位置"), Description("控件左上角X坐标")]
		public int 横坐标
		{
			get { return ppControl.Left; }
			set
			{
				if (!bLocked)
				{
					ppControl.Left = value;
				}
			}
		}
		
		[Browsable(true), Category("位置"), Description("控件左上角Y坐标")]
		public int 纵坐标
		{
			get { return ppControl.Top; }
			set
			{
				if (!bLocked)
				{
					ppControl.Top = value;
				}
			}
		}
		
		/// <summary>
		/// The on image is ppControl's BackgroundImage, so it is the one shown in the designer. The
		/// off image is only held in _PImage.
		/// </summary>
		[Browsable(true), Category("图片"), Description("非触发状态的图片")]
		public Image 开的图片
		{
			get { return ppControl.BackgroundImage; }
			set { ppControl.BackgroundImage = value; }
		}
		
		[Browsable(true), Category("图片"), Description("触发状态的图片")]
		public Image 关的图片
		{
			get { return _PImage; }
			set { _PImage = value; }
		}
		
		[Browsable(true), Category("图片"), Description("无图片时的底色")]
		public Color 背景色
		{
			get { return ppControl.BackColor; }
			set { ppControl.BackColor = value; }
		}
		
		[Browsable(true), Category("外观"), Description("图片的边框")]
		public BorderStyle 边框
		{
			get { return ppControl.BorderStyle; }
			set { ppControl.BorderStyle = value; }
		}
		
		/// <summary>
		/// Font and title both go through ppControl.txtLabel rather than ppControl itself.
		/// </summary>
		[Browsable(true), Category("外观"), Description("页面无背景图形时使用的背景颜色")]
		public Font 字体
		{
			get { return ppControl.txtLabel.Font; }
			set { ppControl.txtLabel.Font = value; }
		}
		
		[Browsable(true), Category("图片"), Description("页面字体使用的默认颜色")]
		public Color 前景色
		{
			get { return ppControl.ForeColor; }
			set { ppControl.ForeColor = value; }
		}
		
		/// <summary>
		/// Edited through myeditorTextBox; no Browsable attribute is given for this property.
		/// </summary>
		[Category("外观"), Description("按钮文字"), Editor(typeof(myeditorTextBox), typeof(UITypeEditor))]
		public string 标题
		{
			get { return ppControl.txtLabel.Text; }
			set { ppControl.txtLabel.Text = value; }
		}
		
		/// <summary>
		/// The label coordinates are the txtLabel's own Left and Top values.
		/// </summary>
		[Browsable(true), Category("位置"), Description("文字的左上角横坐标")]
		public int 标题横坐标
		{
			get { return ppControl.txtLabel.Left; }
			set { ppControl.txtLabel.Left = value; }
		}
		
		[Browsable(true), Category("位置"), Description("文字左上角度纵坐标")]
		public int 标题纵坐标
		{
			get { return ppControl.txtLabel.Top; }
			set { ppControl.txtLabel.Top = value; }
		}
		
		[Browsable(true), Category("外观"), Description("开关的状态")]
		public bool 状态
		{
			get { return this._State; }
			set { _State = value; }
		}
		#endregion
		#region 事件响应函数
		/// <summary>
		/// Draws the designer overlays on top of ppControl. The pen, font and format are created
		/// and disposed on every paint.
		/// </summary>
		private void pControl_Paint(object sender, PaintEventArgs e)
		{
			Pen p = new Pen(Brushes.Red);
			Font f = new Font("Arial", 7);
			PointF pt = new PointF(2, 2);
			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Far;
			if (bSelected)
			{
				p.Width = 2;
				// The 2-pixel red frame is inset by 1, so on a 60x60 control it spans 58x58
				// starting at (1,1).
				e.Graphics.DrawRectangle(p, 1, 1, ppControl.Width - 2, ppControl.Height - 2);
			}
			if (bLocked)
			{
				e.Graphics.DrawString("L", f, Brushes.Red, pt);
			}
			// StringAlignment.Far right-aligns the text so that it ends at pt.X. The ID is
			// anchored at (Width-2, 2), at the top right.
			if (bShowID)
			{
				pt.X = ppControl.Width - 2;
				e.Graphics.DrawString(_ID.ToString(), f, Brushes.Blue, pt, sf);
			}
			if (bShowValue)
			{
				pt.X = ppControl.Width - 2;
				// The value is drawn 12 pixels above the bottom; on a 60x60 control it is anchored
				// at (58, 48).
				pt.Y = ppControl.Height - 2 -10;
				e.Graphics.DrawString(_Value.ToString(), f, Brushes.Green, pt, sf);
			}
			p.Dispose();
			f.Dispose();
			sf.Dispose();
		}
		
		private void pControl_Click(object sender, EventArgs e)
		{
			// SetValue runs before the selection toggles. Focus lets this control receive the
			// KeyDown and KeyUp events that track Ctrl.
			SetValue();
			ppControl.Focus();
			bSelected = !bSelected;
			// With Ctrl held, clicks add or remove this control from a multi-selection, and the
			// property grid shows every selected object at once.
			if (OwverPage._Ctrl)
			{
				if (bSelected)
				{
					StaticVar.PProject.SelectList.Add(this);
				}
				else
				{
					StaticVar.PProject.SelectList.Remove(this);
				}
				StaticVar.propertyView.propertyGrid1.SelectedObjects = StaticVar.PProject.SelectList.ToArray();
			}
			else
			{
				// Without Ctrl the click starts a new selection. If the click deselects the
				// control, the grid falls back to the page's OperArea.
				OwverPage.ClearAllSeleted(this);
				StaticVar.PProject.SelectList.Clear();
				if (bSelected)
				{
					StaticVar.PProject.SelectList.Add(this);
					StaticVar.propertyView.propertyGrid1.SelectedObject = this;
				}
				else
				{
					StaticVar.propertyView.propertyGrid1.SelectedObject = OwverPage.OperArea;
				}
			}
			// Repaints so that the selection frame appears or disappears at once.
			pControl.Refresh();
		}
		private void pControl_MouseMove(object sender, MouseEventArgs e)
		{
			// Editing gestures apply only to a selected control.
			if (bSelected)
			{
				if (e.Button != MouseButtons.Left)
				{
					iOperFX = 0;
					// With no button held, a 3-pixel band around the edge is hit-tested. The zones
					// are 1 for top-left, 2 for bottom-right, 3 for bottom-left, 4 for top-right,
					// 5 for top, 6 for bottom, 7 for left, 8 for right, and 0 for the interior,
					// which means move. On a 60x60 control, (58,59) falls in zone 2.
					if (e.X < 3 && e.Y < 3)
					{
						iOperFX = 1;
						ppControl.Cursor = Cursors.SizeNWSE;
					}
					else if (e.X >= ppControl.Width - 3 && e.Y >= ppControl.Height - 3)
					{
						iOperFX = 2;
						ppControl.Cursor = Cursors.SizeNWSE;
					}
					else if (e.X < 3 && e.Y >= ppControl.Height - 3)
					{
						iOperFX = 3;
						ppControl.Cursor = Cursors.SizeNESW;
					}
					else if (e.X >= ppControl.Width - 3 && e.Y < 3)
					{
						iOperFX = 4;
						ppControl.Cursor = Cursors.SizeNESW;
					}
					else if (e.X >= 3 && e.X < ppControl.Width - 3 && e.Y < 3)
					{
						iOperFX = 5;
						ppControl.Cursor = Cursors.SizeNS;
					}
					else if (e.X >= 3 && e.X < ppControl.Width - 3 && e.Y >= ppControl.Height - 3)
					{
						iOperFX = 6;
						ppControl.Cursor = Cursors.SizeNS;
					}
					else if (e.X < 3 && e.Y >= 3 && e.Y < ppControl.Height - 3)
					{
						iOperFX = 7;
						ppControl.Cursor = Cursors.SizeWE;
					}
					else if (e.X >= ppControl.Width - 3 && e.Y >= 3 && e.Y < ppControl.Height - 3)
					{
						iOperFX = 8;
						ppControl.Cursor = Cursors.SizeWE;
					}
					else
					{
						ppControl.Cursor = Cursors.SizeAll;
					}
				}
				// While the left button is down, the zone chosen by the last unpressed move
				// decides the action.
				if (e.Button == MouseButtons.Left)
				{
					switch(iOperFX)
					{
							case 0:
							// Moves every selected, unlocked control in SelectList by the offset
							// from the press point. Because ppControl moves under the cursor, the
							// grab point stays put: grabbed at (10,10), an event at (14,12) shifts
							// it by (+4,+2). With an empty list only this control moves.
							if(StaticVar.PProject.SelectList.Count>0)
							{
								foreach (ControlBase c in StaticVar.PProject.SelectList)
								{
									if ((c.bSelected) & (!c.bLocked))
									{
										c.pControl.Top += e.Y - bY;
										c.pControl.Left += e.X - bX;
									}
								}
							}
							else
							{
								ppControl.Top += e.Y - bY;
								ppControl.Left += e.X - bX;
							}
							break;
							// Dragging the top-left corner keeps the bottom-right corner fixed.
							// With Top 100, Height 60 and e.Y = -5, the result is Top 95 and
							// Height 65. Zones that move Top or Left are skipped while locked.
							case 1:
							if (bLocked) break;
							ppControl.Top += e.Y;
							ppControl.Left += e.X;
							ppControl.Height -= e.Y;
							ppControl.Width -= e.X;
							break;
							// Local coordinates start at 0, so the cursor position becomes the new
							// size directly. Zones 2, 6 and 8 only change size and still run when
							// locked.
							case 2:
							ppControl.Height = e.Y;
							ppControl.Width = e.X;
							break;
							// Bottom-left corner: the right edge and the top stay fixed.
							case 3:
							if (bLocked) break;
							ppControl.Left += e.X;
							ppControl.Height = e.Y;
							ppControl.Width -= e.X;
							break;
							// Top-right corner: the bottom and the left edge stay fixed.
							case 4:
							if (bLocked) break;
							ppControl.Top += e.Y;
							ppControl.Height -= e.Y;
							ppControl.Width = e.X;
							break;
							case 5:
							if (bLocked) break;
							ppControl.Top += e.Y;
							ppControl.Height -= e.Y;
							break;
							case 6:
							ppControl.Height = e.Y;
							break;
							case 7:
							if (bLocked) break;
							ppControl.Left += e.X;
							ppControl.Width -= e.X;
							break;
							case 8:
							ppControl.Width = e.X;
							break;
					}
				}
			}
			// Runs on every move, whether or not the control is selected.
			SetCursor();
		}
		private void pControl_KeyDown(object sender, KeyEventArgs e)
		{
			// The Ctrl state is kept on the page and read by pControl_Click to decide between
			// extending and replacing the selection.
			if (e.Control)
			{
				OwverPage._Ctrl = true;
			}
			
		}
		private void pControl_KeyUp(object sender, KeyEventArgs e)
		{
			// The flag is cleared on any key release that happens once Ctrl is no longer held.
			if (!e.Control)
			{
				OwverPage._Ctrl = false;
			}
		}
		private void pControl_MouseLeave(object sender, EventArgs e)
		{
			// Clears the resize cursor chosen in MouseMove.
			ppControl.Cursor = Cursors.Default;
		}
		private void ppControl_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// The page snapshot must be taken before any movement, because ppControl_MouseUp
				// compares against bL, bT and bSize and may discard it.
				StaticVar.PProject.pageOperate.UndoAdd();
				// bX and bY are the grab point that zone-0 moves measure against.
				bX = e.X;
				bL = pControl.Left;
				bT = pControl.Top;
				bSize = pControl.Size;
				bY = e.Y;
			}
			else if(e.Button==MouseButtons.Right)
			{
				// Item is added only when a menu exists and this control has focus.
				// ppControl_Leave removes it, so other controls sharing the menu do not show it.
				if((ppControl.ContextMenuStrip != null)&&(ppControl.Focused))
				{
					ppControl.ContextMenuStrip.Items.Add(Item);
				}
			}
		}
		
		private void ppControl_Leave(object sender, EventArgs e)
		{
			if (ppControl.ContextMenuStrip != null)
			{
				ppControl.ContextMenuStrip.Items.Remove(Item);
			}
		}
		
		private void ClearImage(object sender, EventArgs e)
		{
			// Clears both images: the displayed on image and the stored off image.
			ppControl.BackgroundImage = null;
			_PImage = null;
		}
		
		private void ppControl_MouseUp(object sender, MouseEventArgs e)
		{
			// A left press that ends with Left, Top and the size unchanged pops the page snapshot pushed in
			// ppControl_MouseDown and disposes its copied controls. A plain click therefore leaves
			// no undo entry.
			if ((bL == pControl.Left) && (bT == pControl.Top) && (bSize == pControl.Size) && e.Button == MouseButtons.Left)
			{
				PageWindow page = StaticVar.PProject.pageOperate.UndoStack.Pop();
				foreach (ControlBase c in page.ControlList)
				{
					c.pControl.Dispose();
					c.Dispose();
				}
				page.ControlList.Clear();
				page.Dispose();
			}
			// MaxBorder runs after every button release, whether or not a snapshot was popped.
			MaxBorder(pControl, pControl.Parent);
		}
		#endregion
		
		protected override void Dispose(bool disposing)
		{
			// The base Dispose runs after the component container has been disposed.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Builds ppControl with a 60x60 size, a transparent back colour and a stretched background
		/// image taken from resources, and then wires every mouse, key, paint and focus handler
		/// used above.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ECGSwitch));
			this.ppControl = new FensaToImage();
			this.ppControl.BackColor = Color.Transparent;
			this.ppControl.BackgroundImage = ((Image)(resources.GetObject("ppControl.BackgroundImage")));
			this.ppControl.BackgroundImageLayout = ImageLayout.Stretch;
			this.ppControl.Location = new Point(0, 0);
			this.ppControl.Name = "ppControl";
			this.ppControl.Size = new Size(60, 60);
			this.ppControl.TabIndex = 0;
			this.ppControl.MouseLeave += new EventHandler(this.pControl_MouseLeave);
			this.ppControl.Paint += new PaintEventHandler(this.pControl_Paint);
			this.ppControl.Click += new EventHandler(this.pControl_Click);
			this.ppControl.MouseMove += new MouseEventHandler(this.pControl_MouseMove);
			this.ppControl.Leave += new EventHandler(this.ppControl_Leave);
			this.ppControl.KeyUp += new KeyEventHandler(this.pControl_KeyUp);
			this.ppControl.MouseDown += new MouseEventHandler(this.ppControl_MouseDown);
			this.ppControl.MouseUp += new MouseEventHandler(this.ppControl_MouseUp);
			this.ppControl.KeyDown += new KeyEventHandler(this.pControl_KeyDown);
		}
	}
}
