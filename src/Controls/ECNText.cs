/*
 * Wraps a numeric entry control (ppControl, whose numericUpDown1 holds the number) as an editable
 * element of a page designer, exposing its size, position, range, value, colours and font as
 * Chinese-named properties for the property grid. InitContorlAttr or Clone attaches it to a
 * PageWindow's operating panel, and SaveXComponent writes its properties and event list to XML.
 * The mouse and key handlers implement selection, multi-select with Ctrl, dragging and edge
 * resizing, sharing state through base-class fields such as bSelected, bLocked, iOperFX, bX/bY and
 * the saved bounds. A left press pushes an undo snapshot, and the release discards it again when
 * nothing moved or resized.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;

namespace ZenviTo.Controls
{
    /// <summary>
    /// 数字输入框
    /// </summary>
    public class ECNText : ControlBase
    {
        #region 组件设计器生成的代码

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The control that is actually placed on the page; Init hands it to the base class as
        /// pControl, and every property below reads or writes it or its numericUpDown1.
        /// </summary>
        private ZenviTo.控件.ECKerlNumber ppControl;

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
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ppControl = new ZenviTo.控件.ECKerlNumber();
            // 
            // ppControl
            // 
            this.ppControl.AutoSize = true;
            this.ppControl.Location = new System.Drawing.Point(0, 0);
            this.ppControl.Name = "ppControl";
            this.ppControl.Padding = new System.Windows.Forms.Padding(3);
            this.ppControl.Size = new System.Drawing.Size(80, 80);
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

        #region 外观

        /// <summary>
        /// 初始状态的使能属性
        /// </summary>
        [Description("初始状态的使能属性"), Category("控件"), Browsable(true)]
        public bool 使能
        {
            get
            {
                return _Enabled;
            }

            // Stores the flag only in _Enabled, which SaveXComponent writes as property 7;
            // ppControl's own Enabled is not changed here.
            set
            {
                _Enabled = value;
            }
        }

        /// <summary>
        /// 初始状态的可视属性
        /// </summary>
        [Description("初始状态的可视属性"), Category("控件"), Browsable(true)]
        public bool 可视
        {
            get
            {
                return _Visible;
            }

            // Stores the flag only in _Visible, saved as property 8; ppControl's own Visible is
            // not changed here.
            set
            {
                _Visible = value;
            }
        }

        /// <summary>
        /// 控件可操作区域的宽度
        /// </summary>
        [Description("控件可操作区域的宽度"), Category("外观"), Browsable(true)]
        public int 宽度
        {
            get
            {
                return ppControl.Width;
            }

            // Writing the width raises ppControl.SizeChanged, so a value below
            // ControlMinSize.ecNumber.minWidth is pushed back up by ppControl_SizeChanged.
            set
            {
                ppControl.Width = value;
            }
        }

        /// <summary>
        /// 控件可操作区域的高度
        /// </summary>
        [Description("控件可操作区域的高度"), Category("外观"), Browsable(true)]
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
        /// 控件左上角X坐标
        /// </summary>
        [Description("控件左上角X坐标"), Category("位置"), Browsable(true)]
        public int 横坐标
        {
            get
            {
                return ppControl.Left;
            }

            // The assignment is silently dropped while bLocked is set, which keeps a locked
            // control in place.
            set
            {
                if (!bLocked)
                    ppControl.Left = value;
            }
        }

        /// <summary>
        /// 控件左上角Y坐标
        /// </summary>
        [Description("控件左上角Y坐标"), Category("位置"), Browsable(true)]
        public int 纵坐标
        {
            get
            {
                return ppControl.Top;
            }

            set
            {
                if (!bLocked)
                    ppControl.Top = value;
            }
        }

        /// <summary>
        /// 最小值
        /// </summary>
        /// 
        [Description("最小值"), Category("数据"), Browsable(true)]
        public decimal 最小值
        {
            get
            {
                return ppControl.numericUpDown1.Minimum;
            }

            set
            {
                ppControl.numericUpDown1.Minimum = value;
            }
        }

        /// <summary>
        /// 最大值
        /// </summary>
        /// 
        [Description("最大值"), Category("数据"), Browsable(true)]
        public decimal 最大值
        {
            get
            {
                return ppControl.numericUpDown1.Maximum;
            }

            set
            {
                ppControl.numericUpDown1.Maximum = value;
            }
        }

        /// <summary>
        /// 当前值
        /// </summary>
        /// 
        [Description("当前值"), Category("数据"), Browsable(true)]
        public decimal 状态
        {
            get
            {
                return ppControl.numericUpDown1.Value;
            }

            // The current number held by numericUpDown1, saved as property 13.
            set
            {
                ppControl.numericUpDown1.Value = value;
            }
        }

        /// <summary>
        /// 背景颜色
        /// </summary>
        [Description("背景颜色"), Category("外观"), Browsable(true)]
        public Color 背景色
        {
            get
            {
                return ppControl.numericUpDown1.BackColor;
            }

            // Colours apply to numericUpDown1 rather than to ppControl, and are saved as ARGB
            // integers.
            set
            {
                ppControl.numericUpDown1.BackColor = value;
            }
        }

        /// <summary>
        /// 字体使用的默认颜色
        /// </summary>
        [Description("字体使用的默认颜色"), Category("外观"), Browsable(true)]
        public Color 前景色
        {
            get
            {
                return ppControl.numericUpDown1.ForeColor;
            }

            set
            {
                ppControl.numericUpDown1.ForeColor = value;
            }
        }

        /// <summary>
        /// 控件字体
        /// </summary>
        [Description("控件字体"), Category("外观"), Browsable(true)]
        public Font 字体
        {
            get
            {
                return ppControl.numericUpDown1.Font;
            }

            set
            {
                ppControl.numericUpDown1.Font = value;
            }
        }

        #endregion 外观

        /// <summary>
        /// Order matters: InitializeComponent creates ppControl, Init hands it to the base class,
        /// and only then is the minimum-size handler attached, so the designer's initial 80x80 size
        /// is not checked.
        /// </summary>
        public ECNText()
        {
            InitializeComponent();
            //文本控件属性
            Init();
            //注册大小变化事件
            ppControl.SizeChanged += new EventHandler(ppControl_SizeChanged);

        }

        private void ppControl_SizeChanged(object sender, EventArgs e)
        {
            // Clamps ppControl up to the minimum size configured for number controls. For example,
            // with a minimum width of 40, a resize to width 10 is set back to 40. Setting 宽度
            // raises SizeChanged again, but the nested call finds that dimension already clamped,
            // so the recursion ends.
            if (宽度 < SystemPara.ControlMinSize.ecNumber.minWidth)
                宽度 = SystemPara.ControlMinSize.ecNumber.minWidth;

            if (高度 < SystemPara.ControlMinSize.ecNumber.minHeight)
                高度 = SystemPara.ControlMinSize.ecNumber.minHeight;
        }

        /// <summary>
        /// Registering with the container lets the container dispose this control together with its
        /// other components; the rest mirrors the parameterless constructor.
        /// </summary>
        public ECNText(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();

            //文本控件属性
            Init();
            //注册大小变化事件
            ppControl.SizeChanged += new EventHandler(ppControl_SizeChanged);
        }

        /// <summary>
        /// Gives the base class its pControl reference; the Click, MouseUp and drag code work
        /// through pControl, so it must be set before any of them run.
        /// </summary>
        private void Init()
        {
            pControl = ppControl;

        }

        #region 方法

        //初始化控件属性
        public override void InitContorlAttr(PageWindow page, byte iID, string sName, byte byClass, int pLeft, int pTop)
        {

            // Places a newly created control on the page. The value starts equal to ID, and the
            // coordinates are written to ppControl directly, bypassing the lock check in 横坐标 and
            // 纵坐标.
            OwverPage = page;
            _Name = sName;
            _ID = iID;
            _Value = ID;
            _Class = byClass;

            ppControl.Top = pTop;
            ppControl.Left = pLeft;

            // The parent panel is what shows the control; MouseUp later passes this same parent to
            // MaxBorder.
            ppControl.Parent = OwverPage.OperArea.OperPanel;
            ppControl.ContextMenuStrip = OwverPage.OperArea.ppMenu;

        }

        //克隆控件
        public override void Clone(PageWindow page, ControlBase soucControl)
        {
            // The cast throws InvalidCastException if soucControl is not an ECNText, so callers
            // must pass a control of the same kind.
            ECNText soucText = (ECNText)soucControl;

            OwverPage = page;

            ppControl.Parent = OwverPage.OperArea.OperPanel;
            ppControl.ContextMenuStrip = OwverPage.OperArea.ppMenu;

            字体 = soucText.字体;


            // Keeps the source's ID when the page reports it as usable, and otherwise takes a
            // fresh one from the page.
            if (OwverPage.CheckVaildControlID(soucText._ID))
                _ID = soucText._ID;
            else
                _ID = OwverPage.getVaildControlID();

            // On a name conflict, the source name gets a random non-negative integer from r.Next()
            // appended as decimal digits.
            Random r = new Random();
            if (OwverPage.CheckVaildControlName(soucText.名称))
                _Name = soucText._Name;
            else
                _Name = soucText._Name + Convert.ToString(r.Next());

            _Value = soucText._Value;
            _Class = soucText._Class;

            // These setters apply their usual rules: 横坐标 and 纵坐标 are dropped if this control is
            // already locked, and width and height are clamped to the minimum size.
            使能 = soucText.使能;
            可视 = soucText.可视;
            横坐标 = soucText.横坐标;
            纵坐标 = soucText.纵坐标;

            宽度 = soucText.宽度;
            高度 = soucText.高度;

            // 文本特有属性
            最小值 = soucText.最小值;
            // The range is copied before 状态, so the value is assigned only after the source's
            // limits are in place on this control.
            最大值 = soucText.最大值;

            背景色 = soucText.背景色;
            前景色 = soucText.前景色;
            状态 = soucText.状态;

            OwverPage.ControlList.Add(this);

            // Events are rebuilt as new EventBase objects that copy ID, name and data, so adding
            // or removing entries in the clone's list leaves the source's list as it was.
            eventList.Clear();
            foreach (EventBase eb in soucText.eventList)
            {
                EventBase pEB = new EventBase();

                //克隆对象的属性和事件
                pEB.ID = eb.ID;
                pEB.eventName = eb.eventName;
                pEB.eventData = eb.eventData;
                eventList.Add(pEB);

            }


        }

        //保存控件到XML文件
        public override void SaveXComponent(XmlDocument xmlDoc, XmlElement XRoot, string imagePath)
        {
            // The base class writes its part first; the component element built below is then
            // appended to XRoot after anything the base added there.
            base.SaveXComponent(xmlDoc, XRoot, imagePath);

            // Layout of the saved element: attributes 类别, 名称, ID and 值, then a PropertyList of
            // Item elements keyed by Name and a numeric PropertyID from 3 to 14, then an
            // ActionList with one Item per event.
            XmlElement Xcomponent = xmlDoc.CreateElement("Compoenent");
            Xcomponent.SetAttribute("类别", _Class.ToString());
            Xcomponent.SetAttribute("名称", _Name);
            Xcomponent.SetAttribute("ID", _ID.ToString());
            Xcomponent.SetAttribute("值", _Value.ToString());

            XmlElement XpropertyList = xmlDoc.CreateElement("PropertyList");
            Xcomponent.AppendChild(XpropertyList);


            XmlElement Xitem = xmlDoc.CreateElement("Item");
            Xitem.SetAttribute("Name", "宽度");
            Xitem.SetAttribute("PropertyID", "3");
            Xitem.InnerText = 宽度.ToString();
            XpropertyList.AppendChild(Xitem);


            Xitem = xmlDoc.CreateElement("Item");
            Xitem.SetAttribute("Name", "高度");
            Xitem.SetAttribute("PropertyID", "4");
            Xitem.InnerText = 高度.ToString();
            XpropertyList.AppendChild(Xitem);

            Xitem = xmlDoc.CreateElement("Item");
            Xitem.SetAttribute("Name", "横坐标");
            Xitem.SetAttribute("PropertyID", "5");
            Xitem.InnerText = 横坐标.ToString();
            XpropertyList.AppendChild(Xitem);

            Xitem = xmlDoc.CreateElement("Item");
            Xitem.SetAttribute("Name", "纵坐标");
            Xitem.SetAttribute("PropertyID", "6");
            Xitem.InnerText = 纵坐标.ToString();
            XpropertyList.AppendChild(Xitem);

            Xitem = xmlDoc.CreateElement("Item");
            Xitem.SetAttribute("Name", "使能");
            Xitem.SetAttribute("PropertyID", "7");
            // Booleans are written as True or False.
            Xitem.InnerText = 使能.ToString();
            XpropertyList.AppendChild(Xitem);

            Xitem = xmlDoc.CreateElement("Item");
            Xitem.SetAttribute("Name", "可视");
            Xitem.SetAttribute("PropertyID", "8");
            Xitem.InnerText = 可视.ToString();
            XpropertyList.AppendChild(Xitem);


            Xitem = xmlDoc.CreateElement("Item");
            Xitem.SetAttribute("Name", "背景色");
            Xitem.SetAttribute("PropertyID", "9");
            // Colours are stored as the signed 32-bit ARGB value; for example, opaque white
            // becomes -1.
            Xitem.InnerText = 背景色.ToArgb().ToString();
            XpropertyList.AppendChild(Xitem);

            Xitem = xmlDoc.CreateElement("Item");
            Xitem.SetAttribute("Name", "最小值");
            Xitem.SetAttribute("PropertyID", "10");
            // Decimals are formatted with the current culture, so 1.5 may be written as 1,5 on
            // systems that use a comma separator.
            Xitem.InnerText = 最小值.ToString();
            XpropertyList.AppendChild(Xitem);

            Xitem = xmlDoc.CreateElement("Item");
            Xitem.SetAttribute("Name", "最大值");
            Xitem.SetAttribute("PropertyID", "11");
            Xitem.InnerText = 最大值.ToString();
            XpropertyList.AppendChild(Xitem);

            Xitem = xmlDoc.CreateElement("Item");
            Xitem.SetAttribute("Name", "字体");
            Xitem.SetAttribute("PropertyID", "12");
            // Font.ToString gives a bracketed description of the font's name, size and other
            // settings, and the style name is appended after a space, for example ending in Bold.
            Xitem.InnerText = 字体.ToString() + " " + 字体.Style.ToString();
            XpropertyList.AppendChild(Xitem);

            Xitem = xmlDoc.CreateElement("Item");
            Xitem.SetAttribute("Name", "状态");
            Xitem.SetAttribute("PropertyID", "13");
            Xitem.InnerText = 状态.ToString();
            XpropertyList.AppendChild(Xitem);


            Xitem = xmlDoc.CreateElement("Item");
            Xitem.SetAttribute("Name", "前景色");
            Xitem.SetAttribute("PropertyID", "14");
            Xitem.InnerText = 前景色.ToArgb().ToString();
            XpropertyList.AppendChild(Xitem);

            Xcomponent.AppendChild(XpropertyList);

            XmlElement Xaction = xmlDoc.CreateElement("ActionList");
            // An empty eventList still produces an empty ActionList element.
            foreach (EventBase eb in eventList)
            {
                Xitem = xmlDoc.CreateElement("Item");

                Xitem.SetAttribute("Name", eb.eventName);
                Xitem.SetAttribute("ActionID", eb.ID.ToString());
                Xitem.InnerText = eb.eventData;
                Xaction.AppendChild(Xitem);
            }
            Xcomponent.AppendChild(Xaction);


            XRoot.AppendChild(Xcomponent);


        }

        #endregion  方法

        #region 内部函数

        //控件的绘制函数
        private void pControl_Paint(object sender, PaintEventArgs e)
        {

            // The pen, format and font created here are disposed at the end; the shared Brushes
            // objects are not.
            Pen p = new Pen(Brushes.Red);
            PointF pp = new PointF(2, 2);
            StringFormat sf = new StringFormat();
            Font ft = new Font("Arial", 7);
            sf.Alignment = StringAlignment.Far;


            // Selected: a 2-pixel red frame drawn 1 pixel in from the edges.
            if (bSelected)
            {
                p.Width = 2;
                e.Graphics.DrawRectangle(p, 1, 1, ppControl.Width - 2, ppControl.Height - 2);
            }

            // Locked: an L in the top-left corner at (2,2).
            if (bLocked)
            {
                e.Graphics.DrawString("L", ft, Brushes.Red, pp);
            }

            // Far alignment right-aligns the ID so that it ends 2 pixels before the right edge.
            if (bShowID)
            {
                pp.X = ppControl.Width - 2;
                e.Graphics.DrawString(_ID.ToString(), ft, Brushes.Blue, pp, sf);
            }

            if (bShowValue)
            {
                pp.X = ppControl.Width - 2;
                // Y is Height - 12, for example 68 for an 80-pixel-high control, so the value sits
                // near the bottom-right corner below the ID.
                pp.Y = ppControl.Height - 2 - 10;
                e.Graphics.DrawString(_Value.ToString(), ft, Brushes.Green, pp, sf);
            }
            p.Dispose();
            sf.Dispose();
            ft.Dispose();
        }

        //控件的点击函数
        private void pControl_Click(object sender, EventArgs e)
        {
            //设置参数变量
            SetValue();

            // Focus goes here first so this control's KeyDown and KeyUp handlers can track Ctrl.
            // Each click then toggles the selection.
            ppControl.Focus();

            bSelected = !bSelected;

            //判断是否按下Ctrl
            if (OwverPage._Ctrl)
            {
                // With Ctrl held, the click adds or removes only this control in the project-wide
                // SelectList, and the property grid shows every selected object at once.
                if (bSelected == true)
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
                // Without Ctrl, other selections are cleared and SelectList is emptied, so this
                // control becomes the only selection; if the click deselected it, the grid falls
                // back to the page's OperArea.
                OwverPage.ClearAllSeleted(this);
                SystemPara.StaticVar.PProject.SelectList.Clear();

                if (bSelected == true)
                {

                    SystemPara.StaticVar.PProject.SelectList.Add(this);
                    SystemPara.StaticVar.propertyView.propertyGrid1.SelectedObject = this;
                }
                else
                {
                    SystemPara.StaticVar.propertyView.propertyGrid1.SelectedObject = OwverPage.OperArea;
                }
            }

            // Repaint so the red selection frame follows the new bSelected.
            pControl.Refresh();

        }

        //控件鼠标移动件
        private void pControl_MouseMove(object sender, MouseEventArgs e)
        {
            ///已经选中后
            if (bSelected == true)
            {
                // While hovering with the left button up, the cursor position picks a zone from a
                // 3-pixel border band: 1 top-left, 2 bottom-right, 3 bottom-left, 4 top-right, 5
                // top, 6 bottom, 7 left, 8 right, 0 interior. iOperFX is updated only here, so a
                // drag keeps the zone chosen before the button went down.
                if (e.Button != MouseButtons.Left)
                {
                    //判断此时按下时鼠标相对控件位置
                    iOperFX = 0;


                    //控件左上角
                    if ((e.X < 3) && (e.Y < 3))
                    {

                        iOperFX = 1;
                        ppControl.Cursor = Cursors.SizeNWSE;
                    }
                    else if ((e.X >= (ppControl.Width - 3)) && (e.Y >= (ppControl.Height - 3)))
                    {

                        iOperFX = 2;
                        ppControl.Cursor = Cursors.SizeNWSE;
                    }
                    else if ((e.X < 3) && (e.Y >= ppControl.Height - 3))
                    {
                        iOperFX = 3;
                        ppControl.Cursor = Cursors.SizeNESW;
                    }
                    else if ((e.X >= ppControl.Width - 3) && (e.Y < 3))
                    {
                        iOperFX = 4;
                        ppControl.Cursor = Cursors.SizeNESW;
                    }
                    else if ((e.X >= 3) && (e.X < (ppControl.Width - 3)) && (e.Y < 3))
                    {
                        iOperFX = 5;
                        ppControl.Cursor = Cursors.SizeNS;
                    }
                    else if ((e.X >= 3) && (e.X < (ppControl.Width - 3)) && (e.Y >= (ppControl.Height - 3)))
                    {
                        iOperFX = 6;
                        ppControl.Cursor = Cursors.SizeNS;
                    }
                    else if ((e.X < 3) && (e.Y >= 3) && (e.Y < (ppControl.Height - 3)))
                    {
                        iOperFX = 7;
                        ppControl.Cursor = Cursors.SizeWE;
                    }
                    else if ((e.X >= (ppControl.Width - 3)) && (e.Y >= 3) && (e.Y < (ppControl.Height) - 3))
                    {
                        iOperFX = 8;
                        ppControl.Cursor = Cursors.SizeWE;
                    }
                    else
                    {
                        // The interior leaves iOperFX at 0, which means move.
                        ppControl.Cursor = Cursors.SizeAll;
                    }
                }

                ////拖动控件
                if (e.Button == MouseButtons.Left)
                {
                    // e.X and e.Y are relative to ppControl, so zones that move the top or left
                    // edge add the cursor offset to the position and subtract it from the size,
                    // while bottom and right zones set the size directly from the cursor.
                    switch (iOperFX)
                    {
                        //移动控件
                        case 0:

                            // 判断当前操作区域是否有被选中控件,选中控件则同时拖动
                            // 否则只拖动光标当前位置的控件
                            if (SystemPara.StaticVar.PProject.SelectList.Count > 0)
                            {
                                // Moves every selected, unlocked control in SelectList by the
                                // offset from the press point (bX, bY). Because the control moves
                                // under the cursor, the next event is measured from its new
                                // position: pressed at (10,5) and moved to (14,5), Left grows by 4
                                // and the cursor is back at (10,5) relative to the control.
                                foreach (ControlBase cb in SystemPara.StaticVar.PProject.SelectList)
                                {
                                    if (cb.bSelected && !cb.bLocked)
                                    {
                                        cb.pControl.Top += e.Y - bY;
                                        cb.pControl.Left += e.X - bX;
                                    }
                                }
                            }
                            else
                            {

                                // With an empty SelectList, only this control moves.
                                ppControl.Top += (e.Y - bY);
                                ppControl.Left += (e.X - bX);
                            }
                            break;
                        case 1:
                            // Zones that shift Top or Left are skipped while locked; zones 2, 6
                            // and 8 keep the position and still resize a locked control.
                            if (bLocked) break;
                            // For example, the cursor at (-4,-2) moves the corner up 2 and left 4
                            // and grows the control by 4 in width and 2 in height.
                            ppControl.Top += e.Y;
                            ppControl.Left += e.X;
                            ppControl.Height -= e.Y;
                            ppControl.Width -= e.X;
                            break;
                        case 2:
                            // The cursor offset becomes the new size; SizeChanged then raises it
                            // to the minimum if needed.
                            ppControl.Height = e.Y;
                            ppControl.Width = e.X;
                            break;
                        case 4:
                            if (bLocked) break;
                            ppControl.Top += e.Y;

                            ppControl.Height -= e.Y;
                            ppControl.Width = e.X;
                            break;
                        case 3:
                            if (bLocked) break;
                            ppControl.Left += e.X;
                            ppControl.Height = e.Y;
                            ppControl.Width -= e.X;
                            break;
                        case 7:
                            if (bLocked) break;

                            ppControl.Left += e.X;

                            ppControl.Width -= e.X;
                            break;
                        case 8:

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
                    }

                }
            }


            // SetCursor runs on every move, whether or not the control is selected.
            SetCursor();
        }

        //键盘按下
        private void pControl_KeyDown(object sender, KeyEventArgs e)
        {
            // The Ctrl state is kept on the page, and Click reads it from OwverPage.
            if (e.Control)
            {
                //判断是否按下Ctrl
                OwverPage._Ctrl = true;
            }
        }

        //键盘释放
        private void pControl_KeyUp(object sender, KeyEventArgs e)
        {
            // e.Control reflects the modifiers still held when a key is released: releasing Ctrl
            // clears the flag, while releasing another key with Ctrl still down keeps it set.
            if (!e.Control)
            {
                //判断是否按下Ctrl
                OwverPage._Ctrl = false;
            }
        }

        //鼠标移动处理
        private void pControl_MouseLeave(object sender, EventArgs e)
        {
            // Restores the default cursor after a resize or move cursor was shown.
            ppControl.Cursor = Cursors.Default;
        }

        //空间鼠标按下
        private void ppControl_MouseDown(object sender, MouseEventArgs e)
        {
            // UndoAdd stores a snapshot before any change. The press point and starting bounds
            // saved here are used by the move code, and by MouseUp to tell whether anything
            // changed.
            if (e.Button == MouseButtons.Left)
            {
                //在操作之前保存到撤销缓冲区
                SystemPara.StaticVar.PProject.pageOperate.UndoAdd();

                bX = e.X;
                bL = pControl.Left;
                bT = pControl.Top;
                bSize = pControl.Size;
                bY = e.Y;
            }
        }

        //控件鼠标抬起
        private void ppControl_MouseUp(object sender, MouseEventArgs e)
        {
            //判断是否操作失败,如果是则将撤销缓冲区最近一次操作记录释放
            if ((bL == pControl.Left) && (bT == pControl.Top) && (bSize == pControl.Size) && (e.Button == MouseButtons.Left))
            {
                // A left click that changed neither position nor size would leave an undo entry
                // with nothing to undo, so the latest snapshot, the one MouseDown pushed, is
                // popped and its page and controls are disposed.
                PageWindow page = SystemPara.StaticVar.PProject.pageOperate.UndoStack.Pop();
                foreach (ControlBase cb in page.ControlList)
                {
                    cb.pControl.Dispose();
                    cb.Dispose();
                }
                page.ControlList.Clear();
                page.Dispose();
            }


            //设置操作界面边界
            MaxBorder(pControl, pControl.Parent);
        }

        /////控件成为活动模块后禁用NumericUpDown1 避免得到焦点交大为5，4,3,2字体大小突变
        private void ppControl_Enter(object sender, EventArgs e)
        {
            // Enter and Leave are paired, so numericUpDown1 stays disabled only while ppControl is
            // the active control.
            ppControl.numericUpDown1.Enabled = false;
        }
        /////控件退出活动模块后强制启用NumericUpDown1
        private void ppControl_Leave(object sender, EventArgs e)
        {
            ppControl.numericUpDown1.Enabled = true;
        }


        #endregion

        

    }
}
