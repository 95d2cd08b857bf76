/*
 * Wraps a WinForms Button as an editable button element on a page's operation panel. Init hands
 * the inner button to the base class as pControl, and then InitContorlAttr (for a new element) or
 * Clone (for a copy) attaches it to a PageWindow, that page's panel and its context menu. The
 * mouse handlers select, drag and resize the button. MouseDown calls UndoAdd, and MouseUp pops the
 * undo stack again when nothing changed. The Chinese-named properties forward to the inner button
 * and appear in the property grid, and SaveXComponent writes them and the event list to XML.
 * Selection state is shared through StaticVar.PProject.SelectList and StaticVar.propertyView.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Xml;
using ZenviTo.全局和基类.NewFolder1;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;

namespace ZenviTo.Controls
{
    /// <summary>
    /// A page element whose visible part is the Button in ppControl, not this component itself.
    /// </summary>
    public class ECButton : ControlBase
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The real button on the panel. All property getters and setters read or write it, and
        /// Init also stores it in the base pControl, so base-class code and the group drag loop act
        /// on this same instance.
        /// </summary>
        private Button ppControl;


        #region 组件设计器生成的代码
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates ppControl and wires its eight event handlers. It must run before Init, which
        /// reads ppControl. The 75x23 size set here is replaced by the 50x50 set in Init.
        /// </summary>
        private void InitializeComponent()
        {
            this.ppControl = new System.Windows.Forms.Button();
            this.ppControl.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ppControl.Location = new System.Drawing.Point(0, 0);
            this.ppControl.Name = "ppControl";
            this.ppControl.Size = new System.Drawing.Size(75, 23);
            this.ppControl.TabIndex = 0;
            this.ppControl.Text = "button1";
            this.ppControl.UseVisualStyleBackColor = true;
            this.ppControl.MouseLeave += new System.EventHandler(this.pControl_MouseLeave);
            this.ppControl.Paint += new System.Windows.Forms.PaintEventHandler(this.pControl_Paint);
            this.ppControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pControl_MouseMove);
            this.ppControl.Click += new System.EventHandler(this.pControl_Click);
            this.ppControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.pControl_KeyUp);
            this.ppControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ppControl_MouseDown);
            this.ppControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ppControl_MouseUp);
            this.ppControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pControl_KeyDown);
        }


        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public ECButton()
        {
            InitializeComponent();
            // Init must come after InitComponent so that pControl gets the created button rather
            // than null.
            Init();
            // The size handler is attached after Init, so the 50x50 size from Init is not checked
            // against the minimums at construction.
            this.ppControl.SizeChanged += new EventHandler(ppControl_SizeChanged);

        }

        /// <summary>
        /// Clamps width and height up to the minimums in SystemPara.ControlMinSize.ecButton after
        /// any resize, whether it comes from dragging or from a property set. Setting 宽度 or 高度 here
        /// raises SizeChanged again, but the value then equals the minimum, so the second pass
        /// changes nothing.
        /// </summary>
        void ppControl_SizeChanged(object sender, EventArgs e)
        {
            if (this.宽度 < SystemPara.ControlMinSize.ecButton.minWidth)
            {
                this.宽度 = SystemPara.ControlMinSize.ecButton.minWidth;
            }

            if (this.高度 < SystemPara.ControlMinSize.ecButton.minHeight)
            {
                this.高度 = SystemPara.ControlMinSize.ecButton.minHeight;
            }
        }

        /// <summary>
        /// Designer constructor: registers with the container first, then does the same setup as
        /// the parameterless constructor.
        /// </summary>
        public ECButton(System.ComponentModel.IContainer container)
        {
            ///
            /// Windows 窗体设计器支持所必需的
            ///
            container.Add(this);

            InitializeComponent();

            Init();
            this.ppControl.SizeChanged += new EventHandler(ppControl_SizeChanged);
        }

        #region 自定义函数及属性

        /// <summary>
        /// 初始化函数，装配基类的控件对象
        /// </summary>
        private void Init()
        {
            // The base class works through pControl, so it must point at the same Button that the
            // properties here use.
            this.pControl = this.ppControl;
            pControl.Size = new Size(50, 50);
        }

        /// <summary>
        /// 元件参数初始化
        /// </summary>
        public override void InitContorlAttr(PageWindow page, byte iID, string sName, byte byClass, int pLeft, int pTop)
        {
            //首先，控件在用户编辑窗口的操作面板上，要有一个位置
            this.OwverPage = page;
            // Takes the name and ID as given. Any uniqueness check is left to the caller, unlike
            // Clone.
            _Name = sName;
            _ID = iID;
            // _Value is read from the ID property after _ID has been assigned.
            _Value = this.ID;
            _Class = byClass;
            this.ppControl.Top = pTop;
            this.ppControl.Left = pLeft;
            // Parenting to the page's OperPanel is what puts the button on the editing surface.
            this.ppControl.Parent = OwverPage.OperArea.OperPanel;
            this.ppControl.ContextMenuStrip = OwverPage.OperArea.ppMenu;
        }

        /// <summary>
        /// 元素克隆
        /// </summary>
        /// <param name="page">目标页面</param>
        /// <param name="soucControl">原始控件</param>
        public override void Clone(PageWindow page, ControlBase soucControl)
        {
            // The cast throws InvalidCastException if the source is not an ECButton.
            ECButton ecbutton = (ECButton)soucControl;
            this.OwverPage = page;
            // The parent is set before the properties are copied, so each copied position and size
            // applies to a button that is already on the target panel.
            this.ppControl.Parent = OwverPage.OperArea.OperPanel;
            this.ppControl.ContextMenuStrip = OwverPage.OperArea.ppMenu;
            this.字体 = ecbutton.字体;
            // Keeps the source's ID when the target page accepts it, and otherwise asks the page
            // for a new one.
            if (OwverPage.CheckVaildControlID(ecbutton._ID))
            {
                this._ID = ecbutton._ID;
            }
            else
            {
                this._ID = OwverPage.getVaildControlID();
            }
            Random random = new Random();
            if (OwverPage.CheckVaildControlName(ecbutton.名称))
            {
                this._Name = ecbutton._Name;
            }
            else
            {
                // When the name is not accepted, a random non-negative integer is appended. For
                // example, "btn" might become "btn1804289383".
                this._Name = ecbutton._Name + Convert.ToString(random.Next());
            }
            this._Value = ecbutton._Value;
            this._Class = ecbutton._Class;
            this.使能 = ecbutton.使能;
            this.可视 = ecbutton.可视;
            // The 横坐标 and 纵坐标 setters do nothing while this instance's bLocked is set, so a locked
            // clone keeps its current position.
            this.横坐标 = ecbutton.横坐标;
            this.纵坐标 = ecbutton.纵坐标;
            // Setting width and height raises SizeChanged, so values below the minimums are raised
            // to them.
            this.宽度 = ecbutton.宽度;
            this.高度 = ecbutton.高度;
            this.图片 = ecbutton.图片;
            this.前景色 = ecbutton.前景色;
            this.背景色 = ecbutton.背景色;
            this.标题 = ecbutton.标题;
            this.图片位置 = ecbutton.图片位置;


            // Registers the clone in the target page's control list only after all its fields are
            // set.
            OwverPage.ControlList.Add(this);

            // Rebuilds the event list as new EventBase objects, so the clone's list holds no
            // EventBase shared with the source.
            eventList.Clear();
            foreach (EventBase ed in ecbutton.eventList)
            {
                EventBase newEvent = new EventBase();
                newEvent.ID = ed.ID;
                newEvent.eventName = ed.eventName;
                newEvent.eventData = ed.eventData;
                eventList.Add(newEvent);
            }
        }

        #region 保存

        /// <summary>
        /// 将元素按照页元素类描述保存到页容器组件中
        /// </summary>
        /// <param name="xmlDoc">xml对象</param>
        /// <param name="XRoot">xml根元素</param>
        public override void SaveXComponent(XmlDocument xmlDoc, XmlElement XRoot, String imagePath)
        {
            // The base class writes first, and then this element is appended to XRoot after
            // whatever the base added.
            base.SaveXComponent(xmlDoc, XRoot, imagePath);
            //保存控件特有的一些属性
            //首先处理控件类及控件一些公共属性
            XmlElement controlNode = xmlDoc.CreateElement("Compoenent");
            // The element name "Compoenent" and these attribute names are written exactly as
            // shown, so any reader must match them.
            controlNode.SetAttribute("类别", this._Class.ToString());
            controlNode.SetAttribute("名称", this._Name);
            controlNode.SetAttribute("ID", this._ID.ToString());
            controlNode.SetAttribute("值", this._Value.ToString());
            //控件属性值节点
            XmlElement attributeNode = xmlDoc.CreateElement("PropertyList");
            // Items are appended below in PropertyID order 3 to 14. Each Item carries the display
            // name and the numeric ID.
            controlNode.AppendChild(attributeNode);
            //1.1    宽度属性
            XmlElement pNode = xmlDoc.CreateElement("Item");
            pNode.SetAttribute("Name", "宽度");
            pNode.SetAttribute("PropertyID", "3");
            pNode.InnerText = this.宽度.ToString();
            attributeNode.AppendChild(pNode);
            //1.2    高度属性值
            pNode = xmlDoc.CreateElement("Item");
            pNode.SetAttribute("Name", "高度");
            pNode.SetAttribute("PropertyID", "4");
            pNode.InnerText = this.高度.ToString();
            attributeNode.AppendChild(pNode);
            //1.3     横坐标属性节点
            pNode = xmlDoc.CreateElement("Item");
            pNode.SetAttribute("Name", "横坐标");
            pNode.SetAttribute("PropertyID", "5");
            pNode.InnerText = this.横坐标.ToString();
            attributeNode.AppendChild(pNode);
            //1.4 纵坐标属性节点
            pNode = xmlDoc.CreateElement("Item");
            pNode.SetAttribute("Name", "纵坐标");
            pNode.SetAttribute("PropertyID", "6");
            pNode.InnerText = this.纵坐标.ToString();
            attributeNode.AppendChild(pNode);
            // 1.5按钮使能属性
            pNode = xmlDoc.CreateElement("Item");
            pNode.SetAttribute("Name", "使能");
            pNode.SetAttribute("PropertyID", "7");
            // Writes the stored initial enabled state, not the inner button's Enabled.
            pNode.InnerText = this.使能.ToString();
            attributeNode.AppendChild(pNode);
            //1.6 按钮可视属性
            pNode = xmlDoc.CreateElement("Item");
            pNode.SetAttribute("Name", "可视");
            pNode.SetAttribute("PropertyID", "8");
            pNode.InnerText = this.可视.ToString();
            attributeNode.AppendChild(pNode);
            //1.7 背景色属性
            pNode = xmlDoc.CreateElement("Item");
            pNode.SetAttribute("Name", "背景色");
            pNode.SetAttribute("PropertyID", "9");
            // Colours are stored as a signed ARGB integer. For example, opaque white is written as
            // -1.
            pNode.InnerText = this.背景色.ToArgb().ToString();
            attributeNode.AppendChild(pNode);
            //1.8图片属性
            pNode = xmlDoc.CreateElement("Item");
            pNode.SetAttribute("Name", "图片");
            pNode.SetAttribute("PropertyID", "10");
            if (this.图片 != null)
            {
                // The image file name is built from the page ID and this control's ID. Page 2 and
                // control 7 give "2_7_1.Image".
                pNode.InnerText = this.OwverPage.ID + "_" + this._ID + "_1.Image";

                //将图片保存
                String imageFsPath = System.IO.Path.Combine(StaticVar.PProject.prjPosition, StaticVar.PProject.prjName);
                imageFsPath = System.IO.Path.Combine(imageFsPath, imagePath);
                // The full path is project position, project name, imagePath and the file name,
                // joined in that order.
                imageFsPath = System.IO.Path.Combine(imageFsPath, pNode.InnerText);

                Bitmap tmpBitmap = new Bitmap(this.图片, new Size(this.宽度, this.高度));
                tmpBitmap.Dispose();

                // Writes the original image in its own RawFormat at its own size.
                this.图片.Save(imageFsPath, this.图片.RawFormat);
            }

            // When there is no image, the Item is still written, with empty text.
            attributeNode.AppendChild(pNode);
            //1.9 图片位置属性
            pNode = xmlDoc.CreateElement("Item");
            pNode.SetAttribute("Name", "图片位置");
            pNode.SetAttribute("PropertyID", "11");
            // Written as the enum name, for example "MiddleLeft".
            pNode.InnerText = this.ppControl.ImageAlign.ToString();
            attributeNode.AppendChild(pNode);
            //1.10 按钮标题
            pNode = xmlDoc.CreateElement("Item");
            pNode.SetAttribute("Name", "标题");
            pNode.SetAttribute("PropertyID", "12");
            pNode.InnerText = this.ppControl.Text;
            attributeNode.AppendChild(pNode);
            //1.11 按钮字体属性
            pNode = xmlDoc.CreateElement("Item");
            pNode.SetAttribute("Name", "字体");
            pNode.SetAttribute("PropertyID", "13");
            // Font.ToString output followed by a space and the style name, for example "Bold".
            pNode.InnerText = this.字体.ToString() + " " + this.字体.Style.ToString();
            attributeNode.AppendChild(pNode);
            //1.12 前景色属性
            pNode = xmlDoc.CreateElement("Item");
            pNode.SetAttribute("Name", "前景色");
            pNode.SetAttribute("PropertyID", "14");
            pNode.InnerText = this.前景色.ToArgb().ToString();
            attributeNode.AppendChild(pNode);

            // attributeNode is already a child of controlNode, so XmlNode.AppendChild moves it to
            // the end instead of adding a second PropertyList.
            controlNode.AppendChild(attributeNode);

            //控件事件节点
            XmlElement actionNode = xmlDoc.CreateElement("ActionList");
            // Each event becomes one Item holding its name, its ID and its data text. With no
            // events, an empty ActionList is still written.
            foreach (EventBase vEvent in this.eventList)
            {
                pNode = xmlDoc.CreateElement("Item");
                pNode.SetAttribute("Name", vEvent.eventName);
                pNode.SetAttribute("ActionID", vEvent.ID.ToString());
                pNode.InnerText = vEvent.eventData;
                actionNode.AppendChild(pNode);
            }

            controlNode.AppendChild(actionNode);
            //将控件节点添加到根元素XRoot上
            XRoot.AppendChild(controlNode);
        }

        #endregion
        #endregion

        #region 内部属性和事件

        [Category("控件")]
        [Description("初始状态的使能属性")]
        [Browsable(true)]
        public bool 使能
        {
            get
            {
                return this._Enabled;
            }
            set
            {
                this._Enabled = value;
            }
        }

        [Category("控件")]
        [Description("初始状态的可视属性")]
        [Browsable(true)]
        public bool 可视
        {
            get
            {
                return this._Visible;
            }
            set
            {
                this._Visible = value;
            }
        }

        [Category("外观")]
        [Description("控件可操作区域的宽度")]
        [Browsable(true)]
        public int 宽度
        {
            get
            {
                return this.ppControl.Width;
            }
            set
            {
                // Raises SizeChanged, so the minimum width is enforced.
                this.ppControl.Width = value;
            }
        }

        [Category("外观")]
        [Description("控件可操作区域的高度")]
        [Browsable(true)]
        public int 高度
        {
            get
            {
                return this.ppControl.Height;
            }
            set
            {
                this.ppControl.Height = value;
            }
        }

        [Category("位置")]
        [Description("控件左上角X坐标")]
        [Browsable(true)]
        public int 横坐标
        {
            get
            {
                return this.ppControl.Left;
            }
            set
            {
                // Silently ignores the new value while the control is locked, both from the
                // property grid and from Clone.
                if (!this.bLocked)
                {
                    this.ppControl.Left = value;
                }
            }
        }

        [Category("位置")]
        [Description("控件左上角Y坐标")]
        [Browsable(true)]
        public int 纵坐标
        {
            get
            {
                return this.ppControl.Top;
            }
            set
            {
                // Same lock rule as 横坐标.
                if (!this.bLocked)
                {
                    this.ppControl.Top = value;
                }
            }
        }

        [Category("外观")]
        [Description("按钮的图片")]
        [Browsable(true)]
        public Image 图片
        {
            get
            {
                return this.ppControl.Image;
            }
            set
            {
                this.ppControl.Image = value;
            }
        }

        [Category("图片")]
        [Description("图片在按钮的位置")]
        [Browsable(true)]
        public ContentAlignment 图片位置
        {
            get
            {
                return this.ppControl.ImageAlign;
            }
            set
            {
                this.ppControl.ImageAlign = value;
            }
        }


        [Category("外观")]
        [Description("页面无背景图形时使用的背景颜色")]
        [Browsable(true)]
        public Font 字体
        {
            get
            {
                return this.ppControl.Font;
            }
            set
            {
                this.ppControl.Font = value;
            }
        }

        [Category("外观")]
        [Description("页面字体使用的默认颜色")]
        [Browsable(true)]
        public Color 前景色
        {
            get
            {
                return this.ppControl.ForeColor;
            }
            set
            {
                this.ppControl.ForeColor = value;
            }
        }

        [Category("外观")]
        [Description("按钮文字")]
        [Editor(typeof(myeditorTextBox), typeof(UITypeEditor))]
        public String 标题
        {
            get
            {
                return this.ppControl.Text;
            }
            set
            {
                this.ppControl.Text = value;
            }
        }

        [Category("外观")]
        [Description("控件背景的颜色")]
        [Browsable(true)]
        public Color 背景色
        {
            get
            {
                return this.ppControl.BackColor;
            }
            set
            {
                this.ppControl.BackColor = value;
            }
        }

        #endregion

        #region 控件内部操作事件
        /// <summary>
        /// Draws editor overlays on top of the button's own painting: a red frame when selected,
        /// "L" when locked, the ID in blue and the value in green. The pen, font and format are
        /// disposed at the end of each paint.
        /// </summary>
        private void pControl_Paint(object sender, PaintEventArgs e)
        {
            Pen myPen = new Pen(Brushes.Red);
            Font myfont = new Font("Arial", 7);
            PointF myPoint = new PointF(2, 2);
            StringFormat myTf = new StringFormat();
            // Far alignment makes the X set below the right edge of the text, so the ID and value
            // sit right-aligned against the border.
            myTf.Alignment = StringAlignment.Far;
            if (this.bSelected)
            {
                myPen.Width = 2;
                // A 2-pixel red frame inset by one pixel. On a 50x50 button it is drawn at (1,1)
                // with size 48x48.
                e.Graphics.DrawRectangle(myPen, 1, 1, this.ppControl.Width - 2, this.ppControl.Height - 2);
            }
            if (this.bLocked)
            {
                e.Graphics.DrawString("L", myfont, Brushes.Red, myPoint);
            }
            if (this.bShowID)
            {
                myPoint.X = this.ppControl.Width - 2;
                e.Graphics.DrawString(this._ID.ToString(), myfont, Brushes.Blue, myPoint, myTf);
            }
            if (this.bShowValue)
            {
                myPoint.X = this.ppControl.Width - 2;
                // On a 50x50 button the value is anchored at (48,38), about one text line above
                // the bottom edge. The ID sits at (48,2).
                myPoint.Y = this.ppControl.Height - 2 - 10;
                e.Graphics.DrawString(this._Value.ToString(), myfont, Brushes.Green, myPoint, myTf);
            }
            myPen.Dispose();
            myfont.Dispose();
            myTf.Dispose();
        }

        private void pControl_Click(object sender, EventArgs e)
        {
           
            // SetValue runs before the selection toggle on every click.
            SetValue();
            ppControl.Focus();
            // Each click flips the selection. Clicking a selected button deselects it.
            this.bSelected = !this.bSelected;
            // _Ctrl is set and cleared by the KeyDown and KeyUp handlers below. While it is set,
            // clicks build a multi-selection, and the property grid shows every selected control
            // at once.
            if (this.OwverPage._Ctrl)
            {
                if (this.bSelected)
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
                // Without Ctrl, every other control is deselected and the shared list is rebuilt
                // to hold at most this control. When this button ends up unselected, the grid
                // falls back to the page's OperArea.
                this.OwverPage.ClearAllSeleted(this);
                StaticVar.PProject.SelectList.Clear();
                if (bSelected)
                {
                    StaticVar.PProject.SelectList.Add(this);
                    StaticVar.propertyView.propertyGrid1.SelectedObject = this;
                }
                else
                {
                    StaticVar.propertyView.propertyGrid1.SelectedObject = this.OwverPage.OperArea;
                }
            }
            // Repaints at once so the red selection frame appears or disappears.
            pControl.Refresh();
        }

        /// <summary>
        /// 处理鼠标在控件上起作用时的规则
        /// </summary>
        private void pControl_MouseMove(object sender, MouseEventArgs e)
        {
            // Only a selected button reacts to the mouse. Unselected buttons just get SetCursor at
            // the end.
            if (bSelected)
            {
                // While no left button is held, the pointer is hit-tested against a 3-pixel border
                // band, and the result is kept in iOperFX for the next drag. Codes: 1 top-left, 2
                // bottom-right, 3 bottom-left, 4 top-right, 5 top, 6 bottom, 7 left, 8 right, 0
                // move. For example, on a 50x50 button the point (48,1) has X >= 47 and Y < 3, so
                // it gives code 4.
                if (e.Button != MouseButtons.Left)
                {
                    //先判断鼠标的动作
                    iOperFX = 0;
                    //判断在左上角
                    if ((e.X < 3) && (e.Y < 3))
                    {
                        iOperFX = 1;
                        ppControl.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
                    }
                    else if ((e.X >= ppControl.Width - 3) && (e.Y >= ppControl.Height - 3))
                    {
                        iOperFX = 2;
                        ppControl.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
                    }
                    else if ((e.X < 3) && (e.Y >= ppControl.Height - 3))
                    {
                        iOperFX = 3;
                        ppControl.Cursor = System.Windows.Forms.Cursors.SizeNESW;
                    }
                    else if ((e.X >= ppControl.Width - 3) && (e.Y < 3))
                    {
                        iOperFX = 4;
                        ppControl.Cursor = System.Windows.Forms.Cursors.SizeNESW;
                    }
                    else if ((e.X >= 3) && (e.X < ppControl.Width - 3) && (e.Y < 3))
                    {
                        iOperFX = 5;
                        ppControl.Cursor = System.Windows.Forms.Cursors.SizeNS;
                    }
                    else if ((e.X >= 3) && (e.X < ppControl.Width - 3) && (e.Y >= ppControl.Height - 3))
                    {
                        iOperFX = 6;
                        ppControl.Cursor = System.Windows.Forms.Cursors.SizeNS;
                    }
                    else if ((e.X < 3) && (e.Y >= 3) && (e.Y < ppControl.Height - 3))
                    {
                        iOperFX = 7;
                        ppControl.Cursor = System.Windows.Forms.Cursors.SizeWE;
                    }
                    else if ((e.X >= ppControl.Width - 3) && (e.Y >= 3) && (e.Y < ppControl.Height - 3))
                    {
                        iOperFX = 8;
                        ppControl.Cursor = System.Windows.Forms.Cursors.SizeWE;
                    }
                    else
                    {
                        ppControl.Cursor = System.Windows.Forms.Cursors.SizeAll;
                    }
                }
                // Uses the code from the last hover, so a drag keeps its mode even if the pointer
                // leaves the border band.
                if (e.Button == MouseButtons.Left)
                {
                    //判断左键，就拖动控件或改变控件大小
                    switch (iOperFX)
                    {
                        //拖动控件
                        case 0:
                            // The coordinates are relative to the button, which moves with the
                            // pointer, so e - b is the step since the last event. Pressing at
                            // (10,10) and moving to (14,12) shifts every selected, unlocked
                            // control by (4,2).
                            if (StaticVar.PProject.SelectList.Count > 0)
                            {
                                foreach (ControlBase control in StaticVar.PProject.SelectList)
                                {
                                    if (control.bSelected && !control.bLocked)
                                    {
                                        control.pControl.Top += e.Y - bY;
                                        control.pControl.Left += e.X - bX;
                                    }
                                }

                            }
                            else
                            {
                                ppControl.Top += e.Y - bY;
                                ppControl.Left += e.X - bX;
                            }
                            break;
                        //改变控件大小
                        //左上角
                        case 1:
                            if (bLocked) break;
                            // e.X and e.Y are relative to the current top-left corner, so moving
                            // that corner and shrinking by the same amount keeps the opposite
                            // edges fixed. For e.X = -5, Left drops by 5 and Width grows by 5.
                            ppControl.Top += e.Y;
                            ppControl.Left += e.X;
                            ppControl.Height -= e.Y;
                            ppControl.Width -= e.X;
                            break;
                        //右下角
                        case 2:
                            // For corners and edges that do not move the top-left corner, the new
                            // size is simply the pointer's position inside the button.
                            ppControl.Height = e.Y;
                            ppControl.Width = e.X;
                            break;
                        //左下角
                        case 3:
                            if (bLocked) break;
                            ppControl.Left += e.X;
                            ppControl.Height = e.Y;
                            ppControl.Width -= e.X;
                            break;
                        //右上角
                        case 4:
                            if (bLocked) break;
                            ppControl.Top += e.Y;
                            ppControl.Height -= e.Y;
                            ppControl.Width = e.X;
                            break;
                        //左边
                        case 7:
                            if (bLocked) break;
                            ppControl.Left += e.X;
                            ppControl.Width -= e.X;
                            break;
                        //右边
                        case 8:
                            ppControl.Width = e.X;
                            break;
                        //上边
                        case 5:
                            if (bLocked) break;
                            ppControl.Top += e.Y;
                            ppControl.Height -= e.Y;
                            break;
                        //下边
                        case 6:
                            ppControl.Height = e.Y;
                            break;
                    }
                }

            }
            // Runs on every move, whether or not the button is selected.
            SetCursor();
        }

        private void pControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                // Records Ctrl on the page, where pControl_Click reads it to choose
                // multi-selection.
                OwverPage._Ctrl = true;
            }
        }
        private void pControl_KeyUp(object sender, KeyEventArgs e)
        {
            // Clears the flag only once a key is released with Ctrl no longer held.
            if (!e.Control)
            {
                OwverPage._Ctrl = false;
            }
        }

        private void pControl_MouseLeave(object sender, EventArgs e)
        {
            (sender as Control).Cursor = Cursors.Default;
        }

        private void ppControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // An undo snapshot is taken before any move, and bL, bT and bSize record the start
                // position and size so MouseUp can tell whether the button moved or was resized.
                StaticVar.PProject.pageOperate.UndoAdd();
                // bX and bY are the press point in button coordinates. The move case in MouseMove
                // subtracts them to get each drag step.
                this.bX = e.X;
                this.bL = this.pControl.Left;
                this.bT = this.pControl.Top;
                this.bSize = this.pControl.Size;
                this.bY = e.Y;
            }
        }

        private void ppControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.bL == this.pControl.Left && this.bT == this.pControl.Top && this.bSize == this.pControl.Size && e.Button==System.Windows.Forms.MouseButtons.Left)
            {
                // Position and size are unchanged since the press, so the snapshot that MouseDown
                // pushed is taken back off and disposed, and a plain click leaves no undo entry.
                PageWindow page = StaticVar.PProject.pageOperate.UndoStack.Pop();
                foreach (ControlBase control in page.ControlList)
                {
                    // Both the inner control and the wrapper of each snapshot control are disposed
                    // before the snapshot page is disposed.
                    control.pControl.Dispose();
                    control.Dispose();
                }
                page.ControlList.Clear();
                page.Dispose();
            }
            // Called after every mouse release, with the button and its current parent.
            MaxBorder(this.pControl, this.pControl.Parent);
        }
        #endregion
    }
}
