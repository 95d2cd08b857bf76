/*
 * Wraps a text-box surface (ppControl) as a design-time control on a page editor: its properties
 * feed the property grid, and its mouse handlers select, drag and resize it. InitContorlAttr
 * places a new instance on a page and Clone copies one from another page; either must run before
 * the control is shown, because both set OwverPage, which the handlers and the save code read.
 * SaveXComponent writes the component, its property items and its actions as XML. MouseDown
 * records a snapshot and MouseUp drops it when nothing moved, so the two must come as a pair.
 * Selection state lives in the shared StaticVar.PProject.SelectList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;
using ZenviTo;
using ZenviTo.控件;

namespace ZenviTo.Controls
{
    /// <summary>
    /// Text-box design element; base members such as pControl, bSelected, bLocked, OwverPage and
    /// eventList are shared with the page and the other controls.
    /// </summary>
    public class ECText : ControlBase
    {
        /// <summary>
        /// Backs 密码显示, since PasswordChar alone is not read back as a bool.
        /// </summary>
        bool _Password;

        /// <summary>
        /// Holds designer components; it is only disposed here, in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The visible surface; every geometry, font and colour property reads or writes this
        /// control or its textBox1.
        /// </summary>
        public ZenviTo.控件.FensaToText ppControl;

        public ECText()
        {
            // Init must follow InitializeComponent, because it replaces the designer size of
            // 100x25 with 50x36 on the same instance.
            InitializeComponent();
            Init();
            // The handler is attached after Init, so the initial resize is not clamped; later size
            // changes are.
            ppControl.SizeChanged += new EventHandler(ppControl_SizeChanged);
            
        }
        //圖標的尺寸改变事件
        private void ppControl_SizeChanged(object sender, EventArgs e)
        {
            // Clamps to the ecText minimum; setting 宽度 raises SizeChanged again, but the second
            // pass finds the size in range and stops.
            if (this.宽度 < ControlMinSize.ecText.minWidth)
            {
                this.宽度 = ControlMinSize.ecText.minWidth;
            }
            if (this.高度 < ControlMinSize.ecText.minHeight)
            {
                this.高度 = ControlMinSize.ecText.minHeight;
            }
        }
        /// <summary>
        /// Designer constructor: it registers with the container, then runs the same setup order as
        /// the default constructor.
        /// </summary>
        public ECText(System.ComponentModel.IContainer container)
        {
            
            /// Windows.Forms Class Composition Designer support
            container.Add(this);

            InitializeComponent();
            Init();
            ppControl.SizeChanged += new EventHandler(ppControl_SizeChanged);
        }
        void Init()
        {
            // Points the base-class pControl at ppControl, so shared code such as group dragging
            // and MaxBorder moves this surface.
            pControl = ppControl;
            pControl.Size = new Size(50, 36);
        }

        /// <summary>
        /// Sets up a freshly placed control: identity, position, caption and attachment to the
        /// page's operating panel and context menu.
        /// </summary>
        public override void InitContorlAttr(PageWindow page, byte iID, string sName, byte byClass, int pLeft, int pTop)
        {
            OwverPage = page;
            _Name = sName;
            _ID = iID;
            // The value is taken from the ID property after _ID has been assigned, so a new
            // control starts with its value equal to its ID.
            _Value = ID;
            _Class = byClass;
            // The caption starts as the control name.
            ppControl.textBox1.Text = sName;
            ppControl.Top = pTop;
            ppControl.Left = pLeft;
            // Setting Parent is what makes the control appear inside the page's panel.
            ppControl.Parent = OwverPage.OperArea.OperPanel;
            ppControl.ContextMenuStrip = OwverPage.OperArea.ppMenu;
        }

        /// <summary>
        /// Copies soucControl onto a new page and registers it there. Parent is set first, so the
        /// geometry copied below applies inside the target panel.
        /// </summary>
        public override void Clone(PageWindow page, ControlBase soucControl)
        {         
            ECText source = (ECText)soucControl;
            OwverPage = page;
            ppControl.Parent = OwverPage.OperArea.OperPanel;
            ppControl.ContextMenuStrip = OwverPage.OperArea.ppMenu;
            this.字体 = source.字体;
            // The source ID is reused when the page's check accepts it; otherwise the page
            // supplies a fresh one.
            if (OwverPage.CheckVaildControlID(source._ID))
            {
                this._ID = source._ID;
            }
            else
            {
                this._ID = OwverPage.getVaildControlID();
            }
            Random random = new Random();
            // If the name check fails, a random non-negative integer is appended. For example,
            // source name "T1" with random 12345 becomes "T112345".
            if (OwverPage.CheckVaildControlName(source.名称))
            {
                this._Name = source._Name;
            }
            else
            {
                this._Name = source._Name + Convert.ToString(random.Next());
            }
            this._Value = source._Value;
            this._Class = source._Class;
            this.使能 = source.使能;
            this.可视 = source.可视;
            // The 横坐标 and 纵坐标 setters ignore writes while bLocked is set on this instance, so the
            // copied position only applies when the new control is unlocked.
            this.横坐标 = source.横坐标;
            this.纵坐标 = source.纵坐标;
            this.宽度 = source.宽度;
            this.高度 = source.高度;
            this.边框 = source.边框;
            this.前景色 = source.前景色;
            this.背景色 = source.背景色;
            this.标题 = source.标题;
            this.密码显示 = source.密码显示;
            // Adds the control to the page list, after which the page treats it as one of its own.
            OwverPage.ControlList.Add(this);
            // Events are rebuilt as new EventBase objects, so editing the clone's events does not
            // change the source's entries.
            eventList.Clear();
            EventBase eb = null;
            foreach (EventBase e in source.eventList)
            {
                eb = new EventBase();
                eb.ID = e.ID;
                eb.eventName = e.eventName;
                eb.eventData = e.eventData;
                eventList.Add(eb);
            }
        }
        /// <summary>
        /// Appends one Compoenent element under XRoot with attributes for class, name, ID and
        /// value, a PropertyList with PropertyIDs 3 to 14, and an ActionList with one Item per
        /// event. The base implementation runs first.
        /// </summary>
        public override void SaveXComponent(XmlDocument xmlDoc, XmlElement XRoot, string imagePath)
        {
            base.SaveXComponent(xmlDoc, XRoot, imagePath);
            XmlElement XComponent = xmlDoc.CreateElement("Compoenent");
            XComponent.SetAttribute("类别", _Class.ToString());
            XComponent.SetAttribute("名称", _Name);
            XComponent.SetAttribute("ID", _ID.ToString());
            XComponent.SetAttribute("值", _Value.ToString());

            XmlElement XPropertyList = xmlDoc.CreateElement("PropertyList");
            XComponent.AppendChild(XPropertyList);

            XmlElement XItem = xmlDoc.CreateElement("Item");
            XItem.SetAttribute("Name", "宽度");
            XItem.SetAttribute("PropertyID", "3");
            // Each property is one Item whose Name is the property name, whose PropertyID is a
            // fixed number and whose text is the value.
            XItem.InnerText = 宽度.ToString();
            XPropertyList.AppendChild(XItem);

            XItem = xmlDoc.CreateElement("Item");
            XItem.SetAttribute("Name", "高度");
            XItem.SetAttribute("PropertyID", "4");
            XItem.InnerText = 高度.ToString();
            XPropertyList.AppendChild(XItem);

            XItem = xmlDoc.CreateElement("Item");
            XItem.SetAttribute("Name", "横坐标");
            XItem.SetAttribute("PropertyID", "5");
            XItem.InnerText = 横坐标.ToString();
            XPropertyList.AppendChild(XItem);

            XItem = xmlDoc.CreateElement("Item");
            XItem.SetAttribute("Name", "纵坐标");
            XItem.SetAttribute("PropertyID", "6");
            XItem.InnerText = 纵坐标.ToString();
            XPropertyList.AppendChild(XItem);

            XItem = xmlDoc.CreateElement("Item");
            XItem.SetAttribute("Name", "使能");
            XItem.SetAttribute("PropertyID", "7");
            XItem.InnerText = 使能.ToString();
            XPropertyList.AppendChild(XItem);

            XItem = xmlDoc.CreateElement("Item");
            XItem.SetAttribute("Name", "可视");
            XItem.SetAttribute("PropertyID", "8");
            XItem.InnerText = 可视.ToString();
            XPropertyList.AppendChild(XItem);

            XItem = xmlDoc.CreateElement("Item");
            XItem.SetAttribute("Name", "边框");
            XItem.SetAttribute("PropertyID", "9");
            XItem.InnerText = 边框.ToString();
            XPropertyList.AppendChild(XItem);

            XItem = xmlDoc.CreateElement("Item");
            XItem.SetAttribute("Name", "标题");
            XItem.SetAttribute("PropertyID", "10");
            // Saves the caption from Text rather than the 标题 line array, so several lines are
            // stored as one string joined by line breaks.
            XItem.InnerText = ppControl.textBox1.Text;
            XPropertyList.AppendChild(XItem);

            XItem = xmlDoc.CreateElement("Item");
            XItem.SetAttribute("Name", "字体");
            XItem.SetAttribute("PropertyID", "11");
            // Font.ToString followed by the style name, for example a bold font followed by "
            // Bold".
            XItem.InnerText = 字体.ToString()+" "+字体.Style.ToString();
            XPropertyList.AppendChild(XItem);

            XItem = xmlDoc.CreateElement("Item");
            XItem.SetAttribute("Name", "前景色");
            XItem.SetAttribute("PropertyID", "12");
            // Colours are stored as signed ARGB integers; opaque red (FF,FF,00,00) saves as
            // -65536.
            XItem.InnerText = 前景色.ToArgb().ToString();
            XPropertyList.AppendChild(XItem);

            XItem = xmlDoc.CreateElement("Item");
            XItem.SetAttribute("Name", "背景色");
            XItem.SetAttribute("PropertyID", "13");
            XItem.InnerText = 背景色.ToArgb().ToString();
            XPropertyList.AppendChild(XItem);

            XItem = xmlDoc.CreateElement("Item");
            XItem.SetAttribute("Name", "密码显示");
            XItem.SetAttribute("PropertyID", "14");
            XItem.InnerText = 密码显示.ToString();
            XPropertyList.AppendChild(XItem);

            // XPropertyList is already a child, and AppendChild on an attached node moves it, so
            // the element still appears only once.
            XComponent.AppendChild(XPropertyList);

            XmlElement XActionList = xmlDoc.CreateElement("ActionList");
            foreach (EventBase e in eventList)
            {
                XItem = xmlDoc.CreateElement("Item");
                // Each action keeps its name, its numeric ID and its data text.
                XItem.SetAttribute("Name", e.eventName);
                XItem.SetAttribute("ActionID", e.ID.ToString());
                XItem.InnerText = e.eventData;
                XActionList.AppendChild(XItem);
            }
            XComponent.AppendChild(XActionList);
            XRoot.AppendChild(XComponent);
        }

        #region 单件独享的属性

        /// <summary>
        /// Stored only in _Enabled; it does not change ppControl and is saved as the initial
        /// enabled state.
        /// </summary>
        [Category("控件"), Description("初始状态的使能属性"), Browsable(true)]
        public bool 使能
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

        /// <summary>
        /// Stored only in _Visible; the design surface stays visible whatever this holds.
        /// </summary>
        [Category("控件"), Description("初始状态的可视属性"), Browsable(true)]
        public bool 可视
        {
            get
            {
                return _Visible;
            }
            set
            {
                _Visible = value;
            }
        }

        [Category("外观"), Description("控件可操作区域的宽度"), Browsable(true)]
        public int 宽度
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

        [Category("外观"), Description("控件可操作区域的高度"), Browsable(true)]
        public int 高度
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
        /// Writes are ignored while the control is locked; reads always return the current Left.
        /// </summary>
        [Category("位置"), Description("控件左上角X坐标"), Browsable(true)]
        public int 横坐标
        {
            get
            {
                return ppControl.Left;
            }
            set
            {
                if (!bLocked)
                {
                    ppControl.Left = value;
                }
            }
        }

        /// <summary>
        /// Same lock rule as 横坐标, applied to Top.
        /// </summary>
        [Category("位置"), Description("控件左上角Y坐标"), Browsable(true)]
        public int 纵坐标
        {
            get
            {
                return ppControl.Top;
            }
            set
            {
                if (!bLocked)
                {
                    ppControl.Top = value;
                }
            }
        }

        [Category("外观"), Description("图片的边框"), Browsable(true)]
        public BorderStyle 边框
        {
            get
            {
                return ppControl.textBox1.BorderStyle;
            }
            set
            {
                ppControl.textBox1.BorderStyle = value;
            }
        }

        [Category("外观"), Description("控件字体"), Browsable(true)]
        public Font 字体
        {
            get
            {
                return ppControl.textBox1.Font;
            }
            set
            {
                ppControl.textBox1.Font = value;
            }
        }

        [Category("外观"), Description("字体使用的默认颜色"), Browsable(true)]
        public Color 前景色
        {
            get
            {
                return ppControl.textBox1.ForeColor;
            }
            set
            {
                ppControl.textBox1.ForeColor = value;
            }
        }

        [Category("外观"), Description("标签内容文字"), Browsable(true)]
        public string[] 标题
        {
            get
            {
                return ppControl.textBox1.Lines;
            }
            set
            {
                ppControl.textBox1.Lines = value;
            }
        }

        [Category("外观"), Description("控件背景的颜色"), Browsable(true)]
        public Color 背景色
        {
            get
            {
                return ppControl.textBox1.BackColor;
            }
            set
            {
                ppControl.textBox1.BackColor = value;
            }
        }

        [Category("外观"), Description("标签内容用*替代"), Browsable(true)]
        public bool 密码显示 
        {
            get 
            {
                return _Password;
            }
            set 
            {
                if (value)
                {
                    ppControl.textBox1.PasswordChar = '*';
                }
                else
                {
                    ppControl.textBox1.PasswordChar = '\0';
                }
                _Password = value;
            }
        }

        #endregion 单件独享的属性


        /// <summary>
        /// Draws editor cues over the surface: a 2-pixel red frame when selected, a red "L" when
        /// locked, the ID in blue at the top right, and the value in green at the bottom right.
        /// </summary>
        private void pControl_Paint(object sender, PaintEventArgs e)
        {
            Pen Border = new Pen(Brushes.Red);
            Font tipFont = new Font("Arial", 7);
            PointF tipPoint = new PointF(2, 2);
            StringFormat sf = new StringFormat();
            // Far alignment makes the X of tipPoint the right edge of the text, so at width 50 the
            // ID ends at x=48.
            sf.Alignment = StringAlignment.Far;
            if (bSelected)
            {
                Border.Width = 2;
                e.Graphics.DrawRectangle(Border, 1, 1, ppControl.Width - 2, ppControl.Height - 2);
            }
            if (bLocked)
            {
                e.Graphics.DrawString("L", tipFont, Brushes.Red, tipPoint);
            }
            if (bShowID)
            {
                tipPoint.X = ppControl.Width - 2;
                e.Graphics.DrawString(_ID.ToString(), tipFont, Brushes.Blue, tipPoint, sf);
            }
            if (bShowValue)
            {
                tipPoint.X = ppControl.Width - 2;
                // Places the value 12 pixels above the bottom edge; at height 36 that is y=24.
                tipPoint.Y = ppControl.Height - 2 - 10;
                e.Graphics.DrawString(_Value.ToString(), tipFont, Brushes.Green, tipPoint, sf);
            }
            // Pen, font and format are created on every paint and released here.
            Border.Dispose();
            tipFont.Dispose();
            sf.Dispose();
        }

        //鼠标单击事件
        private void pControl_Click(object sender, EventArgs e)
        {
            // Toggles selection. With Ctrl held (tracked by KeyDown/KeyUp), the control is added
            // to or removed from the shared SelectList, and the grid shows the whole list. Without
            // Ctrl, other selections are cleared, and the grid shows this control or, when
            // deselected, the page's operating area.
            SetValue();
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
            // Repaints so the selection frame shown by pControl_Paint matches bSelected.
            pControl.Refresh();
        }

        /// <summary>
        /// Only acts on a selected control. With no left button held, it picks a resize handle from
        /// a 3-pixel band at the edges and sets the cursor. With the left button held, it applies
        /// the handle picked before the press.
        /// </summary>
        private void pControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (bSelected)
            {
                if (e.Button != MouseButtons.Left)
                {
                    // Because iOperFX changes only while the button is up, the handle chosen on
                    // hover stays fixed for the whole drag.
                    iOperFX = 0;   //不进行任何操作                  
                    //左上角
                    if ((e.X < 3) && (e.Y < 3))
                    {
                        iOperFX = 1;
                        ppControl.Cursor = Cursors.SizeNWSE;
                    }
                        //右下角
                    else if (e.X >= (ppControl.Width - 3) && e.Y >= ppControl.Height - 3)
                    {
                        iOperFX = 2;
                        ppControl.Cursor = Cursors.SizeNWSE;
                    }
                        //左下角
                    else if (e.X < 3 && e.Y >= ppControl.Height - 3)
                    {
                        iOperFX = 3;
                        ppControl.Cursor = Cursors.SizeNESW;
                    }
                        //右上角
                    else if (e.X >= ppControl.Width - 3 && e.Y < 3)
                    {
                        iOperFX = 4;
                        ppControl.Cursor = Cursors.SizeNESW;
                    }
                        //上边框
                    else if (e.X >= 3 && e.X < ppControl.Width - 3 && e.Y < 3)
                    {
                        iOperFX = 5;
                        ppControl.Cursor = Cursors.SizeNS;
                    }
                        //下边框
                    else if (e.X >= 3 && e.X < ppControl.Width - 3 && e.Y >= ppControl.Height - 3)
                    {
                        iOperFX = 6;
                        ppControl.Cursor = Cursors.SizeNS;
                    }
                        //左边框
                    else if (e.X < 3 && e.Y >= 3 && e.Y < ppControl.Height - 3)
                    {
                        iOperFX = 7;
                        ppControl.Cursor = Cursors.SizeWE;
                    }
                        //右边框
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
                if (e.Button == MouseButtons.Left)
                {
                    switch (iOperFX)
                    {
                        case 0:    //整体拖动
                            // Moves every selected, unlocked control in SelectList by the offset
                            // from the press point (bX,bY). With no list, only this control moves.
                            if (StaticVar.PProject.SelectList.Count > 0)
                            {
                                foreach (ControlBase cb1 in StaticVar.PProject.SelectList)
                                {
                                    if (cb1.bSelected && !cb1.bLocked)
                                    {
                                        cb1.pControl.Top += e.Y - bY;
                                        cb1.pControl.Left += e.X - bX;
                                    }
                                }
                            }
                            else
                            {
                                ppControl.Top += e.Y - bY;
                                ppControl.Left += e.X - bX;
                            }
                            break;
                        case 1:  //左上角
                            if (bLocked) break;
                            // Mouse coordinates are relative to the control, so shifting Top by
                            // e.Y and shrinking Height by the same amount keeps the bottom edge
                            // fixed. For example, Top 100, Height 36 and e.Y=-5 give Top 95 and
                            // Height 41.
                            ppControl.Top += e.Y;
                            ppControl.Left += e.X;
                            ppControl.Height -= e.Y;
                            ppControl.Width -= e.X;
                            break;
                        case 2:  //右下角
                            // The right and bottom handles only change size and set it straight
                            // from the pointer position; only cases that move Top or Left check
                            // bLocked.
                            ppControl.Height = e.Y;
                            ppControl.Width = e.X;
                            break;
                        case 4:  //右上角
                            if (bLocked) break;
                            ppControl.Top += e.Y;
                            ppControl.Height -= e.Y;
                            ppControl.Width = e.X;
                            break;
                        case 3:  //左下角
                            if (bLocked) break;
                            ppControl.Left += e.X;
                            ppControl.Height = e.Y;
                            ppControl.Width -= e.X;
                            break;
                        case 7:  //左边框
                            if (bLocked) break;
                            ppControl.Left += e.X;
                            ppControl.Width -= e.X;
                            break;
                        case 8:  //右边框
                            ppControl.Width = e.X;
                            break;
                        case 5:  //上边框
                            if (bLocked) break;
                            ppControl.Top += e.Y;
                            ppControl.Height -= e.Y;
                            break;
                        case 6:  //下边框
                            ppControl.Height = e.Y;
                            break;
                    }
                }
            }
            // SetCursor runs on every move, selected or not, after the branch above.
            SetCursor();
        }

        private void pControl_KeyDown(object sender, KeyEventArgs e)
        {
            // A Ctrl key press sets the page flag read by pControl_Click for multi-select.
            if (e.Control == true)
            {
                OwverPage._Ctrl = true;
            }
        }

        private void pControl_KeyUp(object sender, KeyEventArgs e)
        {
            // Cleared when a key is released without Ctrl held.
            if (e.Control == false)
            {
                OwverPage._Ctrl = false;
            }
        }

        private void pControl_MouseLeave(object sender, EventArgs e)
        {
            // Restores the normal cursor after the resize cursors set in pControl_MouseMove.
            ppControl.Cursor = Cursors.Default;
        }

        private void ppControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Pushes an undo snapshot before anything moves. MouseUp pops it again when the
                // press changed nothing.
                StaticVar.PProject.pageOperate.UndoAdd();
                //操作前界面对象及属性记录
                bX = e.X;
                bL = pControl.Left;
                bT = pControl.Top;
                bSize = pControl.Size;
                bY = e.Y;
            }
        }

        /// <summary>
        /// Undo is judged on Left, Top and the size. If the press left them unchanged, the snapshot
        /// pushed in MouseDown is popped and its copied controls and their inner panels are
        /// disposed, so a plain click adds no undo step.
        /// </summary>
        private void ppControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (bL == pControl.Left && bT == pControl.Top && bSize == pControl.Size)
            {
                if (e.Button == MouseButtons.Left)
                {
                    //操作后界面对象及属性记录
                    PageWindow pagePop = StaticVar.PProject.pageOperate.UndoStack.Pop();
                    foreach (ControlBase cb in pagePop.ControlList)
                    {
                        cb.pControl.Dispose();
                        cb.Dispose();
                    }
                    pagePop.ControlList.Clear();
                    pagePop.Dispose();
                }
            }
            //拖动完成自动最大化边框
            MaxBorder(pControl, pControl.Parent);
        }
        //得到焦点
        private void ppControl_Enter(object sender, EventArgs e)
        {
            // While ppControl has focus, its text box is disabled; ppControl_Leave enables it
            // again.
            ppControl.textBox1.Enabled = false;
        }
        //失去焦点
        private void ppControl_Leave(object sender, EventArgs e)
        {
            ppControl.textBox1.Enabled = true;
        }
        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit dispose, then lets the base class
            // release the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ppControl = new ZenviTo.控件.FensaToText();
            this.ppControl.AutoSize = true;
            this.ppControl.Location = new System.Drawing.Point(0, 0);
            this.ppControl.Margin = new System.Windows.Forms.Padding(2);
            this.ppControl.Name = "ppControl";
            this.ppControl.Padding = new System.Windows.Forms.Padding(2);
            this.ppControl.Size = new System.Drawing.Size(100, 25);
            this.ppControl.TabIndex = 0;
            this.ppControl.MouseLeave += new System.EventHandler(this.pControl_MouseLeave);
            this.ppControl.Paint += new System.Windows.Forms.PaintEventHandler(this.pControl_Paint);
            this.ppControl.Click += new System.EventHandler(this.pControl_Click);
            this.ppControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pControl_MouseMove);
            this.ppControl.Leave += new EventHandler(ppControl_Leave);
            this.ppControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.pControl_KeyUp);
            this.ppControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ppControl_MouseDown);
            this.ppControl.Enter += new EventHandler(ppControl_Enter);
            this.ppControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ppControl_MouseUp);
            this.ppControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pControl_KeyDown);

        }
        #endregion
    }
}
