/*
 * Defines two design-surface controls for a page editor, ECFunction and ECBrowser. Each derives
 * from ControlBase and wraps one inner WinForms control, ppControl, which it hands to the base as
 * pControl. After construction, a control gets its page, name, ID and position from
 * InitContorlAttr when dropped fresh, or from Clone when copied from another instance; both attach
 * the inner control to the page's OperPanel and context menu. SaveXComponent writes the current
 * state as a Compoenent XML element with a PropertyList and an ActionList. The mouse and key
 * handlers share the page's _Ctrl flag, the project's SelectList and the property grid to run
 * selection, dragging and, for ECBrowser, resizing, pushing an undo snapshot on each left press
 * and popping it when the release finds nothing changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;

namespace ZenviTo.Controls
{
    /// <summary>
    /// ECFunction is a 50 by 50 image box whose saved state is its name, ID, value, class, position
    /// and events; it can be dragged, but no code in it changes its size.
    /// </summary>
    [Serializable]
    public class ECFunction : ControlBase
    {
        #region<构造函数>

        /// <summary>
        /// InitializeComponent must run before Init, because Init copies the freshly created
        /// ppControl into the base's pControl; in the other order pControl would be set to null.
        /// </summary>
        public ECFunction()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The component registers with the designer container first, then follows the same
        /// InitializeComponent-then-Init order as the parameterless constructor.
        /// </summary>
        public ECFunction(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Points the base class's pControl at the inner control, so base code and the shared drag
        /// loop, which work through pControl, move the visible ppControl.
        /// </summary>
        private void Init()
        {
            //重载控件属性
            pControl = ppControl;

        }

        #endregion

        #region<方法>

        /// <summary>
        /// 初始化控件属性，从工具箱拖一个控件时
        /// </summary>
        /// <param name="sName"></param>
        /// <param name="byID"></param>
        /// <param name="byClass"></param>
        /// <param name="pLeft"></param>
        /// <param name="pTop"></param>
        public override void InitContorlAttr(PageWindow page, byte iID, string sName, byte byClass, int pLeft, int pTop)
        {
            // Sets up a control freshly placed from the toolbox: the page becomes its owner, name,
            // ID and class come straight from the arguments, and pLeft/pTop position the inner
            // control. Until the Parent assignment below, ppControl sits in no window and is not
            // shown on the page.
            this.OwverPage = page;
            this._Name = sName;
            this._ID = iID;
            this._Value = ID;
            this._Class = byClass;

            this.ppControl.Top = pTop;
            this.ppControl.Left = pLeft;

            // With OperPanel as parent, Top and Left are relative to that panel, and the page's
            // ppMenu becomes this control's right-click menu.
            ppControl.Parent = OwverPage.OperArea.OperPanel;
            this.ppControl.ContextMenuStrip = OwverPage.OperArea.ppMenu;

        }

        /// <summary>
        /// 克隆控件
        /// </summary>
        /// <param name="source"></param>
        public override void Clone(PageWindow page, ControlBase soucControl)
        {
            // Copies another ECFunction into this new instance on page; the cast throws
            // InvalidCastException if soucControl is another type. Parent and menu are set first,
            // then ID and name are resolved against the page, then values and position are copied,
            // and only then is the copy registered in the page's ControlList.
            ECFunction source = (ECFunction)soucControl;
            OwverPage = page;

            ppControl.Parent = OwverPage.OperArea.OperPanel;
            this.ppControl.ContextMenuStrip = OwverPage.OperArea.ppMenu;


            // The source ID is reused when the page's CheckVaildControlID accepts it; otherwise
            // the page supplies one from getVaildControlID.
            if (OwverPage.CheckVaildControlID(source._ID))
            {
                _ID = source._ID;
            }
            else
            {
                _ID = OwverPage.getVaildControlID();
            }
            // A new Random is created on each call and drawn from at most once, for the name
            // suffix.
            Random rand = new Random();//产生一个随机对象
            //如果新控件名称 已经存在，然后重新起一个名字
            if (OwverPage.CheckVaildControlName(source.名称) == false)
            {
                // When the name check fails, the suffix is the decimal text of rand.Next(), a
                // non-negative int: a source named Fn1 with a draw of 4711 yields Fn14711.
                _Name = source._Name + Convert.ToString(rand.Next());
            }
            else
            {
                _Name = source._Name;
            }
            this._Value = source._Value;
            this._Class = source._Class;

            // These go through the property setters, so the coordinates are copied only while this
            // control's bLocked is false; otherwise ppControl keeps its current Top and Left.
            横坐标 = source.横坐标;
            纵坐标 = source.纵坐标;
            OwverPage.ControlList.Add(this);

            // The event list is cleared and rebuilt with a new EventBase per source entry, so the
            // copy's list and entries are separate objects from the source's; only ID, eventName
            // and eventData carry over.
            eventList.Clear();
            EventBase newEvent;
            foreach (EventBase eBase in source.eventList)
            {
                newEvent = new EventBase();
                newEvent.ID = eBase.ID;
                newEvent.eventName = eBase.eventName;
                newEvent.eventData = eBase.eventData;

                eventList.Add(newEvent);
            }

        }
        /// <summary>
        /// 保存控件为XML的格式
        /// </summary>
        /// <param name="XRoot"></param>
        public override void SaveXComponent(XmlDocument xmlDoc, XmlElement XRoot, string imagePath)
        {
            // The base's version runs first with the same arguments; this override then builds one
            // Compoenent element carrying class, name, ID and value as attributes.
            base.SaveXComponent(xmlDoc, XRoot, imagePath);
            XmlElement xmlElem = xmlDoc.CreateElement("Compoenent");
            xmlElem.SetAttribute("类别", _Class.ToString());
            xmlElem.SetAttribute("名称", _Name);
            xmlElem.SetAttribute("ID", _ID.ToString());
            xmlElem.SetAttribute("值", _Value.ToString());

            // PropertyList holds one Item per saved property, each with Name and PropertyID
            // attributes and the value as text; here only the two coordinates, read through their
            // getters even while the control is locked.
            XmlElement xmlChildElem = xmlDoc.CreateElement("PropertyList");

            xmlElem.AppendChild(xmlChildElem);

            XmlElement XItem;

            XItem = xmlDoc.CreateElement("Item");
            XItem.SetAttribute("Name", "横坐标");
            XItem.SetAttribute("PropertyID", "5");
            XItem.InnerText = 横坐标.ToString();
            xmlChildElem.AppendChild(XItem);

            XItem = xmlDoc.CreateElement("Item");
            XItem.SetAttribute("Name", "纵坐标");
            XItem.SetAttribute("PropertyID", "6");
            XItem.InnerText = 纵坐标.ToString();
            xmlChildElem.AppendChild(XItem);

            // Appending PropertyList a second time leaves a single copy, because
            // XmlNode.AppendChild first removes a node that already has a parent; it stays ahead
            // of ActionList.
            xmlElem.AppendChild(xmlChildElem);

            // ActionList gets one Item per eventList entry, in list order; an empty eventList
            // writes an empty ActionList.
            XmlElement XAction = xmlDoc.CreateElement("ActionList");

            foreach (EventBase eBase in eventList)
            {
                XItem = xmlDoc.CreateElement("Item");
                XItem.SetAttribute("Name", eBase.eventName);
                XItem.SetAttribute("ActionID", eBase.ID.ToString());
                XItem.InnerText = eBase.eventData;
                XAction.AppendChild(XItem);
            }

            xmlElem.AppendChild(XAction);

            // The element reaches XRoot only here, once it is complete.
            XRoot.AppendChild(xmlElem);
        }


        #region<属性>
        /// <summary>
        /// While bLocked is set the setter ignores new values, but the getter still reads
        /// ppControl.Left, so the property grid shows the real position.
        /// </summary>
        [Category("位置"), Description("控件左上角X坐标"), Browsable(true)]
        public int 横坐标
        {
            set
            {
                if (bLocked == false) { ppControl.Left = value; }

            }
            get { return ppControl.Left; }
        }
        /// <summary>
        /// Same locking rule as 横坐标, applied to ppControl.Top.
        /// </summary>
        [Category("位置"), Description("控件左上角Y坐标"), Browsable(true)]
        public int 纵坐标
        {
            set
            {
                if (bLocked == false) { ppControl.Top = value; }
            }
            get { return ppControl.Top; }
        }


        #endregion

        #region<事件>

        /// <summary>
        /// Draws editor overlays on top of the inner control's own painting, in this order: a
        /// 2-pixel red frame inset by 1 when selected, a red L at (2,2) when locked, the ID
        /// top-right, the value bottom-right, and last the name in white at the top-left using the
        /// control's font.
        /// </summary>
        private void pControl_Paint(object sender, PaintEventArgs e)
        {
            Pen pen = new Pen(Brushes.Red);
            Font mfont = new Font("Arial", 7);
            PointF pf = new PointF(2, 2);
            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Far;

            if (bSelected)
            {
                pen.Width = 2;
                e.Graphics.DrawRectangle(pen, 1, 1, ppControl.Width - 2, ppControl.Height - 2);
            }
            if (bLocked)
            {
                e.Graphics.DrawString("L", mfont, Brushes.Red, pf);
            }
            if (bShowID)
            {
                // With StringAlignment.Far the text ends at pf.X, so on a 50-pixel-wide control
                // the ID is right-aligned against x = 48.
                pf.X = ppControl.Width - 2;
                e.Graphics.DrawString(_ID.ToString(), mfont, Brushes.Blue, pf, strFormat);
            }
            if (bShowValue)
            {
                pf.X = ppControl.Width - 2;
                // The value line starts 12 pixels above the bottom edge, at y = 38 on a
                // 50-pixel-high control.
                pf.Y = ppControl.Height - 2 - 10;
                e.Graphics.DrawString(_Value.ToString(), mfont, Brushes.Green, pf, strFormat);

            }
            e.Graphics.DrawString(名称, ppControl.Font, Brushes.White, new Point(0, 0));

            // Pen, Font and StringFormat are created on every paint and disposed here; the brushes
            // are shared stock objects and are left alone.
            pen.Dispose();
            mfont.Dispose();
            strFormat.Dispose();
        }

        /// <summary>
        /// Toggles this control's selection. With the page's _Ctrl flag set, the control joins or
        /// leaves the shared SelectList and the grid shows all its members together. Otherwise the
        /// other controls are cleared, the list is rebuilt with this control alone or left empty,
        /// and the grid shows this control or, on deselect, the page's OperArea.
        /// </summary>
        private void pControl_Click(object sender, EventArgs e)
        {
            SetValue();  //设置类型值，用于脚本语言

            // Focus sends keyboard input to the inner control, whose KeyDown and KeyUp handlers
            // maintain _Ctrl.
            ppControl.Focus();

            bSelected = !bSelected;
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

                OwverPage.ClearAllSeleted(this); //清除所有其他控件的选择状态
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
            // Refresh repaints at once, so the red selection frame appears or disappears with the
            // click.
            pControl.Refresh();
        }

        /// <summary>
        /// When selected with no left button held, the cursor shows the move shape. With the left
        /// button down, each selected, unlocked control in SelectList shifts by the pointer's
        /// offset from the press point bX/bY; an empty SelectList moves nothing. Since e.X is
        /// relative to ppControl, which follows the pointer, each event applies only the new step:
        /// pressed at bX = 10, a move to e.X = 14 shifts Left by 4, leaving the pointer again at 10
        /// inside the control.
        /// </summary>
        private void pControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (bSelected)
            {
                if (e.Button != MouseButtons.Left)
                {
                    ppControl.Cursor = Cursors.SizeAll;

                }
                if (e.Button == MouseButtons.Left)
                {
                    if (StaticVar.PProject.SelectList.Count > 0)
                    {
                        foreach (ControlBase tempBase in StaticVar.PProject.SelectList)
                        {
                            if ((tempBase.bSelected == true) && (tempBase.bLocked == false))
                            {
                                tempBase.pControl.Top += e.Y - bY;
                                tempBase.pControl.Left += e.X - bX;
                            }
                        }
                    }
                }
            }
            SetCursor();        //通知大家，现在的坐标是多少

        }

        /// <summary>
        /// Sets the _Ctrl flag that Click reads for multi-selection; it lives on OwverPage, so the
        /// controls of that page share it.
        /// </summary>
        private void pControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control == true)
            {
                OwverPage._Ctrl = true;
            }

        }

        /// <summary>
        /// Clears _Ctrl on any key release that leaves no Ctrl modifier held, including the release
        /// of Ctrl itself.
        /// </summary>
        private void pControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control == false)
            {
                OwverPage._Ctrl = false;
            }
        }

        /// <summary>
        /// Restores the normal cursor after MouseMove switched it to a move or resize shape.
        /// </summary>
        private void pControl_MouseLeave(object sender, EventArgs e)
        {
            ppControl.Cursor = Cursors.Default;
        }

        /// <summary>
        /// A left press pushes an undo snapshot before any drag starts and records the press point
        /// (bX, bY) for MouseMove and the starting Left/Top (bL, bT) for MouseUp.
        /// </summary>
        private void ppControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)	//按下左键移动控件时，应保存操作，可供恢复
            {
                StaticVar.PProject.pageOperate.UndoAdd();
                bX = e.X;
                bL = pControl.Left;
                bT = pControl.Top;
                bY = e.Y;
            }

        }

        private void ppControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Only Left and Top are compared, as this class never resizes. A left release at the
            // starting position counts as a click: the snapshot MouseDown pushed is popped and its
            // page and each control in it are disposed, so no empty undo step remains. MaxBorder
            // runs after every release, click or drag.
            if ((bL == pControl.Left) && (bT == pControl.Top) && (e.Button == MouseButtons.Left))
            {
                PageWindow pg;
                pg = StaticVar.PProject.pageOperate.UndoStack.Pop();
                foreach (ControlBase control in pg.ControlList)
                {
                    control.pControl.Dispose();
                    control.Dispose();
                }
                pg.ControlList.Clear();
                pg.Dispose();
            }
            MaxBorder(this.pControl, pControl.Parent);
        }
        #endregion


        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// ppControl is the element shown on the page; every editor handler in this class is wired
        /// to it, so event coordinates are relative to it.
        /// </summary>
        private FensaToImage ppControl;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is checked for null before disposal; base.Dispose runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the 50 by 50 inner control with a background image loaded from this class's
        /// resources and stretched to fit, and wires the eight editor handlers. No Parent is set
        /// here; InitContorlAttr or Clone supplies it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ECFunction));
            this.ppControl = new FensaToImage();
            this.ppControl.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("ppControl.BackgroundImage")));
            this.ppControl.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.ppControl.Location = new global::System.Drawing.Point(0, 0);
            this.ppControl.Name = "ppControl";
            this.ppControl.Size = new global::System.Drawing.Size(50, 50);
            this.ppControl.TabIndex = 0;
            this.ppControl.MouseLeave += new global::System.EventHandler(this.pControl_MouseLeave);
            this.ppControl.Paint += new global::System.Windows.Forms.PaintEventHandler(this.pControl_Paint);
            this.ppControl.Click += new global::System.EventHandler(this.pControl_Click);
            this.ppControl.MouseMove += new global::System.Windows.Forms.MouseEventHandler(this.pControl_MouseMove);
            this.ppControl.KeyUp += new global::System.Windows.Forms.KeyEventHandler(this.pControl_KeyUp);
            this.ppControl.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.ppControl_MouseDown);
            this.ppControl.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.ppControl_MouseUp);
            this.ppControl.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.pControl_KeyDown);
        }

        #endregion
    }
    #endregion
    #region<网页>
    /// <summary>
    /// ECBrowser wraps an embedded web browser whose size, enabled and visible flags, URL and web
    /// sign-in account and password are cloned and saved along with position and events; when
    /// selected it also offers resize handles along a 3-pixel border.
    /// </summary>
    [Serializable]
    public class ECBrowser : ControlBase
    {

        #region<构造函数>

        /// <summary>
        /// Same InitializeComponent-then-Init order as ECFunction, for the same reason.
        /// </summary>
        public ECBrowser()
        {
            InitializeComponent();
            Init();
        }

        public ECBrowser(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// As in ECFunction, links the base's pControl to the browser host ppControl.
        /// </summary>
        private void Init()
        {
            //重载控件属性
            pControl = ppControl;

        }

        #endregion

        #region<方法>

        /// <summary>
        /// 初始化控件属性，从工具箱拖一个控件时
        /// </summary>
        /// <param name="sName"></param>
        /// <param name="byID"></param>
        /// <param name="byClass"></param>
        /// <param name="pLeft"></param>
        /// <param name="pTop"></param>
        public override void InitContorlAttr(PageWindow page, byte iID, string sName, byte byClass, int pLeft, int pTop)
        {
            // Same placement as ECFunction's version, except that the inner control's Text is also
            // set to the name.
            this.OwverPage = page;
            this._Name = sName;
            this._ID = iID;
            this._Value = ID;
            this._Class = byClass;


            this.ppControl.Text = sName;
            this.ppControl.Top = pTop;
            this.ppControl.Left = pLeft;

            ppControl.Parent = OwverPage.OperArea.OperPanel;
            this.ppControl.ContextMenuStrip = OwverPage.OperArea.ppMenu;

        }

        /// <summary>
        /// 克隆控件
        /// </summary>
        /// <param name="source"></param>
        public override void Clone(PageWindow page, ControlBase soucControl)
        {
            // Follows ECFunction.Clone, but also copies the enabled and visible flags, the size,
            // the URL and both credential strings before registering the copy.
            ECBrowser source = (ECBrowser)soucControl;
            OwverPage = page;

            ppControl.Parent = OwverPage.OperArea.OperPanel;
            this.ppControl.ContextMenuStrip = OwverPage.OperArea.ppMenu;


            if (OwverPage.CheckVaildControlID(source._ID))
            {
                _ID = source._ID;
            }
            else
            {
                _ID = OwverPage.getVaildControlID();
            }
            Random rand = new Random();//产生一个随机对象
            //如果新控件名称 已经存在，然后重新起一个名字
            if (OwverPage.CheckVaildControlName(source.名称) == false)
            {
                _Name = source._Name + Convert.ToString(rand.Next());
            }
            else
            {
                _Name = source._Name;
            }
            this._Value = source._Value;
            this._Class = source._Class;

            使能 = source.使能;
            可视 = source.可视;
            // The coordinate setters respect this control's bLocked, while 宽度 and 高度 are applied
            // unconditionally.
            横坐标 = source.横坐标;
            纵坐标 = source.纵坐标;
            宽度 = source.宽度;
            高度 = source.高度;
            内容 = source.内容;
            验证帐号 = source.验证帐号;
            验证密码 = source.验证密码;
            
            OwverPage.ControlList.Add(this);

            eventList.Clear();
            EventBase newEvent;
            foreach (EventBase eBase in source.eventList)
            {
                newEvent = new EventBase();
                newEvent.ID = eBase.ID;
                newEvent.eventName = eBase.eventName;
                newEvent.eventData = eBase.eventData;

                eventList.Add(newEvent);
            }

        }
        /// <summary>
        /// 保存控件为XML的格式
        /// </summary>
        /// <param name="XRoot"></param>
        public override void SaveXComponent(XmlDocument xmlDoc, XmlElement XRoot, string imagePath)
        {
            // Writes the same Compoenent layout as ECFunction, with PropertyList items for size,
            // position, the two flags, the URL and the two credential strings, each under its own
            // PropertyID attribute.
            base.SaveXComponent(xmlDoc, XRoot, imagePath);
            XmlElement xmlElem = xmlDoc.CreateElement("Compoenent");
            xmlElem.SetAttribute("类别", _Class.ToString());
            xmlElem.SetAttribute("名称", _Name);
            xmlElem.SetAttribute("ID", _ID.ToString());
            xmlElem.SetAttribute("值", _Value.ToString());

            XmlElement xmlChildElem = xmlDoc.CreateElement("PropertyList");

            xmlElem.AppendChild(xmlChildElem);

            XmlElement XItem;

            XItem = xmlDoc.CreateElement("Item");
            XItem.SetAttribute("Name", "宽度");
            XItem.SetAttribute("PropertyID", "3");
            XItem.InnerText = 宽度.ToString();
            xmlChildElem.AppendChild(XItem);

            XItem = xmlDoc.CreateElement("Item");
            XItem.SetAttribute("Name", "高度");
            XItem.SetAttribute("PropertyID", "4");
            XItem.InnerText = 高度.ToString();
            xmlChildElem.AppendChild(XItem);

            XItem = xmlDoc.CreateElement("Item");
            XItem.SetAttribute("Name", "横坐标");
            XItem.SetAttribute("PropertyID", "5");
            XItem.InnerText = 横坐标.ToString();
            xmlChildElem.AppendChild(XItem);

            XItem = xmlDoc.CreateElement("Item");
            XItem.SetAttribute("Name", "纵坐标");
            XItem.SetAttribute("PropertyID", "6");
            XItem.InnerText = 纵坐标.ToString();
            xmlChildElem.AppendChild(XItem);

            XItem = xmlDoc.CreateElement("Item");
            XItem.SetAttribute("Name", "使能");
            XItem.SetAttribute("PropertyID", "7");
            // Booleans are written with bool.ToString, giving True or False.
            XItem.InnerText = 使能.ToString();
            xmlChildElem.AppendChild(XItem);

            XItem = xmlDoc.CreateElement("Item");
            XItem.SetAttribute("Name", "可视");
            XItem.SetAttribute("PropertyID", "8");
            XItem.InnerText = 可视.ToString();
            xmlChildElem.AppendChild(XItem);

            XItem = xmlDoc.CreateElement("Item");
            XItem.SetAttribute("Name", "内容");
            XItem.SetAttribute("PropertyID", "9");
            // A null URL or credential is written as empty text rather than left out, so each of
            // the nine PropertyList items is always present.
            if (内容 == null)
            {
                XItem.InnerText = "";
            }
            else
            {
                XItem.InnerText = 内容.ToString();
            }
            xmlChildElem.AppendChild(XItem);

            XItem = xmlDoc.CreateElement("Item");
            XItem.SetAttribute("Name", "验证帐号");
            XItem.SetAttribute("PropertyID", "10");
            if (验证帐号 == null)
            {
                XItem.InnerText = "";
            }
            else
            {
                XItem.InnerText = 验证帐号.ToString();
            }
            xmlChildElem.AppendChild(XItem);

            XItem = xmlDoc.CreateElement("Item");
            XItem.SetAttribute("Name", "验证密码");
            XItem.SetAttribute("PropertyID", "11");
            if (验证密码 == null)
            {
                XItem.InnerText = "";
            }
            else
            {
                XItem.InnerText = 验证密码.ToString();
            }
            xmlChildElem.AppendChild(XItem);


            xmlElem.AppendChild(xmlChildElem);

            XmlElement XAction = xmlDoc.CreateElement("ActionList");

            foreach (EventBase eBase in eventList)
            {
                XItem = xmlDoc.CreateElement("Item");
                XItem.SetAttribute("Name", eBase.eventName);
                XItem.SetAttribute("ActionID", eBase.ID.ToString());
                XItem.InnerText = eBase.eventData;
                XAction.AppendChild(XItem);
            }

            xmlElem.AppendChild(XAction);

            XRoot.AppendChild(xmlElem);

        }


        #region<属性>
        /// <summary>
        /// 使能 and 可视 only store into the base's _Enabled and _Visible; they do not change
        /// ppControl.
        /// </summary>
        [Category("控件"), Description("初始状态的使能属性"), Browsable(true)]
        public bool 使能
        {
            set
            {
                _Enabled = value;
            }
            get { return _Enabled; }
        }
        [Category("控件"), Description("初始状态的可视属性"), Browsable(true)]
        public bool 可视
        {
            set
            {
                _Visible = value;
            }
            get { return _Visible; }
        }
        /// <summary>
        /// Width and height write straight through to ppControl and, unlike the coordinates, ignore
        /// bLocked.
        /// </summary>
        [Category("外观"), Description("控件可操作区域的宽度"), Browsable(true)]
        public int 宽度
        {
            set
            {
                ppControl.Width = value;
            }
            get { return ppControl.Width; }
        }
        [Category("外观"), Description("控件可操作区域的高度"), Browsable(true)]
        public int 高度
        {
            set
            {
                ppControl.Height = value;
            }
            get { return ppControl.Height; }
        }
        [Category("位置"), Description("控件左上角X坐标"), Browsable(true)]
        public int 横坐标
        {
            set
            {
                if (bLocked == false) { ppControl.Left = value; }

            }
            get { return ppControl.Left; }
        }
        [Category("位置"), Description("控件左上角Y坐标"), Browsable(true)]
        public int 纵坐标
        {
            set
            {
                if (bLocked == false) { ppControl.Top = value; }
            }
            get { return ppControl.Top; }
        }
        /// <summary>
        /// Reads and writes the URL of the inner control's webBrowser1; null is accepted and saved
        /// as empty text.
        /// </summary>
        [Category("控件"), Description("浏览的URL"), Browsable(true)]
        public Uri 内容
        {
            set
            {
                ppControl.webBrowser1.Url = value;
            }
            get { return ppControl.webBrowser1.Url; }
        }

        /// <summary>
        /// Backing fields for 验证帐号 and 验证密码; in this class they are stored, cloned and saved, with
        /// null meaning none set.
        /// </summary>
        private String accounts;
        private String pass;
        [Category("控件"), Description("web身份验证帐号"), Browsable(true)]
        public String 验证帐号
        {
            get
            {
                return accounts;
            }
            set
            {
                accounts = value;
            }
        }

        [Category("控件"), Description("web身份验证密码"), Browsable(true)]
        public String 验证密码
        {
            get
            {
                return pass;
            }
            set
            {
                pass = value;
            }
        }
        #endregion

        #region<事件>
        /// <summary>
        /// Like ECFunction's paint, but without the name text and with a 1-pixel blue outline drawn
        /// on every paint, beneath the red selection frame, to mark the browser's bounds.
        /// </summary>
        private void pControl_Paint(object sender, PaintEventArgs e)
        {
            Pen pen = new Pen(Brushes.Red);
            Font mfont = new Font("Arial", 7);
            PointF pf = new PointF(2, 2);
            StringFormat strFormat = new StringFormat();

            strFormat.Alignment = StringAlignment.Far;
            e.Graphics.DrawRectangle(System.Drawing.Pens.Blue, 1, 1, ppControl.Width - 2, ppControl.Height - 2);
            if (bSelected)
            {
                pen.Width = 2;
                e.Graphics.DrawRectangle(pen, 1, 1, ppControl.Width - 2, ppControl.Height - 2);
            }
            if (bLocked)
            {
                e.Graphics.DrawString("L", mfont, Brushes.Red, pf);
            }
            if (bShowID)
            {
                pf.X = ppControl.Width - 2;
                e.Graphics.DrawString(_ID.ToString(), mfont, Brushes.Blue, pf, strFormat);
            }
            if (bShowValue)
            {
                pf.X = ppControl.Width - 2;
                pf.Y = ppControl.Height - 2 - 10;
                e.Graphics.DrawString(_Value.ToString(), mfont, Brushes.Green, pf, strFormat);

            }

            pen.Dispose();
            mfont.Dispose();
            strFormat.Dispose();
        }
        /// <summary>
        /// Same selection logic as ECFunction's Click, including the _Ctrl multi-select path.
        /// </summary>
        private void pControl_Click(object sender, EventArgs e)
        {
            SetValue();  //设置类型值，用于脚本语言

            ppControl.Focus();

            bSelected = !bSelected;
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

                OwverPage.ClearAllSeleted(this); //清除所有其他控件的选择状态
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
        }

        /// <summary>
        /// With no left button held, the pointer position picks the drag mode iOperFX from 3-pixel
        /// border zones: corners first (1 top-left, 2 bottom-right, 3 bottom-left, 4 top-right),
        /// then edges (5 top, 6 bottom, 7 left, 8 right), else 0 for move. The mode is not updated
        /// while the left button is down, so it holds for the whole drag. On a 320 by 240 control,
        /// e = (318, 100) fails every earlier test and lands on 8, the right edge.
        /// </summary>
        private void pControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (bSelected)
            {
                if (e.Button != MouseButtons.Left)
                {
                    iOperFX = 0;
                    if ((e.X < 3) && (e.Y < 3)) { iOperFX = 1; ppControl.Cursor = Cursors.SizeNWSE; }
                    else if ((e.X >= ppControl.Width - 3) && (e.Y >= ppControl.Height - 3)) { iOperFX = 2; ppControl.Cursor = Cursors.SizeNWSE; }
                    else if ((e.X < 3) && (e.Y >= ppControl.Height - 3)) { iOperFX = 3; ppControl.Cursor = Cursors.SizeNESW; }

                    else if ((e.X >= ppControl.Width - 3) && (e.Y < 3)) { iOperFX = 4; ppControl.Cursor = Cursors.SizeNESW; }
                    else if ((e.X >= 3) && (e.X < ppControl.Width - 3) && (e.Y < 3)) { iOperFX = 5; ppControl.Cursor = Cursors.SizeNS; }
                    else if ((e.X >= 3) && (e.X < ppControl.Width - 3) && (e.Y >= ppControl.Height - 3)) { iOperFX = 6; ppControl.Cursor = Cursors.SizeNS; }
                    else if ((e.X < 3) && (e.Y >= 3) && (e.Y < ppControl.Height - 3)) { iOperFX = 7; ppControl.Cursor = Cursors.SizeWE; }
                    else if ((e.X >= ppControl.Width - 3) && (e.Y >= 3) && (e.Y < ppControl.Height - 3)) { iOperFX = 8; ppControl.Cursor = Cursors.SizeWE; }
                    else ppControl.Cursor = Cursors.SizeAll;
                }


                // Left and top handles move Top or Left by the pointer offset and shrink by the
                // same amount, keeping the opposite edge still: with Top 100, Height 240 and the
                // pointer at e.Y = -5, Top becomes 95 and Height 245. Right and bottom handles set
                // Width or Height to the pointer coordinate.
                if (e.Button == MouseButtons.Left)
                {
                    switch (iOperFX)
                    {
                        // Move mode shifts each selected, unlocked control by the step from the
                        // press point; with an empty SelectList only this control moves.
                        case 0:     //移动控件
                            if (StaticVar.PProject.SelectList.Count > 0)
                            {
                                foreach (ControlBase tempBase in StaticVar.PProject.SelectList)
                                {
                                    if ((tempBase.bSelected == true) && (tempBase.bLocked == false))
                                    {
                                        tempBase.pControl.Top += e.Y - bY;
                                        tempBase.pControl.Left += e.X - bX;
                                    }
                                }
                            }
                            else
                            {
                                ppControl.Top += (e.Y - bY);
                                ppControl.Left += (e.X - bX);
                            }
                            break;
                        // Only the cases that change Top or Left stop when bLocked is set; cases
                        // 2, 6 and 8 change size only.
                        case 1:		//左上角调整大小
                            if (bLocked) break;
                            ppControl.Top += e.Y;
                            ppControl.Left += e.X;
                            ppControl.Height -= e.Y;
                            ppControl.Width -= e.X;
                            break;
                        case 2:		//右下角调整大小
                            ppControl.Height = e.Y;
                            ppControl.Width = e.X;
                            break;
                        case 4:		//右上角调整大小
                            if (bLocked) break;
                            ppControl.Top += e.Y;
                            ppControl.Height -= e.Y;
                            ppControl.Width = e.X;
                            break;
                        case 3:		//左下角调整大小
                            if (bLocked) break;
                            ppControl.Left += e.X;
                            ppControl.Height = e.Y;
                            ppControl.Width -= e.X;
                            break;
                        case 7:		//左中2调整大小
                            if (bLocked) break;
                            ppControl.Left += e.X;
                            ppControl.Width -= e.X;
                            break;
                        case 8:		//右中2调整大小
                            ppControl.Width = e.X;
                            break;
                        case 5:		//上中调整大小
                            if (bLocked) break;
                            ppControl.Top += e.Y;
                            ppControl.Height -= e.Y;
                            break;
                        case 6:		//下中2调整大小
                            ppControl.Height = e.Y;
                            break;
                    }
                }
            }
            SetCursor();        //通知大家，现在的坐标是多少

        }

        /// <summary>
        /// Same _Ctrl handling as ECFunction's KeyDown.
        /// </summary>
        private void pControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control == true)
            {
                OwverPage._Ctrl = true;
            }

        }

        /// <summary>
        /// Same _Ctrl handling as ECFunction's KeyUp.
        /// </summary>
        private void pControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control == false)
            {
                OwverPage._Ctrl = false;
            }
        }

        private void pControl_MouseLeave(object sender, EventArgs e)
        {
            ppControl.Cursor = Cursors.Default;
        }

        private void ppControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)	//按下左键移动控件时，应保存操作，可供恢复
            {
                // The snapshot is taken before any MouseMove changes position or size, so undo
                // restores the state from before the drag. bX/bY hold the press point inside the
                // control, and bL/bT/bSize hold its position and size, which MouseUp compares against.
                StaticVar.PProject.pageOperate.UndoAdd();
                bX = e.X;
                bL = pControl.Left;
                bT = pControl.Top;
                bSize = pControl.Size;
                bY = e.Y;
            }

        }

        private void ppControl_MouseUp(object sender, MouseEventArgs e)
        {
            // A left-button release with Left, Top and the size still equal to the values stored at
            // MouseDown counts as a plain click. The snapshot that MouseDown pushed is popped, and
            // its page and controls are disposed, so a click leaves no undo step.
            if ((bL == pControl.Left) && (bT == pControl.Top) && (bSize == pControl.Size) && (e.Button == MouseButtons.Left))
            {
                PageWindow pg;
                pg = StaticVar.PProject.pageOperate.UndoStack.Pop();
                foreach (ControlBase control in pg.ControlList)
                {
                    control.pControl.Dispose();
                    control.Dispose();
                }
                pg.ControlList.Clear();
                pg.Dispose();
            }
            // MaxBorder runs after every release, click or drag alike, with the control and its
            // parent.
            MaxBorder(this.pControl, pControl.Parent);
        } 
        #endregion
        #endregion


        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// ppControl hosts the browser as webBrowser1, which 内容 reads and writes.
        /// </summary>
        private ECkerlBrowser ppControl;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the 320 by 240 browser host with a transparent background and 10 pixels of
        /// padding, and wires the same eight handlers as ECFunction; Parent is set later by
        /// InitContorlAttr or Clone.
        /// </summary>
        private void InitializeComponent()
        {
            this.ppControl = new ECkerlBrowser();
            this.ppControl.BackColor = global::System.Drawing.Color.Transparent;
            this.ppControl.Location = new global::System.Drawing.Point(0, 0);
            this.ppControl.Name = "ppControl";
            this.ppControl.Padding = new global::System.Windows.Forms.Padding(10);
            this.ppControl.Size = new global::System.Drawing.Size(320, 240);
            this.ppControl.TabIndex = 0;
            this.ppControl.MouseLeave += new global::System.EventHandler(this.pControl_MouseLeave);
            this.ppControl.Paint += new global::System.Windows.Forms.PaintEventHandler(this.pControl_Paint);
            this.ppControl.Click += new global::System.EventHandler(this.pControl_Click);
            this.ppControl.MouseMove += new global::System.Windows.Forms.MouseEventHandler(this.pControl_MouseMove);
            this.ppControl.KeyUp += new global::System.Windows.Forms.KeyEventHandler(this.pControl_KeyUp);
            this.ppControl.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.ppControl_MouseDown);
            this.ppControl.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.ppControl_MouseUp);
            this.ppControl.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.pControl_KeyDown);
        }

        #endregion
    }
    #endregion
}
