/*
 * Implements a design-surface button that wraps a FensaToImage child, ppControl, which holds the
 * visible state: size, position, background image, colours, border and the txtLabel caption. A
 * page places the button through InitContorlAttr or Clone, InitEvent fills its event list from
 * Components.xml, and SaveXComponent writes properties, image files and events back out as XML.
 * While automatic code is on, changing the value or turning AUTO on regenerates script text in the
 * first two event entries. Mouse and key handlers on ppControl drive selection, the project-wide
 * select list, dragging, edge resizing and undo snapshots, and a SizeChanged handler enforces
 * minimum dimensions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using ZenviTo.全局和基类.NewFolder1;

namespace ZenviTo.Controls
{
    /// <summary>
    /// GIF按钮类，为单幅图和多幅图
    /// </summary>
    public class ECGButton : ControlBase
    {
        #region
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Child control that actually appears on the operation panel; the size, position, image,
        /// colour, border and caption properties of this class read or write it rather than this
        /// object.
        /// </summary>
        public FensaToImage ppControl;

        /// <summary>
        /// 销毁
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ECGButton));
            this.ppControl = new FensaToImage();
            this.ppControl.BackColor = System.Drawing.Color.Transparent;
            this.ppControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ppControl.BackgroundImage")));
            this.ppControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ppControl.Location = new System.Drawing.Point(0, 0);
            this.ppControl.Name = "ppControl";
            this.ppControl.Size = new System.Drawing.Size(60, 60);
            this.ppControl.TabIndex = 0;
            this.ppControl.MouseLeave += new System.EventHandler(this.pControl_MouseLeave);
            this.ppControl.Paint += new System.Windows.Forms.PaintEventHandler(this.pControl_Paint);
            this.ppControl.Click += new System.EventHandler(this.pControl_Click);
            this.ppControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pControl_MouseMove);
            this.ppControl.Leave += new System.EventHandler(this.ppControl_Leave);
            this.ppControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.pControl_KeyUp);
            this.ppControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ppControl_MouseDown);
            this.ppControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ppControl_MouseUp);
            this.ppControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pControl_KeyDown);
        }

        #endregion

        #region
        //清除图片
        System.Windows.Forms.ToolStripMenuItem Item = new ToolStripMenuItem();
        /// <summary>
        /// Starts true, so the 值 setter regenerates event script text from the first assignment on;
        /// setting AUTO to false stops that until it is set true again.
        /// </summary>
        bool _AutoCode = true;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public ECGButton()
        {
            // InitializeComponent must run before Init, because Init copies ppControl into
            // pControl and would otherwise copy null.
            InitializeComponent();
            Init();
            //当控件重修后，防止太大，太小，控件无法拖动
            this.ppControl.SizeChanged += new EventHandler(ppControl_SizeChanged);
        }

        /// <summary>
        /// 构造函数2
        /// </summary>
        /// <param name="container"></param>
        public ECGButton(System.ComponentModel.IContainer container)
        {
            // Registers this component with the given container before any child setup runs.
            container.Add(this);
            InitializeComponent();
            Init();
            this.ppControl.SizeChanged += new EventHandler(ppControl_SizeChanged);
        }



        /// <summary>
        /// 构造对象初始化
        /// </summary>
        private void Init()
        {
            // Base-class code and the multi-select drag loop in pControl_MouseMove reach the child
            // through pControl, so it has to point at the same instance as ppControl.
            pControl = ppControl;

            // Context-menu entry handled by ClearImage; it is added to the page's shared menu on a
            // right press while focused and removed again on Leave.
            Item.Text = "清除图像";
            Item.Click += new EventHandler(ClearImage);
           
        }

        /// <summary>
        /// Sets identity, then places the child at (pLeft, pTop) on the page's operation panel with
        /// the page's shared context menu.
        /// </summary>
        public override void InitContorlAttr(DockWindow.PageWindow page, byte iID, string sName, byte byClass, int pLeft, int pTop)
        {
            OwverPage = page;
            _Name = sName;
            _ID = iID;
            // The value is taken from ID right after _ID is set on the line before.
            _Value = ID;
            _Class = byClass;
            ppControl.Top = pTop;
            ppControl.Left = pLeft;
            // OwverPage must already be assigned, as done above, because both the parent panel and
            // the menu come from it.
            ppControl.Parent = OwverPage.OperArea.OperPanel;
            ppControl.ContextMenuStrip = OwverPage.OperArea.ppMenu;
        }

        /// <summary>
        /// 初始化事件
        /// </summary>
        public void InitEvent(byte byClass)
        {
            // Reads the component catalogue fresh on each call; XmlDocument.Load throws if the
            // file is missing or not well-formed.
            XmlDocument doc = new XmlDocument();
            doc.Load(SystemPara.StaticVar.XmlFolder + "Components.xml");
            // Selects every child element under the ActionList of the Component whose ClassID
            // attribute equals byClass as text, so byClass 12 matches ClassID="12"; no match
            // leaves the event list unchanged.
            XmlNodeList nodelist = doc.SelectNodes("ComponentList/Component[@ClassID=\""+byClass.ToString()+"\"]/ActionList/*");
            EventBase eventTemp;
            foreach (XmlNode node in nodelist)
            {
                eventTemp = new EventBase();
                // ActionID must parse as a number from 0 to 255 or Convert.ToByte throws; a
                // missing attribute makes GetNamedItem return null and the InnerText access throw.
                eventTemp.ID = Convert.ToByte(node.Attributes.GetNamedItem("ActionID").InnerText);
                eventTemp.eventName = node.Attributes.GetNamedItem("Name").InnerText;
                // Entries are appended without clearing first, so a second call adds a second set;
                // the AUTO and 值 setters index entries 0 and 1, so at least two must exist before
                // they run.
                eventList.Add(eventTemp);
            }
        }

        /// <summary>
        /// 控件克隆
        /// </summary>
        /// <param name="page">页面</param>
        /// <param name="soucControl">克隆对象</param>
        public override void Clone(DockWindow.PageWindow page, ControlBase soucControl)
        {
            // The cast throws InvalidCastException if the source is not an ECGButton.
            ECGButton srcControl = (ECGButton)soucControl;
            #region 属性
            // The page is assigned first because the parent, menu and the ID and name checks below
            // all go through it.
            OwverPage = page;
            ppControl.Parent = OwverPage.OperArea.OperPanel;
            ppControl.ContextMenuStrip = OwverPage.OperArea.ppMenu;
            // Keeps the source's ID when the page accepts it; otherwise takes a fresh ID from the
            // page.
            if (OwverPage.CheckVaildControlID(srcControl._ID))
            {
                _ID = srcControl._ID;
            }
            else
            {
                _ID = OwverPage.getVaildControlID();
            }
            Random ranType = new Random();
            if (OwverPage.CheckVaildControlName(srcControl.名称))
            {
                _Name = srcControl._Name;
            }
            else
            {
                // When the name is rejected a random non-negative int is appended, so a name btn
                // might become btn1804289383.
                _Name = srcControl._Name + Convert.ToString(ranType.Next());
            }
            // Copied straight into _Value, bypassing the 值 setter, so no script text is
            // regenerated; the event list copied below carries the source's text instead.
            _Value = srcControl._Value;
            _Class = srcControl._Class;
            使能 = srcControl.使能;
            可视 = srcControl.可视;
            // 横坐标 and 纵坐标 go through setters that ignore the assignment while this control's
            // bLocked is set.
            横坐标 = srcControl.横坐标;
            纵坐标 = srcControl.纵坐标;
            图片 = srcControl.图片;
            宽度 = srcControl.宽度;
            高度 = srcControl.高度;
            边框 = srcControl.边框;
            背景色 = srcControl.背景色;
            前景色 = srcControl.前景色;
            标题 = srcControl.标题;
            字体 = srcControl.字体;
            按下图片 = srcControl.按下图片;
            标题横坐标 = srcControl.标题横坐标;
            标题纵坐标 = srcControl.标题纵坐标;
            OwverPage.ControlList.Add(this);
            #endregion
            #region 事件列表
            // Event entries are rebuilt as new EventBase objects, so later edits to the clone's
            // event data do not change the source's entries.
            eventList.Clear();
            EventBase eventTemp;
            foreach (EventBase eventSrc in srcControl.eventList)
            {
                eventTemp = new EventBase();
                eventTemp.ID = eventSrc.ID;
                eventTemp.eventName = eventSrc.eventName;
                eventTemp.eventData = eventSrc.eventData;
                eventList.Add(eventTemp);
            }
            #endregion
        }

        /// <summary>
        /// 保存为XML
        /// </summary>
        /// <param name="xmlDoc">XML文件</param>
        /// <param name="XRoot">XML根</param>
        /// <param name="imagePath">图片保存路径</param>
        public override void SaveXComponent(XmlDocument xmlDoc, XmlElement XRoot, string imagePath)
        {
            // Base output is written first; this control's own element is appended to XRoot only
            // at the very end.
            base.SaveXComponent(xmlDoc, XRoot, imagePath);

            // The element name and attribute keys, including the Compoenent spelling, are written
            // verbatim into the project file, so changing them changes the saved format.
            XmlElement xCompoenent = xmlDoc.CreateElement("Compoenent");
            xCompoenent.SetAttribute("类别", _Class.ToString());
            xCompoenent.SetAttribute("名称", _Name);
            xCompoenent.SetAttribute("ID", _ID.ToString());
            xCompoenent.SetAttribute("值", _Value.ToString());

            XmlElement xPropertyList = xmlDoc.CreateElement("PropertyList");
            xCompoenent.AppendChild(xPropertyList);
            XmlElement xItem = xmlDoc.CreateElement("Item");
            // Each property becomes an Item carrying its display name, a fixed PropertyID (3 to 17
            // in this method) and its value as text.
            xItem.SetAttribute("Name", "宽度");
            xItem.SetAttribute("PropertyID", "3");
            xItem.InnerText = 宽度.ToString();
            xPropertyList.AppendChild(xItem);

            xItem = xmlDoc.CreateElement("Item");
            xItem.SetAttribute("Name", "高度");
            xItem.SetAttribute("PropertyID", "4");
            xItem.InnerText = 高度.ToString();
            xPropertyList.AppendChild(xItem);

            xItem = xmlDoc.CreateElement("Item");
            xItem.SetAttribute("Name", "横坐标");
            xItem.SetAttribute("PropertyID", "5");
            xItem.InnerText = 横坐标.ToString();
            xPropertyList.AppendChild(xItem);

            xItem = xmlDoc.CreateElement("Item");
            xItem.SetAttribute("Name", "纵坐标");
            xItem.SetAttribute("PropertyID", "6");
            xItem.InnerText = 纵坐标.ToString();
            xPropertyList.AppendChild(xItem);

            xItem = xmlDoc.CreateElement("Item");
            xItem.SetAttribute("Name", "使能");
            xItem.SetAttribute("PropertyID", "7");
            xItem.InnerText = 使能.ToString();
            xPropertyList.AppendChild(xItem);

            xItem = xmlDoc.CreateElement("Item");
            xItem.SetAttribute("Name", "可视");
            xItem.SetAttribute("PropertyID", "8");
            xItem.InnerText = 可视.ToString();
            xPropertyList.AppendChild(xItem);

            xItem = xmlDoc.CreateElement("Item");
            xItem.SetAttribute("Name", "边框");
            xItem.SetAttribute("PropertyID", "9");
            xItem.InnerText = 边框.ToString();
            xPropertyList.AppendChild(xItem);

            xItem = xmlDoc.CreateElement("Item");
            xItem.SetAttribute("Name", "图片");
            xItem.SetAttribute("PropertyID", "10");
            // Only a non-null image is written to disk; a null image still emits an empty Item so
            // the PropertyID stays present.
            if (图片 != null)
            {
                // The file name joins page ID, control ID and a slot number: page 2, control 7
                // gives 2_7_1.Image, and 按下图片 below uses slot 2.
                xItem.InnerText = OwverPage.ID.ToString() + "_" + _ID.ToString() + "_1.Image";
                // The target folder is project position, then project name, then imagePath; it
                // must already exist for Image.Save to succeed.
                string fileFullName = Path.Combine(SystemPara.StaticVar.PProject.prjPosition, SystemPara.StaticVar.PProject.prjName);
                fileFullName = Path.Combine(fileFullName, imagePath);
                fileFullName = Path.Combine(fileFullName, xItem.InnerText);
                // RawFormat keeps the format the image was loaded in; the .Image extension says
                // nothing about the format.
                图片.Save(fileFullName, 图片.RawFormat);
            }
            xPropertyList.AppendChild(xItem);

            xItem = xmlDoc.CreateElement("Item");
            xItem.SetAttribute("Name", "按下图片");
            xItem.SetAttribute("PropertyID", "11");
            if (按下图片 != null)
            {
                xItem.InnerText = OwverPage.ID.ToString() + "_" + _ID.ToString() + "_2.Image";
                string fileFullName = Path.Combine(SystemPara.StaticVar.PProject.prjPosition, SystemPara.StaticVar.PProject.prjName);
                fileFullName = Path.Combine(fileFullName, imagePath);
                fileFullName = Path.Combine(fileFullName, xItem.InnerText);
                按下图片.Save(fileFullName, 按下图片.RawFormat);
            }
            xPropertyList.AppendChild(xItem);

            xItem = xmlDoc.CreateElement("Item");
            xItem.SetAttribute("Name", "标题");
            xItem.SetAttribute("PropertyID", "12");
            xItem.InnerText = 标题;
            xPropertyList.AppendChild(xItem);

            xItem = xmlDoc.CreateElement("Item");
            xItem.SetAttribute("Name", "字体");
            xItem.SetAttribute("PropertyID", "13");
            // Stored as Font.ToString() followed by a space and the style name.
            xItem.InnerText = 字体.ToString() + " " + 字体.Style.ToString();
            xPropertyList.AppendChild(xItem);

            xItem = xmlDoc.CreateElement("Item");
            xItem.SetAttribute("Name", "前景色");
            xItem.SetAttribute("PropertyID", "14");
            // Colours are stored as signed ARGB integers, so opaque white is written as -1.
            xItem.InnerText = 前景色.ToArgb().ToString();
            xPropertyList.AppendChild(xItem);

            xItem = xmlDoc.CreateElement("Item");
            xItem.SetAttribute("Name", "标题横坐标");
            xItem.SetAttribute("PropertyID", "15");
            xItem.InnerText = 标题横坐标.ToString();
            xPropertyList.AppendChild(xItem);
            xItem = xmlDoc.CreateElement("Item");
            xItem.SetAttribute("Name", "标题纵坐标");
            xItem.SetAttribute("PropertyID", "16");
            xItem.InnerText = 标题纵坐标.ToString();
            xPropertyList.AppendChild(xItem);
            xItem = xmlDoc.CreateElement("Item");
            xItem.SetAttribute("Name", "背景色");
            xItem.SetAttribute("PropertyID", "17");
            xItem.InnerText = 背景色.ToArgb().ToString();
            xPropertyList.AppendChild(xItem);
            // The list was already attached at the top; appending it again only moves it to the
            // end, which keeps it ahead of ActionList.
            xCompoenent.AppendChild(xPropertyList);

            XmlElement xActionList = xmlDoc.CreateElement("ActionList");
            // One Item per event in list order, with name and ActionID as attributes and the
            // script text as inner text.
            foreach (EventBase eventTemp in eventList)
            {
                xItem = xmlDoc.CreateElement("Item");
                xItem.SetAttribute("Name", eventTemp.eventName);
                xItem.SetAttribute("ActionID", eventTemp.ID.ToString());
                xItem.InnerText = eventTemp.eventData;
                xActionList.AppendChild(xItem);
            }
            xCompoenent.AppendChild(xActionList);
            XRoot.AppendChild(xCompoenent);
        }

        #region 属性
        /// <summary>
        /// 自动添加TCP指令
        /// </summary>
        [Browsable(true), Category("自动代码"), Description("自动添加TCP发送代码和按下发声")]
        public bool AUTO
        {
            get { return _AutoCode; }
            set
            {
                _AutoCode = value;
                #region 自动添加
                // Turning AUTO on regenerates script from the current _Value; turning it off
                // leaves the existing event text untouched.
                if (_AutoCode)
                {
                    // Formats the value as two hex bytes separated by a space: 10 gives A then 00
                    // 0A, 200 gives 00 C8, 300 gives 12C then 012C then 01 2C, and 5000 gives 13
                    // 88.
                    string strValue = Convert.ToString(_Value, 16).ToUpper();
                    if (_Value < 16)
                    {
                        strValue = "00 0" + strValue;
                    }
                    else if (_Value <= 0xff)
                    {
                        strValue = "00 " + strValue;
                    }
                    else if (_Value <= 4095)
                    {
                        strValue = "0" + strValue;
                        strValue = strValue.Insert(2, " ");
                    }
                    else
                    {
                        strValue = strValue.Insert(2, " ");
                    }
                    // Entry 0 gets a send-command line with 00 00 before the closing FE plus a
                    // second line that plays a sound; entry 1 gets the same command with 02 00.
                    eventList[0].eventData = "Page(\"通讯\").Control(\"常用\").Function(\"发送指令\")(FE 05 00 " + strValue + " 00 00 FE);";
                    eventList[0].eventData += "\r\n";
                    eventList[0].eventData += "Page(\"系统\").Control(\"常用\").Function(\"播放音效一\")()";
                    eventList[1].eventData = "Page(\"通讯\").Control(\"常用\").Function(\"发送指令\")(FE 05 00 " + strValue + " 02 00 FE);";
                }
                #endregion
            }
        }

        /// <summary>
        /// 控件值
        /// </summary>
        [Browsable(true), Category("控件"), Description("可由用户使用值")]
        public Int16 值
        {
            get { return _Value; }
            set
            {
                #region 自动添加
                // Unlike AUTO, this builds the text from the incoming value, before _Value is
                // updated at the end.
                if (_AutoCode)
                {
                    // Same byte formatting as in AUTO, applied to the new value.
                    string strValue = Convert.ToString(value, 16).ToUpper();
                    if (value < 16)
                    {
                        strValue = "00 0" + strValue;
                    }
                    else if (value <= 0xff)
                    {
                        strValue = "00 " + strValue;
                    }
                    else if (value <= 4095)
                    {
                        strValue = "0" + strValue;
                        strValue = strValue.Insert(2, " ");
                    }
                    else
                    {
                        strValue = strValue.Insert(2, " ");
                    }
                    eventList[0].eventData = "Page(\"通讯\").Control(\"常用\").Function(\"发送指令\")(FE 05 00 " + strValue + " 00 00 FE);";
                    eventList[0].eventData += "\r\n";
                    eventList[0].eventData += "Page(\"系统\").Control(\"常用\").Function(\"播放音效一\")()";
                    eventList[1].eventData = "Page(\"通讯\").Control(\"常用\").Function(\"发送指令\")(FE 05 00 " + strValue + " 02 00 FE);";
                }
                #endregion
                // Assigned last, after the script text; when _AutoCode is false only this line
                // runs.
                _Value = value;
            }
        }

        /// <summary>
        /// 控件使用状态
        /// </summary>
        [Browsable(true),
        Category("控件"),
        Description("初始状态的使能属性")]
        public bool 使能
        {
            get { return _Enabled; }
            set { _Enabled = value; }
        }

        /// <summary>
        /// 控件可视状态
        /// </summary>
        [Browsable(true),
        Category("控件"),
        Description("初始状态的可视属性")]
        public bool 可视
        {
            get { return _Visible; }
            set { _Visible = value; }
        }

        /// <summary>
        /// 控件宽度
        /// </summary>
        [Browsable(true),
        Category("外观"),
        Description("控件可操作区域的宽度")]
        public int 宽度
        {
            // Setting width or height fires ppControl_SizeChanged, which can raise the size to the
            // minimum.
            get { return this.ppControl.Width; }
            set { this.ppControl.Width = value; }
        }

        /// <summary>
        /// 控件高度
        /// </summary>
        [Browsable(true),
        Category("外观"),
        Description("控件可操作区域的高度")]
        public int 高度
        {
            get { return this.ppControl.Height; }
            set { this.ppControl.Height = value; }
        }

        /// <summary>
        /// X坐标
        /// </summary>
        [Browsable(true),
        Category("位置"),
        Description("控件左上角X坐标")]
        public int 横坐标
        {
            get { return this.ppControl.Left; }
            set
            {
                // While locked the assignment is silently ignored; the getter still returns the
                // current position.
                if (bLocked == false)
                    this.ppControl.Left = value;
            }
        }

        /// <summary>
        /// Y坐标
        /// </summary>
        [Browsable(true),
        Category("位置"),
        Description("控件左上角Y坐标")]
        public int 纵坐标
        {
            get { return this.ppControl.Top; }
            set
            {
                if (bLocked == false)
                    this.ppControl.Top = value;
            }
        }

        /// <summary>
        /// 非触发状态的图片
        /// </summary>
        [Browsable(true),
       Category("外观"),
       Description("非触发状态的图片")]
        public System.Drawing.Image 图片
        {
            // The normal image is the child's background, stretched to the child's size.
            get { return this.ppControl.BackgroundImage; }
            set { this.ppControl.BackgroundImage = value; }
        }
        /// <summary>
        /// The pressed-state image is held only in this field; this class saves, clones and clears
        /// it but does not draw it.
        /// </summary>
        private System.Drawing.Image _PImage;/// <summary>
        /// 触发状态的图片
        /// </summary>
        [Browsable(true),
        Category("图片"),
        Description("触发状态的图片")]
        public System.Drawing.Image 按下图片
        {
            get { return this._PImage; }
            set { this._PImage = value; }
        }

        /// <summary>
        /// 无图片是的底色
        /// </summary>
        [Browsable(true),
        Category("图片"),
        Description("无图片时的底色")]
        public Color 背景色
        {
            get { return this.ppControl.BackColor; }
            set { this.ppControl.BackColor = value; }
        }

        /// <summary>
        /// 字体类型
        /// </summary>
        [Browsable(true), Category("外观"), Description("页面无背景图形时使用的背景颜色")]
        public Font 字体
        {
            // Font and caption belong to the child's txtLabel, not to the child itself.
            get { return this.ppControl.txtLabel.Font; }
            set { this.ppControl.txtLabel.Font = value; }
        }
        /// <summary>
        /// 字体颜色
        /// </summary>
        [Browsable(true),
        Category("图片"),
        Description("页面字体使用的默认颜色")]
        public Color 前景色
        {
            get { return this.ppControl.ForeColor; }
            set { this.ppControl.ForeColor = value; }
        }

        /// <summary>
        /// 边框
        /// </summary>
        [Browsable(true),
        Category("外观"),
        Description("图片的边框")]
        public BorderStyle 边框
        {
            get { return this.ppControl.BorderStyle; }
            set { this.ppControl.BorderStyle = value; }
        }

        /// <summary>
        /// 标题
        /// </summary>
        [Description("按钮文字"),
        Category("外观"),
       Editor(typeof(ZenviTo.全局和基类.NewFolder1.myeditorTextBox), typeof(System.Drawing.Design.UITypeEditor))]
        public string 标题
        {
            get { return this.ppControl.txtLabel.Text; }
            set { this.ppControl.txtLabel.Text = value; }
        }

        /// <summary>
        /// 标题横坐标
        /// </summary>
        [Browsable(true),
        Category("位置"),
        Description("文字的左上角横坐标")]
        public Int32 标题横坐标
        {
            get { return this.ppControl.txtLabel.Left; }
            set { this.ppControl.txtLabel.Left = value; }
        }

        /// <summary>
        /// 标题纵坐标
        /// </summary>
        [Browsable(true), 
        Category("位置"), 
        Description("文字左上角度纵坐标")]
        public Int32 标题纵坐标
        {
            get { return this.ppControl.txtLabel.Top; }
            set { this.ppControl.txtLabel.Top = value; }
        }
        /// <summary>
        /// 文字位置的定位方式
        /// </summary>
        string _TitlePosition;
        /// <summary>
        /// Plain backing store; no other member of this class reads it.
        /// </summary>
        [Editor(typeof(ZenviTo.全局和基类.myeditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Category("位置"), Description("标题位置以九宫格定位")]
        public string 标题定位
        {
            get  { return _TitlePosition; }
            set  { _TitlePosition = value; }
        }

        #endregion

        #region 事件
        /// <summary>
        /// 控件绘制函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Draws editor overlays on top of the button; the pen, font and format are created on
            // each paint and disposed at the end.
            Pen pen = new Pen(Brushes.Red);
            Font font = new Font("Arial", 7.0f);
            PointF p = new PointF(2.0f, 2.0f);
            StringFormat sf = new StringFormat();
            // Far alignment makes drawn text end at p.X, so the ID and the value sit right-aligned
            // against the right edge.
            sf.Alignment = StringAlignment.Far;
            if (bSelected)
            {
                pen.Width = 2.0F;//改变宽度
                // The frame is inset by 1 pixel so the 2-pixel red line stays inside the child's
                // bounds.
                e.Graphics.DrawRectangle(pen, 1, 1, ppControl.Width - 2, ppControl.Height - 2);
            }
            if (bLocked)
            {
                e.Graphics.DrawString("L", font, Brushes.Red, p);
            }

            if (bShowID)
            {
                p.X = ppControl.Width - 2;
                // With width 60 the ID's right edge lands at x 58, at the top.
                e.Graphics.DrawString(_ID.ToString(), font, Brushes.Blue, p, sf);
            }

            if (bShowValue)
            {
                p.X = ppControl.Width - 2;
                // With height 60 the value text starts at y 48, about one small line above the
                // bottom.
                p.Y = ppControl.Height - 2 - 10;
                e.Graphics.DrawString(_Value.ToString(), font, Brushes.Green, p, sf);
            }
            pen.Dispose();
            font.Dispose();
            sf.Dispose();
        }

        /// <summary>
        /// 点击函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pControl_Click(object sender, System.EventArgs e)
        {
            // SetValue runs before the selection toggles, and focus moves to the child so its key
            // handlers can see Ctrl.
            SetValue();
            ppControl.Focus();
            bSelected = !bSelected;
            // _Ctrl is set and cleared by the key handlers below; while it is set, a click adds or
            // removes this control from the shared selection and the grid shows every selected
            // object.
            if (OwverPage._Ctrl)
            {
                if (bSelected)
                {
                    SystemPara.StaticVar.PProject.SelectList.Add(this);
                }
                else
                {
                    SystemPara.StaticVar.PProject.SelectList.Remove(this);
                }
                SystemPara.StaticVar.propertyView.propertyGrid1.SelectedObjects = SystemPara.StaticVar.PProject.SelectList.ToArray();
            }
            else
            {
                // Without Ctrl the click makes this the only selection or, when it toggled off,
                // shows the page's OperArea in the grid.
                this.OwverPage.ClearAllSeleted(this);
                SystemPara.StaticVar.PProject.SelectList.Clear();
                if (bSelected)
                {
                    SystemPara.StaticVar.PProject.SelectList.Add(this);
                    SystemPara.StaticVar.propertyView.propertyGrid1.SelectedObject = this;
                }
                else
                {
                    SystemPara.StaticVar.propertyView.propertyGrid1.SelectedObject = this.OwverPage.OperArea;
                }
            }
            // Repaints so the selection frame appears or disappears.
            this.pControl.Refresh();
        }

        /// <summary>
        /// 移动函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (bSelected)
            {
                // Without the left button held, the pointer position picks a resize zone from
                // 3-pixel bands along each edge, corners first; on a 60x60 control (58, 58) gives
                // code 2, (30, 1) gives code 5, and the interior leaves code 0 with the move
                // cursor.
                if (e.Button != MouseButtons.Left)  //单纯的鼠标移动事件
                {
                    iOperFX = 0;
                    if (e.X < 3 && e.Y < 3)
                    {
                        iOperFX = 1;
                        ppControl.Cursor = Cursors.SizeNWSE;
                    }
                    else  if (e.X >= ppControl.Width - 3 && e.Y >= ppControl.Height - 3)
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
                // With the left button held, iOperFX from the last hover decides the action, so
                // the zone stays fixed for the whole drag.
                if (e.Button == MouseButtons.Left) //   鼠标左键： 拖动位置    鼠标右键： 移动改变大小
                {
                    switch (iOperFX)
                    {
                        case 0:
                            // Code 0 moves each selected, unlocked control in the select list by
                            // the offset from the press point: pressed at bX 10 and now at e.X 15,
                            // each moves 5 pixels right. Because the control follows the pointer,
                            // e.X comes back near bX after each step.
                            if (SystemPara.StaticVar.PProject.SelectList.Count > 0)
                            {
                                foreach (ControlBase controlTemp in SystemPara.StaticVar.PProject.SelectList)
                                {
                                    if (controlTemp.bSelected == true && controlTemp.bLocked == false)
                                    {
                                        controlTemp.pControl.Top = controlTemp.pControl.Top + e.Y - bY;
                                        controlTemp.pControl.Left = controlTemp.pControl.Left + e.X - bX;
                                    }
                                }
                            }
                            else
                            {
                                // With an empty select list only this control moves.
                                ppControl.Top = ppControl.Top + e.Y - bY;
                                ppControl.Left = ppControl.Left + e.X - bX;
                            }
                            break;
                        case 1:
                            if (bLocked) break;
                            // Top-left resize: e.Y is negative when dragging outward, so Top moves
                            // up and Height grows by the same amount, keeping the bottom edge in
                            // place.
                            ppControl.Top = ppControl.Top + e.Y;
                            ppControl.Left = ppControl.Left + e.X;
                            ppControl.Height = ppControl.Height - e.Y;
                            ppControl.Width = ppControl.Width - e.X;
                            break;
                        case 2:
                            // Bottom-right resize takes the new size straight from the pointer
                            // position inside the control.
                            ppControl.Height = e.Y;
                            ppControl.Width = e.X;
                            break;
                        case 4:
                            if (bLocked) break;
                            ppControl.Top = ppControl.Top + e.Y;
                            ppControl.Height = ppControl.Height - e.Y;
                            ppControl.Width = e.X;
                            break;
                        case 3:
                            if (bLocked) break;
                            ppControl.Left = ppControl.Left + e.X;
                            ppControl.Height = e.Y;
                            ppControl.Width = ppControl.Width - e.X;
                            break;
                        case 5:
                            if (bLocked) break;
                            ppControl.Top = ppControl.Top + e.Y;
                            ppControl.Height = ppControl.Height - e.Y;
                            break;
                        case 6:
                            ppControl.Height = e.Y;
                            break;
                        case 7:
                            if (bLocked) break;
                            ppControl.Left = ppControl.Left + e.X;
                            ppControl.Width = ppControl.Width - e.X;
                            break;
                        case 8:
                            ppControl.Width = e.X;
                            break;
                        default:
                            break;
                    }
                }
            }
            // Runs after every move, selected or not.
            SetCursor();
        }

        /// <summary>
        /// 按键函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pControl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Control)
            {
                // Sets the page-wide flag that pControl_Click reads to choose multi-selection.
                OwverPage._Ctrl = true;
            }
        }

        /// <summary>
        /// 按键函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pControl_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Cleared once a key is released without Ctrl held.
            if (!e.Control)
            {
                OwverPage._Ctrl = false;
            }
        }

        /// <summary>
        /// 鼠标离开是改变光标指向
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pControl_MouseLeave(object sender, EventArgs e)
        {
            ppControl.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 鼠标按响函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ppControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) //   鼠标左键： 拖动位置    鼠标右键： 移动改变大小
            {
                // An undo snapshot is taken on every left press; ppControl_MouseUp drops it again
                // if nothing moved.
                SystemPara.StaticVar.PProject.pageOperate.UndoAdd();
                bX = e.X;//捕获鼠标按下的绝对位置X
                // The start position and size are kept so the release can tell whether anything
                // changed.
                bL = this.pControl.Left;
                bT = this.pControl.Top;
                bSize = this.pControl.Size;
                bY = e.Y;//捕获鼠标按下的绝对位置Y
            }
            else if (e.Button == MouseButtons.Right)  //   鼠标右键           
            {
                if (ppControl.ContextMenuStrip != null)
                {
                    // The clear-image item goes into the page's shared menu only while this
                    // control has focus. Leave removes it again.
                    if (ppControl.Focused)
                    {
                        ppControl.ContextMenuStrip.Items.Add(Item);
                    }
                }
            }
        }

        /// <summary>
        /// 失去焦点函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ppControl_Leave(object sender, EventArgs e)
        {
            if (ppControl.ContextMenuStrip != null)
            {
                ppControl.ContextMenuStrip.Items.Remove(Item);
            }
        }

        /// <summary>
        /// 清除图片函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ClearImage(object sender, EventArgs e)
        {
            this.ppControl.BackgroundImage = null;
            this._PImage = null;
        }
        /// <summary>
        /// 鼠标释放函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ppControl_MouseUp(object sender, MouseEventArgs e)
        {
            // If neither the position nor the size changed, the snapshot pushed in MouseDown is
            // popped and disposed together with its controls. This way a plain click leaves no undo
            // entry.
            if (bL == this.pControl.Left && bT == this.pControl.Top && bSize == this.pControl.Size)
            {
                // Only a left-button release pops, and only while the stack has entries.
                if (e.Button == MouseButtons.Left && SystemPara.StaticVar.PProject.pageOperate.UndoStack.Count > 0)
                {
                    DockWindow.PageWindow page = SystemPara.StaticVar.PProject.pageOperate.UndoStack.Pop();
                    for (int i = 0; i < page.ControlList.Count; i++)
                    {
                        // For each control in the snapshot page, the child is disposed and then
                        // the wrapper; the page goes last, once its list is empty.
                        page.ControlList[i].pControl.Dispose();
                        page.ControlList[i].Dispose();
                    }
                    page.ControlList.Clear();
                    page.Dispose();
                }
            }
            // Runs on every release, moved or not, with the child and its parent panel.
            this.MaxBorder(this.pControl, this.pControl.Parent);
        }
        #endregion
        //当控件重修后，防止太大，太小，控件无法拖动
        void ppControl_SizeChanged(object sender, EventArgs e)
        {
            // Clamping through the setter fires SizeChanged again, but that second pass finds the
            // minimum met and changes nothing; the minima come from
            // SystemPara.ControlMinSize.ecButton.
            if (宽度 < SystemPara.ControlMinSize.ecButton.minWidth)
            {
                宽度 = SystemPara.ControlMinSize.ecButton.minWidth;
            }
            if (高度 < SystemPara.ControlMinSize.ecButton.minHeight)
            {
                高度 = SystemPara.ControlMinSize.ecButton.minHeight;
            }
        }
    }
}
