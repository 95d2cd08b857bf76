/*
 * Timer element for the page designer: a 50×50 image tile taken from the resources stands for a
 * timer with a millisecond interval and an initial enabled flag. Its own private paint, click, key
 * and mouse handlers hide the base handlers of the same names, so InitializeComponent wires these.
 * The tile therefore has no resize handles, only moves with the selection, and also draws its
 * name. InitContorlAttr places a new timer on a page, Clone copies one onto a page, and
 * SaveXComponent writes it as a Compoenent node with four properties and its action list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;

namespace ZenviTo.Controls
{
    /// <summary>
    /// A timer has no visual size of its own, so only position, interval and enabled state are
    /// edited and saved.
    /// </summary>
    public class ECTimer : ControlBase
    {
        private Container components = null;

        /// <summary>
        /// Interval in milliseconds, 1000 until set; the 间隔 setter keeps it above 0.
        /// </summary>
        private int _Number = 1000;

        /// <summary>
        /// The on-screen tile; Init makes the base pControl refer to it.
        /// </summary>
        private FensaToImage ppControl;

        #region Constructors

        /// <summary>
        /// Both constructors go through Init, so pControl is set however the timer is created.
        /// </summary>
        public ECTimer()
        {
            Init();
        }

        public ECTimer(IContainer container)
        {
            container.Add(this);
            Init();
        }

        /// <summary>
        /// InitializeComponent must run first, because it creates ppControl; assigning pControl
        /// earlier would store null.
        /// </summary>
        private void Init()
        {
            InitializeComponent();
            this.pControl = this.ppControl;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Disposes only this class's container; the base Dispose then disposes its own.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Set the component designer variables.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ECTimer));
            this.ppControl = new FensaToImage();
            //
            // ppControl
            //
            this.ppControl.BackgroundImage = ((Image)(resources.GetObject("ppControl.BackgroundImage")));
            this.ppControl.BackgroundImageLayout = ImageLayout.Stretch;
            this.ppControl.Location = new Point(0, 0);
            this.ppControl.Name = "ppControl";
            this.ppControl.Size = new Size(50, 50);
            this.ppControl.TabIndex = 0;
            this.ppControl.MouseLeave += new EventHandler(this.pControl_MouseLeave);
            this.ppControl.Paint += new PaintEventHandler(this.pControl_Paint);
            this.ppControl.Click += new EventHandler(this.pControl_Click);
            this.ppControl.MouseMove += new MouseEventHandler(this.pControl_MouseMove);
            this.ppControl.KeyUp += new KeyEventHandler(this.pControl_KeyUp);
            this.ppControl.MouseDown += new MouseEventHandler(this.ppControl_MouseDown);
            this.ppControl.MouseUp += new MouseEventHandler(this.ppControl_MouseUp);
            this.ppControl.KeyDown += new KeyEventHandler(this.pControl_KeyDown);
        }

        /// <summary>
        /// 控件名
        /// </summary>
        /// <param name="page"></param>
        /// <param name="sName"></param>
        /// <param name="pLeft"></param>
        /// <param name="pTop"></param>
        public override void InitContorlAttr(PageWindow page, byte iID, String sName, byte byClass, int pLeft, int pTop)
        {
            // The value starts equal to the ID, and the tile is parented to the page's OperPanel
            // and uses the page's ppMenu as its context menu.
            this.OwverPage = page;
            this._Name = sName;
            this._ID = iID;
            this._Value = this.ID;
            this._Class = byClass;
            this.ppControl.Top = pTop;
            this.ppControl.Left = pLeft;
            this.ppControl.Parent = this.OwverPage.OperArea.OperPanel;
            this.ppControl.ContextMenuStrip = this.OwverPage.OperArea.ppMenu;
        }

        /// <summary>
        /// Copies another timer onto this page, keeping the source's ID and name when the page
        /// accepts them and otherwise picking new ones.
        /// </summary>
        public override void Clone(PageWindow page, ControlBase soucControl)
        {
            ECTimer timer = (ECTimer)soucControl;
            this.OwverPage = page;
            this.ppControl.Parent = this.OwverPage.OperArea.OperPanel;
            this.ppControl.ContextMenuStrip = this.OwverPage.OperArea.ppMenu;
            // If the page rejects the source ID, getVaildControlID supplies a replacement.
            if (this.OwverPage.CheckVaildControlID(timer._ID))
            {
                this._ID = timer._ID;
            }
            else
            {
                this._ID = this.OwverPage.getVaildControlID();
            }

            // A taken name gets a random non-negative number appended, for example "Timer1"
            // becomes "Timer1" followed by digits; the result is not checked again.
            Random rnd = new Random();
            if (this.OwverPage.CheckVaildControlName(timer.名称))
            {
                this._Name = timer._Name;
            }
            else
            {
                this._Name = timer._Name + Convert.ToString(rnd.Next());
            }
            _Value = timer._Value;
            _Class = timer._Class;
            // Copied through the setters, so the interval check applies and the position is set
            // only while this copy is unlocked.
            使能 = timer.使能;
            横坐标 = timer.横坐标;
            纵坐标 = timer.纵坐标;
            间隔 = timer.间隔;
            // Registers with the page before the events are copied.
            OwverPage.ControlList.Add(this);

            // The events are copied into new EventBase objects, so editing the copy's actions
            // leaves the source's untouched.
            this.eventList.Clear();
            foreach (EventBase eb in timer.eventList)
            {
                EventBase newEvent = new EventBase();
                newEvent.ID = eb.ID;
                newEvent.eventName = eb.eventName;
                newEvent.eventData = eb.eventData;
                this.eventList.Add(newEvent);
            }
        }

        /// <summary>
        /// The base call adds nothing; the node is built here in the same layout as SaveComponent
        /// produces.
        /// </summary>
        public override void SaveXComponent(XmlDocument xmlDoc, System.Xml.XmlElement XRoot, string imagePath)
        {
            base.SaveXComponent(xmlDoc, XRoot, imagePath);
            XmlElement XCom = xmlDoc.CreateElement("Compoenent");
            XCom.SetAttribute("类别", this._Class.ToString());
            XCom.SetAttribute("名称", this._Name);
            XCom.SetAttribute("ID", this._ID.ToString());
            XCom.SetAttribute("值", this._Value.ToString());

            XmlElement xpl = xmlDoc.CreateElement("PropertyList");
            XCom.AppendChild(xpl);
            // PropertyIDs 3 to 6 identify the four properties; 使能 is saved as "True" or "False" by
            // bool.ToString.
            XmlElement xp = xmlDoc.CreateElement("Item");
            xp.SetAttribute("Name", "间隔");
            xp.SetAttribute("PropertyID", "3");
            xp.InnerText = this.间隔.ToString();
            xpl.AppendChild(xp);

            xp = xmlDoc.CreateElement("Item");
            xp.SetAttribute("Name", "使能");
            xp.SetAttribute("PropertyID", "4");
            xp.InnerText = this.使能.ToString();
            xpl.AppendChild(xp);

            xp = xmlDoc.CreateElement("Item");
            xp.SetAttribute("Name", "横坐标");
            xp.SetAttribute("PropertyID", "5");
            xp.InnerText = this.横坐标.ToString();
            xpl.AppendChild(xp);

            xp = xmlDoc.CreateElement("Item");
            xp.SetAttribute("Name", "纵坐标");
            xp.SetAttribute("PropertyID", "6");
            xp.InnerText = this.纵坐标.ToString();
            xpl.AppendChild(xp);

            // The PropertyList is already XCom's only child, so appending it again keeps it first,
            // ahead of the ActionList.
            XCom.AppendChild(xpl);
            XmlElement xal = xmlDoc.CreateElement("ActionList");
            foreach (EventBase eb in this.eventList)
            {
                xp = xmlDoc.CreateElement("Item");
                xp.SetAttribute("Name", eb.eventName);
                xp.SetAttribute("ActionID", eb.ID.ToString());
                xp.InnerText = eb.eventData;
                xal.AppendChild(xp);
            }
            XCom.AppendChild(xal);
            XRoot.AppendChild(XCom);
        }

        #endregion Methods

        #region Methods

        /// <summary>
        ///     面板重绘控件事件
        /// </summary>
        private void pControl_Paint(object sender, PaintEventArgs e)
        {
            // Same overlays as the base paint, plus the element name drawn in white at the top
            // left with the tile's font.
            Pen pen = new Pen(Brushes.Red);
            Font f = new Font("Arial", 7);
            if (bSelected)
            {
                pen.Width = 2.0F;
                e.Graphics.DrawRectangle(pen, 1, 1, ppControl.Width - 2, ppControl.Height - 2);
            }
            if (bLocked)
            {
                e.Graphics.DrawString("L", f, Brushes.Red, new PointF(2, 2));
            }
            if (bShowID)
            {
                PointF pf = new PointF(ppControl.Width - 2, 2);
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(this._ID.ToString(), f, Brushes.Blue, pf, sf);
                sf.Dispose();
            }
            if (bShowValue)
            {
                PointF pf = new PointF(ppControl.Width - 2, ppControl.Height - 2 - 10);
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(this._Value.ToString(), f, Brushes.Green, pf, sf);
                sf.Dispose();
            }
            e.Graphics.DrawString(this.名称, ppControl.Font, Brushes.White, new Point(0, 0));
            pen.Dispose();
            f.Dispose();
        }

        /// <summary>
        ///     面板的单击控件事件
        /// </summary>
        private void pControl_Click(object sender, System.EventArgs e)
        {
            // Same selection rules as the base click: Ctrl toggles membership in the shared list;
            // otherwise the click gives a single selection or clears it.
            this.SetValue();
            this.ppControl.Focus();
            this.bSelected = !this.bSelected;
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
                //清除其它标记
                this.OwverPage.ClearAllSeleted(this);
                StaticVar.PProject.SelectList.Clear();
                if (this.bSelected)
                {
                    StaticVar.PProject.SelectList.Add(this);
                    StaticVar.propertyView.propertyGrid1.SelectedObject = this;
                }
                else
                {
                    StaticVar.propertyView.propertyGrid1.SelectedObject = this.OwverPage.OperArea;
                }
            }
            pControl.Refresh();
        }

        /// <summary>
        /// 按键按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Sets the page's Ctrl flag that the click handler reads for multi-select.
            if (e.Control)
            {
                this.OwverPage._Ctrl = true;
            }
        }

        /// <summary>
        /// 按键弹起
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pControl_KeyUp(object sender, KeyEventArgs e)
        {
            // Clears the flag once a key is released without Ctrl.
            if (!e.Control)
            {
                this.OwverPage._Ctrl = false;
            }
        }

        /// <summary>
        ///     鼠标移出控件
        /// </summary>
        private void pControl_MouseLeave(object sender, EventArgs e)
        {
            // Restores the cursor left by a hover or numbering mode.
            ppControl.Cursor = Cursors.Default;
        }

        /// <summary>
        ///     鼠标按下控件
        /// </summary>
        private void ppControl_MouseDown(object sender, MouseEventArgs e)
        {
            // Records the press point and position but not the size, since the timer cannot be
            // resized.
            if (e.Button == MouseButtons.Left)
            {
                StaticVar.PProject.pageOperate.UndoAdd();
                this.bX = e.X;
                this.bL = this.pControl.Left;
                this.bT = this.pControl.Top;
                this.bY = e.Y;
            }
        }

        /// <summary>
        ///     鼠标落下控件
        /// </summary>
        private void ppControl_MouseUp(object sender, MouseEventArgs e)
        {
            // A left release with the position unchanged pops and disposes the snapshot MouseDown
            // pushed, then the tile is clamped inside its parent.
            if (this.bL == this.pControl.Left && this.bT == this.pControl.Top && e.Button == MouseButtons.Left)
            {
                PageWindow ppw = StaticVar.PProject.pageOperate.UndoStack.Pop();
                foreach (ControlBase cb in ppw.ControlList)
                {
                    cb.pControl.Dispose();
                    cb.Dispose();
                }
                ppw.ControlList.Clear();
                ppw.Dispose();
            }
            this.MaxBorder(this.pControl, this.pControl.Parent);
        }

        /// <summary>
        ///     控件移动鼠标移动控件事件
        /// </summary>
        private void pControl_MouseMove(object sender, MouseEventArgs e)
        {
            // A selected timer always shows the move cursor; there are no resize handles to test.
            if (this.bSelected)
            {
                if (e.Button != MouseButtons.Left)
                {
                    this.ppControl.Cursor = Cursors.SizeAll;
                }
                // A drag moves every selected, unlocked element by the pointer's offset from the
                // press point, and moves nothing when the shared selection is empty.
                if (e.Button == MouseButtons.Left && StaticVar.PProject.SelectList.Count > 0)
                {
                    foreach (ControlBase cb in StaticVar.PProject.SelectList)
                    {
                        if (cb.bSelected && !cb.bLocked)
                        {
                            cb.pControl.Top = cb.pControl.Top + (e.Y - this.bY);
                            cb.pControl.Left = cb.pControl.Left + (e.X - this.bX);
                        }
                    }
                }
            }
            this.SetCursor();
        }

        #endregion Methods

        #region Properties

        [Description("开启后触发延时毫秒")]
        [Category("控件")]
        [Browsable(true)]
        public int 间隔
        {
            // Values of 0 or below are rejected with a message box and the previous interval is
            // kept.
            get { return this._Number; }
            set
            {
                if (value > 0)
                {
                    this._Number = value;
                }
                else
                {
                    MessageBox.Show("值必须大于0");
                }
            }
        }

        /// <summary>
        ///     控件在页面显示区按指定坐标显示（左上角坐标）
        /// </summary>
        [Description("控件左上角X坐标")]
        [Browsable(true)]
        [Category("位置")]
        public int 横坐标
        {
            get
            {
                // Reads the tile's position directly, so it follows moves made by dragging.
                return ppControl.Left;
            }
            set
            {
                //如已锁定，则不予操作
                if (!this.bLocked)
                {
                    ppControl.Left = value;
                }
            }
        }

        /// <summary>
        ///     控件在页面显示区按指定坐标显示（左上角坐标）
        /// </summary>
        [Description("控件左上角Y坐标")]
        [Browsable(true)]
        [Category("位置")]
        public int 纵坐标
        {
            get
            {
                return ppControl.Top;
            }
            set
            {
                //如已锁定，则不予操作
                if (!this.bLocked)
                {
                    ppControl.Top = value;
                }
            }
        }

        /// <summary>
        /// Initial enabled state, stored in the base _Enabled field.
        /// </summary>
        [Browsable(true)]
        [Description("初始状态的使能属性")]
        [Category("控件")]
        public Boolean 使能
        {
            get
            {
                return _Enabled;
            }
            set
            {
                _Enabled = value;
            }
        }

        #endregion Properties
    }
}
