/*
 * Puts a list box inside an ECKerlList child (ppControl) and lets it be edited as an element on a
 * PageWindow's work area. InitContorlAttr places a new instance on the page, and Clone builds a
 * copy from another instance. The Chinese-named properties read and write ppControl's geometry and
 * the inner listBox1's appearance and items, and SaveXComponent writes those same values to XML.
 * The mouse and key handlers handle selecting, Ctrl multi-select, moving and edge or corner
 * resizing. They share the page's _Ctrl flag, StaticVar.PProject.SelectList and the press state
 * recorded on mouse-down, and each left press is paired with an undo snapshot that a no-op click
 * takes back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;
using ZenviTo.控件;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;

namespace ZenviTo.Controls
{
    /// <summary>
    /// Wraps an ECKerlList as a ControlBase element, so the editing behaviour of the base class
    /// acts on the list control through pControl.
    /// </summary>
    public class ECListBox : ControlBase
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The hosted control. Every geometry property, the paint overlay and the hit testing work
        /// in its coordinates and size, and its listBox1 holds the visible items.
        /// </summary>
        public ECKerlList ppControl;
        /// <summary>
        /// Backing array for 列表集合; SaveXComponent reads it rather than listBox1.Items. It stays
        /// null until a list is assigned.
        /// </summary>
        private String[] _ListStr = null;
        /// <summary>
        /// Disposes the designer container only when one exists, then hands disposal on to the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Creates ppControl at 120 by 122 and wires every input event to the handlers below. It
        /// must run before Init, which copies the ppControl reference into pControl.
        /// </summary>
        private void InitializeComponent()
        {
            this.ppControl = new ZenviTo.控件.ECKerlList();
            // 
            // ppControl
            // 
            this.ppControl.Location = new System.Drawing.Point(0, 0);
            this.ppControl.Margin = new System.Windows.Forms.Padding(0);
            this.ppControl.Name = "ppControl";
            this.ppControl.Padding = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.ppControl.Size = new System.Drawing.Size(120, 122);
            this.ppControl.TabIndex = 0;
            this.ppControl.MouseLeave += new System.EventHandler(this.pControl_MouseLeave);
            this.ppControl.Paint += new System.Windows.Forms.PaintEventHandler(this.pControl_Paint);
            this.ppControl.Click += new System.EventHandler(this.pControl_Click);
            this.ppControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pControl_MouseMove);
            this.ppControl.Leave += new System.EventHandler(this.ppControl_Leave);
            this.ppControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.pControl_KeyUp);
            this.ppControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ppControl_MouseDown);
            this.ppControl.Enter += new System.EventHandler(this.ppControl_Enter);
            this.ppControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ppControl_MouseUp);
            this.ppControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pControl_KeyDown);
        }
        #endregion

        /// <summary>
        /// Init must follow InitializeComponent, or pControl would be set to a null ppControl. The
        /// minimum-size hook is attached last, so the designer's starting size is not clamped.
        /// </summary>
        public ECListBox()
        {
            InitializeComponent();
            Init();
            ppControl.SizeChanged += new EventHandler(ppControl_SizeChanged);
        }

        /// <summary>
        /// Clamps the hosted control to the list-box minimums on any resize. Writing 宽度 or 高度
        /// resizes ppControl again and re-enters this handler, but the value then equals the
        /// minimum, so the second pass changes nothing.
        /// </summary>
        void ppControl_SizeChanged(object sender, EventArgs e)
        {
            if (宽度 < ControlMinSize.ecNumber.minWidth)
            {
                宽度 = ControlMinSize.ecNumber.minWidth;
            }
            if (高度 < ControlMinSize.ecNumber.minHeight)
            {
                高度 = ControlMinSize.ecNumber.minHeight;
            }
        }

        /// <summary>
        /// Same start-up order as the default constructor, after registering with the given
        /// container.
        /// </summary>
        public ECListBox(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            Init();
            ppControl.SizeChanged += new EventHandler(ppControl_SizeChanged);
        }

        /// <summary>
        /// Points the base class's pControl at ppControl, so shared code in ControlBase drives this
        /// list control.
        /// </summary>
        private void Init()
        {
            pControl = ppControl;
        }

        /// <summary>
        /// Attaches a new element to the page: it records the owner page and identity, places
        /// ppControl at the given position on the page's OperPanel, and gives it the work area's
        /// context menu.
        /// </summary>
        public override void InitContorlAttr(PageWindow page, byte iID, string sName, byte byClass, int pLeft, int pTop)
        {
            this.OwverPage = page;
            this._Name = sName;
            this._ID = iID;
            // The initial value comes from the ID property, read after _ID has been assigned.
            this._Value = this.ID;
            this._Class = byClass;
            ppControl.Top = pTop;
            ppControl.Left = pLeft;
            ppControl.Parent = OwverPage.OperArea.OperPanel;   //加载进工作区
            ppControl.ContextMenuStrip = OwverPage.OperArea.ppMenu;
        }

        /// <summary>
        /// Copies another ECListBox onto the given page. This instance is attached to the OperPanel
        /// first, and the ID and name are kept only when the page's checks allow them.
        /// </summary>
        public override void Clone(PageWindow page, ControlBase soucControl)
        {
            ECListBox pECtrl = (ECListBox)soucControl;
            this.OwverPage = page;
            ppControl.Parent = OwverPage.OperArea.OperPanel;   //加载进工作区
            ppControl.ContextMenuStrip = OwverPage.OperArea.ppMenu;
            this.字体 = pECtrl.字体;
            // When the source ID fails the page's check, a fresh ID from getVaildControlID is used
            // instead.
            if (OwverPage.CheckVaildControlID(pECtrl._ID))
            {
                this._ID = pECtrl._ID;
            }
            else
            {
                this._ID = OwverPage.getVaildControlID();
            }

            Random ra = new Random();

            // When the name fails the check, a random non-negative integer is appended, for
            // example _Name "List" with ra.Next() = 51234 gives "List51234".
            if (OwverPage.CheckVaildControlName(pECtrl.名称))   //名字不可以相同
            {
                this._Name = pECtrl._Name;
            }
            else
            {
                this._Name = pECtrl._Name + Convert.ToString(ra.Next());
            }

            this._Value = pECtrl._Value;
            this._Class = pECtrl._Class;
            this.使能 = pECtrl.使能;
            this.可视 = pECtrl.可视;
            // The position setters respect bLocked on this new instance, not on the source.
            this.横坐标 = pECtrl.横坐标;
            this.纵坐标 = pECtrl.纵坐标;
            this.宽度 = pECtrl.宽度;
            this.高度 = pECtrl.高度;
            this.边框 = pECtrl.边框;
            this.前景色 = pECtrl.前景色;
            this.背景色 = pECtrl.背景色;
            // The array reference itself is shared with the source, and the setter refills
            // listBox1 from it. This must come before 选择, because a SelectedIndex beyond the item
            // count would throw.
            this.列表集合 = pECtrl.列表集合;
            this.选择 = pECtrl.选择;

            // The copy joins the page's ControlList before its events are filled in.
            OwverPage.ControlList.Add(this);
            //复制事件
            eventList.Clear();
            // Each event is copied into a new EventBase, so editing the copy's events does not
            // change the source's list entries.
            foreach (EventBase TSour in pECtrl.eventList)
            {
                EventBase TDest = new EventBase();
                TDest.ID = TSour.ID;
                TDest.eventName = TSour.eventName;
                TDest.eventData = TSour.eventData;

                eventList.Add(TDest);
            }
        }

        /// <summary>
        /// Lets the base class write its part first, then adds one component element carrying
        /// class, name, ID and value attributes. It holds a PropertyList of Items with fixed
        /// PropertyIDs 3 to 14, followed by an ActionList with one Item per event.
        /// </summary>
        public override void SaveXComponent(XmlDocument xmlDoc, XmlElement XRoot, string imagePath)
        {
            base.SaveXComponent(xmlDoc, XRoot, imagePath);
            //Component
            XmlElement XComponent = xmlDoc.CreateElement("Compoenent");
            XComponent.SetAttribute("类别", this._Class.ToString());
            XComponent.SetAttribute("名称", this._Name);
            XComponent.SetAttribute("ID", this._ID.ToString());
            XComponent.SetAttribute("值", this._Value.ToString());

            // PropertyIDs are written as fixed strings, so a reader matching on them depends on
            // this numbering staying the same.
            XmlElement PropertyList = xmlDoc.CreateElement("PropertyList");
            XComponent.AppendChild(PropertyList);
            XmlElement PropertyItem = xmlDoc.CreateElement("Item");
            PropertyItem.SetAttribute("Name", "宽度");
            PropertyItem.SetAttribute("PropertyID", "3");
            PropertyItem.InnerText = this.宽度.ToString();
            PropertyList.AppendChild(PropertyItem);
            PropertyItem = xmlDoc.CreateElement("Item");
            PropertyItem.SetAttribute("Name", "高度");
            PropertyItem.SetAttribute("PropertyID", "4");
            PropertyItem.InnerText = this.高度.ToString();
            PropertyList.AppendChild(PropertyItem);
            PropertyItem = xmlDoc.CreateElement("Item");
            PropertyItem.SetAttribute("Name", "横坐标");
            PropertyItem.SetAttribute("PropertyID", "5");
            PropertyItem.InnerText = this.横坐标.ToString();
            PropertyList.AppendChild(PropertyItem);
            PropertyItem = xmlDoc.CreateElement("Item");
            PropertyItem.SetAttribute("Name", "纵坐标");
            PropertyItem.SetAttribute("PropertyID", "6");
            PropertyItem.InnerText = this.纵坐标.ToString();
            PropertyList.AppendChild(PropertyItem);
            PropertyItem = xmlDoc.CreateElement("Item");
            PropertyItem.SetAttribute("Name", "使能");
            PropertyItem.SetAttribute("PropertyID", "7");
            PropertyItem.InnerText = this.使能.ToString();
            PropertyList.AppendChild(PropertyItem);
            PropertyItem = xmlDoc.CreateElement("Item");
            PropertyItem.SetAttribute("Name", "可视");
            PropertyItem.SetAttribute("PropertyID", "8");
            PropertyItem.InnerText = this.可视.ToString();
            PropertyList.AppendChild(PropertyItem);
            PropertyItem = xmlDoc.CreateElement("Item");
            PropertyItem.SetAttribute("Name", "边框");
            PropertyItem.SetAttribute("PropertyID", "9");
            PropertyItem.InnerText = this.边框.ToString();
            PropertyList.AppendChild(PropertyItem);
            PropertyItem = xmlDoc.CreateElement("Item");
            PropertyItem.SetAttribute("Name", "列表集合");
            PropertyItem.SetAttribute("PropertyID", "10");
            // Each entry is followed by CRLF, the last one too. For example {"A","B"} becomes
            // "A\r\nB\r\n", and a null list becomes an empty string.
            string strOut="";
            if(this._ListStr!=null)
            {
                foreach(string s in this._ListStr)
                {
                    strOut += (s+"\r\n");
                }
            }
            PropertyItem.InnerText = strOut;
            PropertyList.AppendChild(PropertyItem);
            PropertyItem = xmlDoc.CreateElement("Item");
            PropertyItem.SetAttribute("Name", "字体");
            PropertyItem.SetAttribute("PropertyID", "11");
            // Font.ToString() text followed by a space and the style name, such as Bold.
            PropertyItem.InnerText = this.字体.ToString()+" "+this.字体.Style.ToString();
            PropertyList.AppendChild(PropertyItem);
            PropertyItem = xmlDoc.CreateElement("Item");
            PropertyItem.SetAttribute("Name", "前景色");
            PropertyItem.SetAttribute("PropertyID", "12");
            // Colours are stored as the signed 32-bit ARGB integer from ToArgb.
            PropertyItem.InnerText = this.前景色.ToArgb().ToString();
            PropertyList.AppendChild(PropertyItem);
            PropertyItem = xmlDoc.CreateElement("Item");
            PropertyItem.SetAttribute("Name", "背景色");
            PropertyItem.SetAttribute("PropertyID", "13");
            PropertyItem.InnerText = this.背景色.ToArgb().ToString();
            PropertyList.AppendChild(PropertyItem);
            PropertyItem = xmlDoc.CreateElement("Item");
            PropertyItem.SetAttribute("Name", "选择");
            PropertyItem.SetAttribute("PropertyID", "14");
            // This is listBox1.SelectedIndex, so it is -1 when nothing is selected.
            PropertyItem.InnerText = this.选择.ToString();
            PropertyList.AppendChild(PropertyItem);

            XComponent.AppendChild(PropertyList);

            XmlElement Action = xmlDoc.CreateElement("ActionList");
            // Events are written in list order, with the name as an attribute, the ID as ActionID
            // and the data as inner text.
            foreach (EventBase E_ev in this.eventList)
            {
                PropertyItem = xmlDoc.CreateElement("Item");
                PropertyItem.SetAttribute("Name", E_ev.eventName);
                PropertyItem.SetAttribute("ActionID", E_ev.ID.ToString());
                PropertyItem.InnerText = E_ev.eventData;
                Action.AppendChild(PropertyItem);
            }
            XComponent.AppendChild(Action);
            XRoot.AppendChild(XComponent);
        }

        /// <summary>
        /// Only stored in _Enabled; the setter does not change ppControl or listBox1.
        /// </summary>
        [Browsable(true)]
        [Category("控件")]
        [Description("初始状态的使能属性")]
        public Boolean 使能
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
        /// <summary>
        /// Only stored in _Visible; the setter does not show or hide ppControl.
        /// </summary>
        [Browsable(true)]
        [Category("控件")]
        [Description("初始状态的可视属性")]
        public Boolean 可视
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
        /// <summary>
        /// Reads and writes ppControl.Width with no lock check, and the SizeChanged handler raises
        /// values below the minimum.
        /// </summary>
        [Browsable(true)]
        [Category("外观")]
        [Description("控件可操作区域的宽度")]
        public Int32 宽度
        {
            get
            {
                return ppControl.Width;
            }
            set
            {
                ppControl.Width = value;
            }
        }
        [Browsable(true)]
        [Category("外观")]
        [Description("控件可操作区域的高度")]
        public Int32 高度
        {
            get
            {
                return ppControl.Height;
            }
            set
            {
                ppControl.Height = value;
            }
        }
        /// <summary>
        /// While bLocked is set, writes are ignored without error, so the getter keeps the old
        /// value.
        /// </summary>
        [Browsable(true)]
        [Category("位置")]
        [Description("控件左上角X坐标")]
        public Int32 横坐标
        {
            get
            {
                return ppControl.Left;
            }
            set
            {
                if (!this.bLocked)
                {
                    ppControl.Left = value;
                }
            }
        }
        /// <summary>
        /// Same lock rule as 横坐标, applied to Top.
        /// </summary>
        [Browsable(true)]
        [Category("位置")]
        [Description("控件左上角Y坐标")]
        public Int32 纵坐标
        {
            get
            {
                return ppControl.Top;
            }
            set
            {
                if (!this.bLocked)
                {
                    ppControl.Top = value;
                }
            }
        }
        /// <summary>
        /// Applied to the inner listBox1, not to ppControl.
        /// </summary>
        [Browsable(true)]
        [Category("外观")]
        [Description("图片的边框")]
        public BorderStyle 边框
        {
            get
            {
                return this.ppControl.listBox1.BorderStyle;
            }
            set
            {
                this.ppControl.listBox1.BorderStyle = value;
            }
        }
        [Browsable(true)]
        [Category("外观")]
        [Description("页面无背景图形时使用的背景颜色")]
        public System.Drawing.Font 字体
        {
            get
            {
                return this.ppControl.listBox1.Font;
            }
            set
            {
                this.ppControl.listBox1.Font = value;
            }
        }
        [Browsable(true)]
        [Category("外观")]
        [Description("页面字体使用的默认颜色")]
        public System.Drawing.Color 前景色
        {
            get
            {
                return this.ppControl.listBox1.ForeColor;
            }
            set
            {
                this.ppControl.listBox1.ForeColor = value;
            }
        }
        /// <summary>
        /// Assigning replaces every item in listBox1 with the array's strings in order, and null
        /// empties the list box. Changing the array's contents later does not update listBox1 until
        /// the array is assigned again.
        /// </summary>
        [Browsable(true)]
        [Category("数据")]
        [Description("列表框的数据集合")]
        public String[] 列表集合
        {
            get
            {
                return this._ListStr;
            }
            set
            {
                this._ListStr = value;
                if (this._ListStr != null)
                {
                    this.ppControl.listBox1.Items.Clear();
                    foreach (string p in this._ListStr)
                    {
                        this.ppControl.listBox1.Items.Add(p);
                    }
                }
                else
                {
                    this.ppControl.listBox1.Items.Clear();
                }
                
            }
        }
        [Browsable(true)]
        [Category("外观")]
        [Description("控件背景的颜色")]
        public System.Drawing.Color 背景色
        {
            get
            {
                return this.ppControl.listBox1.BackColor;
            }
            set
            {
                this.ppControl.listBox1.BackColor = value;
            }
        }
        /// <summary>
        /// Passes straight to listBox1.SelectedIndex: -1 clears the selection, and an index outside
        /// the items throws ArgumentOutOfRangeException.
        /// </summary>
        [Browsable(true)]
        [Category("数据")]
        [Description("列表选择的项")]
        public Int32 选择
        {
            get
            {
                return this.ppControl.listBox1.SelectedIndex;
            }
            set
            {
                this.ppControl.listBox1.SelectedIndex = value;
            }
        }
        /// <summary>
        /// Draws editor markers over ppControl: a 2-pixel red frame when it is selected, a red L at
        /// the top left when it is locked, the ID in blue at the top right and the value in green
        /// at the bottom right. The Pen, Font and StringFormat are disposed at the end.
        /// </summary>
        private void pControl_Paint(object sender, PaintEventArgs e)
        {
            Pen ppen = new Pen(Brushes.Red);
            Font pfont = new Font("Arial", 7);
            PointF curPoint = new PointF(2, 2);
            StringFormat psf = new StringFormat();
            // Far alignment makes the text end at the anchor point. With the default 120 by 122
            // size, the ID ends at x 118 and the value at (118, 110).
            psf.Alignment = StringAlignment.Far;
            if (this.bSelected)
            {
                ppen.Width = 2;
                e.Graphics.DrawRectangle(ppen, 1, 1, ppControl.Width - 2, ppControl.Height - 2);
            }
            if (this.bLocked)
            {
                e.Graphics.DrawString("L", pfont, Brushes.Red, curPoint);
            }
            if (this.bShowID)
            {
                curPoint.X = ppControl.Width - 2;
                e.Graphics.DrawString(this._ID.ToString(),
                    pfont, Brushes.Blue, curPoint, psf);
            }
            if (this.bShowValue)
            {
                curPoint.X = ppControl.Width - 2;
                curPoint.Y = ppControl.Height - 2 - 10;
                e.Graphics.DrawString(this._Value.ToString(),
                    pfont, Brushes.Green, curPoint, psf);
            }
            ppen.Dispose();
            pfont.Dispose();
            psf.Dispose();
        }

        /// <summary>
        /// SetValue runs first, then focus moves to ppControl and the selection flag flips. With
        /// Ctrl held, this element is added to or removed from the shared SelectList and the grid
        /// shows the whole list; without Ctrl, every other element is deselected and the list
        /// becomes just this one or empty.
        /// </summary>
        private void pControl_Click(object sender, EventArgs e)
        {
            this.SetValue();
            ppControl.Focus();
            this.bSelected = !this.bSelected;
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
                OwverPage.ClearAllSeleted(this);

                StaticVar.PProject.SelectList.Clear();
                if (bSelected)
                {
                    StaticVar.PProject.SelectList.Add(this);
                    StaticVar.propertyView.propertyGrid1.SelectedObject = this;
                }
                else
                {
                    // When the click deselects the element, the property grid falls back to the
                    // page's work area.
                    StaticVar.propertyView.propertyGrid1.SelectedObject = OwverPage.OperArea;
                }
            }
            // Repaints so the selection frame drawn in pControl_Paint appears or disappears.
            pControl.Refresh();
        }

        /// <summary>
        /// Works only while the element is selected. Hovering with the left button up hit-tests a
        /// 3-pixel border band and stores a zone in iOperFX; dragging with the left button down
        /// acts on the zone stored at the last hover.
        /// </summary>
        private void pControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.bSelected)
            {
                if (e.Button != MouseButtons.Left)
                {
                    // Zone 0 means the interior, which drags the element. Corners are tested
                    // before edges, so a point such as (1, 1) gets corner 1 and never edge 5 or 7.
                    // For example, at width 120, (118, 50) lies at x >= 117 with y between 3 and
                    // 119, so it becomes zone 8 with a SizeWE cursor.
                    this.iOperFX = 0;
                    if (e.X < 3 && e.Y < 3)
                    {
                        this.iOperFX = 1;
                        this.ppControl.Cursor = Cursors.SizeNWSE;
                    }
                    else if (e.X >= this.ppControl.Width - 3 && e.Y >= this.ppControl.Height - 3)
                    {
                        this.iOperFX = 2;
                        this.ppControl.Cursor = Cursors.SizeNWSE;
                    }
                    else if (e.X < 3 && e.Y >= this.ppControl.Height - 3)
                    {
                        this.iOperFX = 3;
                        this.ppControl.Cursor = Cursors.SizeNESW;
                    }
                    else if (e.X >= this.ppControl.Width - 3 && e.Y < 3)
                    {
                        this.iOperFX = 4;
                        this.ppControl.Cursor = Cursors.SizeNESW;
                    }
                    else if (e.X >= 3 && e.X < this.ppControl.Width - 3 && e.Y < 3)
                    {
                        this.iOperFX = 5;
                        this.ppControl.Cursor = Cursors.SizeNS;
                    }
                    else if (e.X >= 3 && e.X < this.ppControl.Width - 3 && e.Y >= this.ppControl.Height - 3)
                    {
                        this.iOperFX = 6;
                        this.ppControl.Cursor = Cursors.SizeNS;
                    }
                    else if (e.X < 3 && e.Y >= 3 && e.Y < this.ppControl.Height - 3)
                    {
                        this.iOperFX = 7;
                        this.ppControl.Cursor = Cursors.SizeWE;
                    }
                    else if (e.X >= this.ppControl.Width - 3 && e.Y >= 3 && e.Y < this.ppControl.Height - 3)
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
                    switch (this.iOperFX)
                    {
                        // Move. The pointer is relative to ppControl, which moves with it, so e
                        // minus the press point gives the step since the last event. That step is
                        // applied to every selected, unlocked control in SelectList. With an empty
                        // SelectList only this control moves, and its lock is not checked.
                        case 0:
                            if (StaticVar.PProject.SelectList.Count > 0)
                            {
                                foreach (ControlBase pc in StaticVar.PProject.SelectList)
                                {
                                    if (pc.bSelected && !pc.bLocked)
                                    {
                                        pc.pControl.Top += e.Y - this.bY;
                                        pc.pControl.Left += e.X - this.bX;
                                    }
                                }
                            }
                            else
                            {
                                this.ppControl.Top += e.Y - this.bY;
                                this.ppControl.Left += e.X - this.bX;
                            }
                            break;
                        // Top-left corner. A pointer beyond the left or top edge gives negative
                        // coordinates, for example e.X = -5 moves Left by -5 and adds 5 to Width,
                        // so the opposite edges stay where they are.
                        case 1:
                            if (bLocked) break;
                            ppControl.Top += e.Y;
                            ppControl.Left += e.X;
                            ppControl.Height -= e.Y;
                            ppControl.Width -= e.X;
                            break;
                        // Bottom-right corner: the size simply follows the pointer position inside
                        // the control.
                        case 2:
                            ppControl.Height = e.Y;
                            ppControl.Width = e.X;
                            break;
                        // Top-right corner: the top edge moves by e.Y, while the width is set from
                        // e.X.
                        case 4:
                            if (bLocked) break;
                            ppControl.Top += e.Y;
                            ppControl.Height -= e.Y;
                            ppControl.Width = e.X;
                            break;
                        // Bottom-left corner: the left edge moves by e.X, while the height is set
                        // from e.Y.
                        case 3:
                            if (bLocked) break;
                            ppControl.Left += e.X;
                            ppControl.Height = e.Y;
                            ppControl.Width -= e.X;
                            break;
                        // Left edge only, keeping the right edge fixed in the same way as corner
                        // 1.
                        case 7:
                            if (bLocked) break;
                            ppControl.Left += e.X;
                            ppControl.Width -= e.X;
                            break;
                        case 8:
                            ppControl.Width = e.X;
                            break;
                        // Top edge only, keeping the bottom edge fixed.
                        case 5:
                            if (bLocked) break;
                            ppControl.Top += e.Y;
                            ppControl.Height -= e.Y;
                            break;
                        case 6:
                            ppControl.Height = e.Y;
                            break;
                    }
                }
            }
            // Runs on every move, whether or not the element is selected.
            this.SetCursor();
        }

        /// <summary>
        /// Sets the page-wide Ctrl flag that pControl_Click reads to choose multi-select.
        /// </summary>
        private void pControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                OwverPage._Ctrl = true;
            }
        }

        /// <summary>
        /// Clears the flag only once Ctrl is no longer held in the released key state.
        /// </summary>
        private void pControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (!e.Control)
            {
                OwverPage._Ctrl = false;
            }
        }

        /// <summary>
        /// Resets the resize or move cursor when the pointer leaves the control.
        /// </summary>
        private void pControl_MouseLeave(object sender, EventArgs e)
        {
            ppControl.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Each left press pushes an undo snapshot before any move, then records the press point
        /// and the starting position and size. The drag steps and pControl_MouseUp compare against
        /// these.
        /// </summary>
        private void ppControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                StaticVar.PProject.pageOperate.UndoAdd();
                bX = e.X;
                bL = this.pControl.Left;
                bT = this.pControl.Top;
                bSize = this.pControl.Size;
                bY = e.Y;
            }
        }

        private void ppControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (bL == this.pControl.Left && bT == this.pControl.Top && bSize == this.pControl.Size && e.Button == MouseButtons.Left)
            {
                // A left press always pushes an undo snapshot, so if the element ends where and as
                // large as it started, that snapshot is popped and its copied controls disposed. A plain click
                // therefore leaves no undo entry.
                PageWindow page = StaticVar.PProject.pageOperate.UndoStack.Pop();
                foreach(ControlBase component in page.ControlList)
                {
                    component.pControl.Dispose();
                    component.Dispose();
                }
                page.ControlList.Clear();
                page.Dispose();
            }
            // Runs on every mouse-up, whether or not the undo entry was dropped.
            MaxBorder(pControl, pControl.Parent);
        }

        /// <summary>
        /// While ppControl has focus, the inner list box is disabled and takes no input.
        /// </summary>
        private void ppControl_Enter(object sender, EventArgs e)
        {
            this.ppControl.listBox1.Enabled = false;
        }

        /// <summary>
        /// Re-enables the inner list box once focus leaves ppControl.
        /// </summary>
        private void ppControl_Leave(object sender, EventArgs e)
        {
            this.ppControl.listBox1.Enabled = true;
        }
    }
}
