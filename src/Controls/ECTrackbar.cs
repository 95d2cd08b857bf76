/*
 * Places a slider widget on a designer page, backed by an ECKerlTrackbar whose inner trackBar1
 * holds the range, value, orientation and colour. Setup runs through InitContorlAttr or Clone,
 * both of which parent ppControl to the page's operating panel, and SaveXComponent writes one XML
 * element with eleven property items and the event list. Mouse handling adds resizing to selection
 * and dragging. With no button held, MouseMove picks one of nine zones from a 3-pixel border and
 * stores it in iOperFX, and a later left drag applies that zone. MouseDown records position and
 * size so that MouseUp can drop the undo snapshot when neither changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ZenviTo.SystemPara;
using ZenviTo.DockWindow;

namespace ZenviTo.Controls
{
    public partial class ECTrackbar : ControlBase
    {
        public ECTrackbar()
        {
            InitializeComponent();
            Init();
        }
        public ECTrackbar(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            // Shared code such as the group drag and Refresh reaches each control through
            // pControl, so it must point at the designer-built ppControl once InitializeComponent
            // has run.
            this.pControl = ppControl;
        }

        public override void InitContorlAttr(PageWindow page,
                                        byte iID, string sName, byte byClass, int pLeft, int pTop)
        {
            this.OwverPage = page;
            this._Name = sName;
            this._ID = iID;
            // _Value starts from the ID property, read after _ID has been assigned.
            this._Value = ID;
            this._Class = byClass;
            this.ppControl.Top = pTop;
            this.ppControl.Left = pLeft;
            // Parenting ppControl to the page's operating panel puts the widget on the page and
            // gives it the page's context menu.
            this.ppControl.Parent = this.OwverPage.OperArea.OperPanel;
            this.ppControl.ContextMenuStrip = this.OwverPage.OperArea.ppMenu;
        }
        public override void Clone(PageWindow page, ControlBase soucControl)
        {
            ECTrackbar soucECTrackbar = (ECTrackbar)soucControl;
            this.OwverPage = page;
            this.ppControl.Parent = this.OwverPage.OperArea.OperPanel;
            this.ppControl.ContextMenuStrip = this.OwverPage.OperArea.ppMenu;
            // A source ID the page still accepts is kept; otherwise the page supplies another, so
            // a paste onto the source's page can get a new ID.
            if (OwverPage.CheckVaildControlID(soucECTrackbar._ID))
                this._ID = soucECTrackbar._ID;
            else
                this._ID = OwverPage.getVaildControlID();
            Random random = new Random();
            // The check reads the source's 名称 while the copy takes _Name. A rejected name gets a
            // random non-negative integer appended, e.g. "Bar" becomes "Bar51234", and that result
            // is not checked again.
            if (OwverPage.CheckVaildControlName(soucECTrackbar.名称))
                this._Name = soucECTrackbar._Name;
            else
                this._Name = soucECTrackbar._Name + Convert.ToString(random.Next());

            this._Value = soucECTrackbar._Value;
            this._Class = soucECTrackbar._Class;
            // 使能 and 可视 copy only the base fields; the inner control's own Enabled and Visible are
            // not set here.
            this.使能 = soucECTrackbar.使能;
            this.可视 = soucECTrackbar.可视;
            // Position goes through setters that skip the move while this widget is locked.
            this.横坐标 = soucECTrackbar.横坐标;
            this.纵坐标 = soucECTrackbar.纵坐标;
            // Width and height go straight to ppControl with no lock check.
            this.宽度 = soucECTrackbar.宽度;
            this.高度 = soucECTrackbar.高度;
            // 状态 is copied after 最小值 and 最大值, so the value is set once the copied range is already
            // in place.
            this.最小值 = soucECTrackbar.最小值;
            this.最大值 = soucECTrackbar.最大值;
            // The colour copied is trackBar1's, not ppControl's.
            this.背景色 = soucECTrackbar.背景色;
            this.方向 = soucECTrackbar.方向;
            this.状态 = soucECTrackbar.状态;
            // Registering in ControlList makes the clone part of the page's control set.
            OwverPage.ControlList.Add(this);

            // Events are rebuilt as new EventBase objects, so editing one on the copy leaves the
            // source's objects untouched.
            this.eventList.Clear();
            EventBase eb = null;
            foreach (EventBase item in soucECTrackbar.eventList)
            {
                eb = new EventBase();
                eb.ID = item.ID;
                eb.eventName = item.eventName;
                eb.eventData = item.eventData;
                this.eventList.Add(eb);
            }
        }
        /// <summary>
        /// Calls the base first. It then builds one Compoenent element with class, name, ID and
        /// value attributes, a PropertyList and an ActionList, and appends it to XRoot last.
        /// </summary>
        public override void SaveXComponent(XmlDocument xmlDoc, XmlElement XRoot, string imagePath)
        {
            base.SaveXComponent(xmlDoc, XRoot, imagePath);
            XmlElement XCompoenent = xmlDoc.CreateElement("Compoenent");
            XCompoenent.SetAttribute("类别", this._Class.ToString());
            XCompoenent.SetAttribute("名称", this._Name);
            XCompoenent.SetAttribute("ID", this._ID.ToString());
            XCompoenent.SetAttribute("值", this._Value.ToString());
            // PropertyList
            XmlElement XPropertyList = xmlDoc.CreateElement("PropertyList");
            XCompoenent.AppendChild(XPropertyList);
            XmlElement Item = xmlDoc.CreateElement("Item");
            // The items carry PropertyIDs 3 to 13 in the order written: width, height, X, Y,
            // enabled, visible, colour, minimum, maximum, orientation, value.
            Item.SetAttribute("Name", "宽度");
            Item.SetAttribute("PropertyID", "3");
            Item.InnerText = this.宽度.ToString();
            XPropertyList.AppendChild(Item);
            Item = xmlDoc.CreateElement("Item");
            Item.SetAttribute("Name", "高度");
            Item.SetAttribute("PropertyID", "4");
            Item.InnerText = this.高度.ToString();
            XPropertyList.AppendChild(Item);
            Item = xmlDoc.CreateElement("Item");
            Item.SetAttribute("Name", "横坐标");
            Item.SetAttribute("PropertyID", "5");
            Item.InnerText = this.横坐标.ToString();
            XPropertyList.AppendChild(Item);
            Item = xmlDoc.CreateElement("Item");
            Item.SetAttribute("Name", "纵坐标");
            Item.SetAttribute("PropertyID", "6");
            Item.InnerText = this.纵坐标.ToString();
            XPropertyList.AppendChild(Item);
            Item = xmlDoc.CreateElement("Item");
            Item.SetAttribute("Name", "使能");
            Item.SetAttribute("PropertyID", "7");
            // The bool properties are written as "True" or "False".
            Item.InnerText = this.使能.ToString();
            XPropertyList.AppendChild(Item);
            Item = xmlDoc.CreateElement("Item");
            Item.SetAttribute("Name", "可视");
            Item.SetAttribute("PropertyID", "8");
            Item.InnerText = this.可视.ToString();
            XPropertyList.AppendChild(Item);
            Item = xmlDoc.CreateElement("Item");
            Item.SetAttribute("Name", "背景色");
            Item.SetAttribute("PropertyID", "9");
            // The colour is stored as its 32-bit ARGB integer, so opaque red is written as -65536.
            Item.InnerText = this.背景色.ToArgb().ToString();
            XPropertyList.AppendChild(Item);
            Item = xmlDoc.CreateElement("Item");
            Item.SetAttribute("Name", "最小值");
            Item.SetAttribute("PropertyID", "10");
            Item.InnerText = this.最小值.ToString();
            XPropertyList.AppendChild(Item);
            Item = xmlDoc.CreateElement("Item");
            Item.SetAttribute("Name", "最大值");
            Item.SetAttribute("PropertyID", "11");
            Item.InnerText = this.最大值.ToString();
            XPropertyList.AppendChild(Item);
            Item = xmlDoc.CreateElement("Item");
            Item.SetAttribute("Name", "方向");
            Item.SetAttribute("PropertyID", "12");
            // The orientation is written by enum name, such as "Horizontal".
            Item.InnerText = this.方向.ToString();
            XPropertyList.AppendChild(Item);
            Item = xmlDoc.CreateElement("Item");
            Item.SetAttribute("Name", "状态");
            Item.SetAttribute("PropertyID", "13");
            Item.InnerText = this.状态.ToString();
            XPropertyList.AppendChild(Item);
            XCompoenent.AppendChild(XPropertyList);
            XmlElement XActionList = xmlDoc.CreateElement("ActionList");
            // One Item per event, carrying its name, ID and data, in list order.
            foreach (EventBase item in this.eventList)
            {
                Item = xmlDoc.CreateElement("Item");
                Item.SetAttribute("Name", item.eventName);
                Item.SetAttribute("ActionID", item.ID.ToString());
                Item.InnerText = item.eventData;
                XActionList.AppendChild(Item);
            }
            XCompoenent.AppendChild(XActionList);
            XRoot.AppendChild(XCompoenent);
        }

        #region 控件属性定义
        [Category("控件")]
        [Browsable(true)]
        [Description("初始状态的使能属性")]
        public bool 使能
        {
            // Stores the initial state in a base field that SaveXComponent and Clone read;
            // ppControl itself is not enabled or disabled here.
            get { return this._Enabled; }
            set { this._Enabled = value; }
        }
        [Category("控件")]
        [Browsable(true)]
        [Description("初始状态的可视属性")]
        public bool 可视
        {
            // Like 使能, this only stores a base field; the inner control's visibility is not
            // changed.
            get { return this._Visible; }
            set { this._Visible = value; }
        }
        [Category("外观")]
        [Browsable(true)]
        [Description("控件可操作区域的宽度")]
        public int 宽度
        {
            // Width and height pass straight through to ppControl, and unlike the position setters
            // they ignore the lock.
            get { return this.ppControl.Width; }
            set { this.ppControl.Width = value; }
        }
        [Category("外观")]
        [Browsable(true)]
        [Description("控件可操作区域的高度")]
        public int 高度
        {
            get { return this.ppControl.Height; }
            set { this.ppControl.Height = value; }
        }
        [Category("位置")]
        [Browsable(true)]
        [Description("控件左上角X坐标")]
        public int 横坐标
        {
            get { return this.ppControl.Left; }
            set
            {
                // A locked widget ignores position writes, including those from Clone and the
                // property grid.
                if (!this.bLocked)
                    this.ppControl.Left = value;
            }
        }
        [Category("位置")]
        [Browsable(true)]
        [Description("控件左上角Y坐标")]
        public int 纵坐标
        {
            get { return this.ppControl.Top; }
            set
            {
                if (!this.bLocked)
                    this.ppControl.Top = value;
            }
        }
        [Category("数据")]
        [Browsable(true)]
        [Description("最小值")]
        public int 最小值
        {
            // 最小值, 最大值 and 状态 read and write trackBar1 directly, so any range rule trackBar1
            // enforces also applies to writes from the grid and from Clone.
            get { return this.ppControl.trackBar1.Minimum; }
            set { this.ppControl.trackBar1.Minimum = value; }
        }
        [Category("数据")]
        [Browsable(true)]
        [Description("最大值")]
        public int 最大值
        {
            get { return this.ppControl.trackBar1.Maximum; }
            set { this.ppControl.trackBar1.Maximum = value; }
        }
        [Category("数据")]
        [Browsable(true)]
        [Description("当前值")]
        public int 状态
        {
            get { return this.ppControl.trackBar1.Value; }
            set { this.ppControl.trackBar1.Value = value; }
        }
        [Category("外观")]
        [Browsable(true)]
        [Description("默认横向")]
        public Orientation 方向
        {
            get { return this.ppControl.trackBar1.Orientation; }
            set { this.ppControl.trackBar1.Orientation = value; }
        }
        [Category("外观")]
        [Browsable(true)]
        [Description("背景颜色")]
        public Color 背景色
        {
            // This colours trackBar1; ppControl keeps the transparent background set in its
            // designer code.
            get { return this.ppControl.trackBar1.BackColor; }
            set { this.ppControl.trackBar1.BackColor = value; }
        }
        #endregion
        #region 鼠标事件控制
        /// <summary>
        /// Draws the designer overlay: a 2-px red frame inset by one pixel when selected, a red "L"
        /// at (2,2) when locked, the ID right-aligned at the top-right and the value right-aligned
        /// near the bottom. On a 120x30 widget the ID is anchored at x 118 and the value at (118,
        /// 18). The name is not drawn here. The pen, font and string format are disposed at the end
        /// of each paint.
        /// </summary>
        private void pControl_Paint(object sender, PaintEventArgs e)
        {
            Pen pen = new Pen(Brushes.Red);
            Font f = new Font("Arial", 7);
            PointF p1 = new PointF(2, 2);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Far;
            if (this.bSelected)
            {
                pen.Width = 2;
                e.Graphics.DrawRectangle(pen, 1, 1, this.ppControl.Width - 2, this.ppControl.Height - 2);
            }
            if (this.bLocked)
            {
                e.Graphics.DrawString("L", f, Brushes.Red, p1);
            }
            if (this.bShowID)
            {
                p1.X = this.ppControl.Width - 2;
                e.Graphics.DrawString(this._ID.ToString(), f, Brushes.Blue, p1, sf);
            }
            if (this.bShowValue)
            {
                p1.X = this.ppControl.Width - 2;
                p1.Y = this.ppControl.Height - 2 - 10;
                e.Graphics.DrawString(this._Value.ToString(), f, Brushes.Green, p1, sf);
            }
            pen.Dispose();
            f.Dispose();
            sf.Dispose();
        }
        /// <summary>
        /// Toggles selection. With the page's Ctrl flag set, the widget joins or leaves SelectList
        /// and the grid shows the whole list. Otherwise the page clears its other selections and
        /// this widget becomes the only entry. If the toggle deselected it, the grid shows the
        /// page's OperArea instead.
        /// </summary>
        private void pControl_Click(object sender, EventArgs e)
        {
            SetValue();
            // Focus lets ppControl receive the key events that drive the Ctrl flag.
            this.ppControl.Focus();
            this.bSelected = !this.bSelected;
            if (OwverPage._Ctrl)
            {
                if (this.bSelected)
                    StaticVar.PProject.SelectList.Add(this);
                else
                    StaticVar.PProject.SelectList.Remove(this);
                StaticVar.propertyView.propertyGrid1.SelectedObjects = StaticVar.PProject.SelectList.ToArray();
            }
            else
            {
                OwverPage.ClearAllSeleted(this);
                StaticVar.PProject.SelectList.Clear();
                if (this.bSelected)
                {
                    StaticVar.PProject.SelectList.Add(this);
                    StaticVar.propertyView.propertyGrid1.SelectedObject = this;
                }
                else
                    StaticVar.propertyView.propertyGrid1.SelectedObject = OwverPage.OperArea;
            }
            this.pControl.Refresh();
        }

        /// <summary>
        /// The zone in iOperFX is recomputed only while the left button is up. Once a drag starts,
        /// it keeps the zone chosen while hovering, even if the pointer leaves that border band.
        /// </summary>
        private void pControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.bSelected)
            {
                if (e.Button != MouseButtons.Left)
                {
                    this.iOperFX = 0;
                    // Corners are tested before edges: 1 top-left, 2 bottom-right, 3 bottom-left,
                    // 4 top-right, then 5 top, 6 bottom, 7 left and 8 right. Anything else is 0
                    // and shows SizeAll. On a 120x30 widget the point (118, 15) has X at least 117
                    // and Y between 3 and 26, so it falls in zone 8.
                    if (e.X < 3 && e.Y < 3)
                    {
                        this.iOperFX = 1;
                        this.ppControl.Cursor = Cursors.SizeNWSE;
                    }
                    else if (e.X >= (this.ppControl.Width - 3) && e.Y >= (this.ppControl.Height - 3))
                    {
                        this.iOperFX = 2;
                        this.ppControl.Cursor = Cursors.SizeNWSE;
                    }
                    else if (e.X < 3 && e.Y >= (this.ppControl.Height - 3))
                    {
                        this.iOperFX = 3;
                        this.ppControl.Cursor = Cursors.SizeNESW;
                    }
                    else if (e.X >= (this.ppControl.Width - 3) && e.Y < 3)
                    {
                        this.iOperFX = 4;
                        this.ppControl.Cursor = Cursors.SizeNESW;
                    }
                    else if ((e.X >= 3 && e.X < this.ppControl.Width - 3) && e.Y < 3)
                    {
                        this.iOperFX = 5;
                        this.ppControl.Cursor = Cursors.SizeNS;
                    }
                    else if ((e.X >= 3 && e.X < this.ppControl.Width - 3) && e.Y >= (this.ppControl.Height - 3))
                    {
                        this.iOperFX = 6;
                        this.ppControl.Cursor = Cursors.SizeNS;
                    }
                    else if (e.X < 3 && (e.Y >= 3 && e.Y < this.ppControl.Height - 3))
                    {
                        this.iOperFX = 7;
                        this.ppControl.Cursor = Cursors.SizeWE;
                    }
                    else if (e.X >= (this.ppControl.Width - 3) && (e.Y >= 3 && e.Y < this.ppControl.Height - 3))
                    {
                        this.iOperFX = 8;
                        this.ppControl.Cursor = Cursors.SizeWE;
                    }
                    else
                    {
                        this.ppControl.Cursor = Cursors.SizeAll;
                    }
                }
                if (e.Button == MouseButtons.Left)
                {
                    // e is relative to ppControl's top-left corner, which is what each resize case
                    // below relies on.
                    switch (this.iOperFX)
                    {
                        case 0:
                            // Zone 0 moves every selected, unlocked control by the step from the
                            // press point. When SelectList is empty, only this widget moves.
                            if (StaticVar.PProject.SelectList.Count > 0)
                            {
                                foreach (ControlBase item in StaticVar.PProject.SelectList)
                                {
                                    if (item.bSelected && !item.bLocked)
                                    {
                                        item.pControl.Top += e.Y - this.bY;
                                        item.pControl.Left += e.X - this.bX;
                                    }
                                }
                            }
                            else
                            {
                                this.ppControl.Top += e.Y - this.bY;
                                this.ppControl.Left += e.X - this.bX;
                            }
                            break;
                        // Zones that move Top or Left stop while the widget is locked. Zones 2, 6
                        // and 8 keep the top-left corner fixed and run either way.
                        case 1:
                            if (bLocked) break;
                            // Shifting Top/Left by the pointer and shrinking Height/Width by the
                            // same amount keeps the bottom-right corner fixed. A pointer at
                            // (-4,-2) moves the widget 4 px left and 2 px up and grows it by 4 by
                            // 2.
                            this.ppControl.Top += e.Y;
                            this.ppControl.Left += e.X;
                            this.ppControl.Height -= e.Y;
                            this.ppControl.Width -= e.X;
                            break;
                        case 2:
                            // The pointer's offset from the fixed top-left corner is the new size,
                            // so a pointer at (150, 40) gives 150x40.
                            this.ppControl.Height = e.Y;
                            this.ppControl.Width = e.X;
                            break;
                        case 4:
                            if (bLocked) break;
                            // The top edge moves as in zone 1, while the width is taken straight
                            // from the pointer's x.
                            this.ppControl.Top += e.Y;
                            this.ppControl.Height -= e.Y;
                            this.ppControl.Width = e.X;
                            break;
                        case 3:
                            if (bLocked) break;
                            // The left edge moves as in zone 1, while the height is taken straight
                            // from the pointer's y.
                            this.ppControl.Left += e.X;
                            this.ppControl.Height = e.Y;
                            this.ppControl.Width -= e.X;
                            break;
                        case 7:
                            if (bLocked) break;
                            // Only the left edge moves; the right edge stays where it was.
                            this.ppControl.Left += e.X;
                            this.ppControl.Width -= e.X;
                            break;
                        case 8:
                            this.ppControl.Width = e.X;
                            break;
                        case 5:
                            if (bLocked) break;
                            // Only the top edge moves; the bottom edge stays where it was.
                            this.ppControl.Top += e.Y;
                            this.ppControl.Height -= e.Y;
                            break;
                        case 6:
                            this.ppControl.Height = e.Y;
                            break;
                        default:
                            break;
                    }
                }
            }
            SetCursor();
        }

        private void pControl_KeyDown(object sender, KeyEventArgs e)
        {
            // The Ctrl flag lives on the page, so every control there sees the same state.
            if (e.Control)
                OwverPage._Ctrl = true;
        }

        private void pControl_KeyUp(object sender, KeyEventArgs e)
        {
            // Cleared only once the key event no longer reports Ctrl as held.
            if (!e.Control)
                OwverPage._Ctrl = false;
        }

        private void pControl_MouseLeave(object sender, EventArgs e)
        {
            this.ppControl.Cursor = Cursors.Default;
        }
        private void ppControl_MouseDown(object sender, MouseEventArgs e)
        {
            // A left press records an undo snapshot before any drag or resize. It also stores the
            // press point, the starting Left/Top and the size, which MouseUp compares against.
            if (e.Button == MouseButtons.Left)
            {
                StaticVar.PProject.pageOperate.UndoAdd();

                this.bX = e.X;
                this.bL = this.pControl.Left;
                this.bT = this.pControl.Top;
                this.bSize = this.pControl.Size;
                this.bY = e.Y;
            }
        }

        private void ppControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Left, Top and the size are compared. A press that left them unchanged counts as a click:
            // its snapshot is popped and its controls disposed, so a plain click adds no undo
            // step.
            if (this.bL == this.pControl.Left && this.bT == this.pControl.Top && this.bSize == this.pControl.Size && e.Button == MouseButtons.Left)
            {
                // Pop takes the snapshot that UndoAdd pushed in this press's MouseDown.
                PageWindow pp = StaticVar.PProject.pageOperate.UndoStack.Pop();
                foreach (ControlBase item in pp.ControlList)
                {
                    item.pControl.Dispose();
                    item.Dispose();
                }
                pp.ControlList.Clear();
                pp.Dispose();
            }
            MaxBorder(this.pControl, this.pControl.Parent);
        }
        #endregion
    }
}
