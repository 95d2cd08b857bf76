/*
 * Wraps a WinForms CheckBox so it can be placed and edited on a page design surface. The
 * constructors build ppControl and hand it to the base class as pControl, and the browsable
 * properties expose its settings in the property grid. The mouse handlers handle selection, Ctrl
 * multi-select, moving and edge resizing; MouseDown pushes an undo snapshot that MouseUp may pop
 * again. Clone copies another ECCheckBox onto a page and resolves ID and name clashes, and
 * SaveXComponent writes the same state as XML plus an image file.
 */
using System;
using System.Collections.Generic;
using ZenviTo.DockWindow;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;
using System.IO;

namespace ZenviTo.Controls
{
    /// <summary>
    /// Design-time checkbox element; the base class supplies the shared state used here (bSelected,
    /// bLocked, bShowID, bShowValue, OwverPage, eventList, drag fields), and this class binds it to
    /// one CheckBox.
    /// </summary>
    public class ECCheckBox :ControlBase
    {
        /// <summary>
        /// The real WinForms control placed on the page's OperPanel; every size, position and
        /// appearance property below reads or writes it directly.
        /// </summary>
        public System.Windows.Forms.CheckBox ppControl;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Disposes the components container only when it was created and only on the managed path,
        /// then defers to the base.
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
        /// Builds ppControl and wires every mouse, key and paint handler. The default width is
        /// minWidth + Text.Length + 9; with the text "checkBox1" (9 characters) that is minWidth +
        /// 18, and the height is exactly minHeight.
        /// </summary>
        private void InitializeComponent()
        {
            this.ppControl = new System.Windows.Forms.CheckBox();
            this.ppControl.AutoSize = false;
            this.ppControl.BackColor = System.Drawing.Color.Transparent;
            this.ppControl.Location = new System.Drawing.Point(0, 0);
            this.ppControl.Name = "ppControl";
            this.ppControl.TabIndex = 0;
            this.ppControl.Text = "checkBox1";
            this.ppControl.UseVisualStyleBackColor = false;

            this.ppControl.MouseLeave += new System.EventHandler(this.pControl_MouseLeave);
            this.ppControl.Paint += new System.Windows.Forms.PaintEventHandler(this.pControl_Paint);
            this.ppControl.Click += new System.EventHandler(this.pControl_Click);
            this.ppControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.pControl_KeyUp);
            this.ppControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ppControl_MouseDown);
            this.ppControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ppControl_MouseUp);
            this.ppControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pControl_MouseMove);
            this.ppControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pControl_KeyDown);
            this.ppControl.Size = new System.Drawing.Size(SystemPara.ControlMinSize.ecButton.minWidth + ppControl.Text.Length + 9, SystemPara.ControlMinSize.ecButton.minHeight);
        }
        /// <summary>
        /// InitializeComponent must run before Init, because Init copies the ppControl reference
        /// into pControl. SizeChanged is attached only afterwards, so the initial Size assignment
        /// is not clamped.
        /// </summary>
        public ECCheckBox()
        {
            InitializeComponent();
            Init();
            ppControl.SizeChanged += new EventHandler(ppControl_SizeChanged); 

        }
        /// <summary>
        /// Enforces the minimum size whenever the checkbox is resized, including resizes from
        /// MouseMove drags. A too-narrow width becomes minWidth + title length + font size; for
        /// example, a 4-character title at size 9 gives minWidth + 13. Assigning 宽度 raises
        /// SizeChanged again, but that value is already at least minWidth, so the second pass
        /// changes nothing.
        /// </summary>
        private void ppControl_SizeChanged(object sender, EventArgs e)
        {
            if (this.宽度 < SystemPara.ControlMinSize.ecButton.minWidth)
            {
                this.宽度 = (int)(SystemPara.ControlMinSize.ecButton.minWidth + this.标题.Length + this.字体.Size);
            }
            if (this.高度 < SystemPara.ControlMinSize.ecButton.minHeight)
            {
                this.高度 = SystemPara.ControlMinSize.ecButton.minHeight;
            }
        }


        /// <summary>
        /// Same setup as the parameterless constructor, but it first registers the control with the
        /// given container, which will then own its disposal.
        /// </summary>
        public ECCheckBox(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
            Init();
            ppControl.SizeChanged += new EventHandler(ppControl_SizeChanged);
        }
        /// <summary>
        /// Points the base class's pControl at this checkbox, so that shared ControlBase code
        /// (multi-select moves in MouseMove, MaxBorder, undo snapshots) works on it.
        /// </summary>
        private void Init()
        {
            this.pControl = this.ppControl;

        }
       #region  共有方法
        /// <summary>
        /// Sets up a freshly created control on a page: identity fields, caption, position, the
        /// operating panel as parent, and the page's context menu. The caption starts out equal to
        /// the control name.
        /// </summary>
        public override void InitContorlAttr(PageWindow page, byte iID, string sName, Byte byClass, int pLeft, int pTop)
        {
            this.OwverPage = page;
            this._Name = sName;
            this._ID = iID;
            // _Value is taken from ID right after _ID is assigned.
            this._Value = ID;
            this._Class = byClass;
            this.ppControl.Text = sName;
            this.ppControl.Top = pTop;
            this.ppControl.Left = pLeft;
            this.ppControl.Parent = this.OwverPage.OperArea.OperPanel;
            this.ppControl.ContextMenuStrip = this.OwverPage.OperArea.ppMenu;
           
        }
        /// <summary>
        /// Copies a source ECCheckBox onto the given page as a new control. It attaches this
        /// control to the page's panel before setting any property, so the geometry assignments
        /// below apply to a parented control.
        /// </summary>
        public  override void Clone(PageWindow page, ControlBase soucControl)
        {
            ECCheckBox cloneControl = (ECCheckBox)soucControl;
            this.OwverPage = page;
            this.ppControl.Parent = this.OwverPage.OperArea.OperPanel;
            this.ppControl.ContextMenuStrip = this.OwverPage.OperArea.ppMenu;
            // The font is copied before 宽度 and 高度. Any SizeChanged clamp triggered here therefore
            // uses the source font size.
            this.字体 = cloneControl.字体;

            // Keeps the source ID when the page accepts it. Otherwise it asks the page for a free
            // one, so duplicates on a page are left to those two page methods.
            if (this.OwverPage.CheckVaildControlID(cloneControl._ID))
            {
                this._ID = cloneControl._ID;
            }
            else
            {
                this._ID = this.OwverPage.getVaildControlID();
            }
            Random rn = new Random();
            // When the name is rejected, a non-negative random integer is appended, so copying
            // "Check" can yield something like "Check123456789". The random value is not checked
            // against the page again.
            if (this.OwverPage.CheckVaildControlName(cloneControl.名称))
            {
                this._Name = cloneControl._Name;
            }
            else
            {
                this._Name = cloneControl._Name + Convert.ToString(rn.Next());
            }
            this._Value = cloneControl._Value;
            this._Class = cloneControl._Class;
            this.使能 = cloneControl.使能;
            this.可视 = cloneControl.可视;
            // 横坐标 and 纵坐标 go through setters that ignore assignments while this control's bLocked
            // is set.
            this.横坐标 = cloneControl.横坐标;
            this.纵坐标 = cloneControl.纵坐标;
            this.宽度 = cloneControl.宽度; ;
            this.高度 = cloneControl.高度; ;
            this.图片 = cloneControl.图片;
            this.前景色 = cloneControl.前景色;
            this.状态 = cloneControl.状态;
            this.标题 = cloneControl.标题;
            this.图片位置 = cloneControl.图片位置;
            this.开关位置 = cloneControl.开关位置;
            // The clone joins the page's control list before its events are copied, so the list
            // entry already refers to the finished object once this method returns.
            OwverPage.ControlList.Add(this);
            // Each event is rebuilt as a new EventBase with the same ID, name and data. Later
            // edits to one control's event entries do not touch the source's list objects.
            this.eventList.Clear();
            EventBase ep;
            foreach (EventBase eb in cloneControl.eventList)
            {
                ep = new EventBase();
                ep.ID = eb.ID;
                ep.eventName = eb.eventName;
                ep.eventData = eb.eventData;
                this.eventList.Add(ep);
            }

        }
        /// <summary>
        /// Appends one Compoenent element under XRoot. It holds class, name, ID and value
        /// attributes, a PropertyList of Item elements with fixed PropertyID values 3 to 15, and an
        /// ActionList with one Item per event. The base writes its own part first.
        /// </summary>
        public override void SaveXComponent(XmlDocument xmlDoc, XmlElement XRoot, string imagePath)
        {
            base.SaveXComponent(xmlDoc, XRoot, imagePath);
            XmlElement xmlItemComponent = xmlDoc.CreateElement("Compoenent");
            xmlItemComponent.SetAttribute("类别", Convert.ToString(this._Class));
            xmlItemComponent.SetAttribute("名称", this._Name);
            xmlItemComponent.SetAttribute("ID", Convert.ToString(this._ID));
            xmlItemComponent.SetAttribute("值", Convert.ToString(this._Value));

            XmlElement xmlPropertyList = xmlDoc.CreateElement("PropertyList");
            xmlItemComponent.AppendChild(xmlPropertyList);
            XmlElement xmlProperty = xmlDoc.CreateElement("Item");
            xmlProperty.SetAttribute("Name", "宽度");
            xmlProperty.SetAttribute("PropertyID", "3");
            xmlProperty.InnerText = this.宽度.ToString();
            xmlPropertyList.AppendChild(xmlProperty);

            xmlProperty = xmlDoc.CreateElement("Item");
            xmlProperty.SetAttribute("Name", "高度");
            xmlProperty.SetAttribute("PropertyID", "4");
            xmlProperty.InnerText = this.高度.ToString();
            xmlPropertyList.AppendChild(xmlProperty);


            xmlProperty = xmlDoc.CreateElement("Item");
            xmlProperty.SetAttribute("Name", "横坐标");
            xmlProperty.SetAttribute("PropertyID", "5");
            xmlProperty.InnerText = this.横坐标.ToString();
            xmlPropertyList.AppendChild(xmlProperty);

            xmlProperty = xmlDoc.CreateElement("Item");
            xmlProperty.SetAttribute("Name", "纵坐标");
            xmlProperty.SetAttribute("PropertyID", "6");
            xmlProperty.InnerText = this.纵坐标.ToString();
            xmlPropertyList.AppendChild(xmlProperty);

            xmlProperty = xmlDoc.CreateElement("Item");
            xmlProperty.SetAttribute("Name", "使能");
            xmlProperty.SetAttribute("PropertyID", "7");
            xmlProperty.InnerText = this.使能.ToString();
            xmlPropertyList.AppendChild(xmlProperty);

            xmlProperty = xmlDoc.CreateElement("Item");
            xmlProperty.SetAttribute("Name", "可视");
            xmlProperty.SetAttribute("PropertyID", "8");
            xmlProperty.InnerText = this.可视.ToString();
            xmlPropertyList.AppendChild(xmlProperty);
            xmlProperty = xmlDoc.CreateElement("Item");
            xmlProperty.SetAttribute("Name", "状态");
            xmlProperty.SetAttribute("PropertyID", "9");
            xmlProperty.InnerText =this.状态.ToString();
            xmlPropertyList.AppendChild(xmlProperty);

            // The 图片 Item is always written, but it has text only when an image is set. The file
            // name is built from the page ID and this control's _ID, e.g. page 2, control 7 gives
            // "2_7_1.Image". The image is saved in its original RawFormat under project position /
            // project name / imagePath.
            xmlProperty = xmlDoc.CreateElement("Item");
            xmlProperty.SetAttribute("Name", "图片");
            xmlProperty.SetAttribute("PropertyID", "10");
            string strpath;
            if (this.图片 != null)
            { 
                xmlProperty.InnerText = OwverPage.ID.ToString()+"_"+this._ID.ToString() + "_1.Image";
                strpath = System.IO.Path.Combine(SystemPara.StaticVar.PProject.prjPosition, SystemPara.StaticVar.PProject.prjName);
                strpath = System.IO.Path.Combine(strpath, imagePath);
                strpath = System.IO.Path.Combine(strpath, xmlProperty.InnerText);
                this.图片.Save(strpath, this.图片.RawFormat);
            }
            xmlPropertyList.AppendChild(xmlProperty);
            xmlProperty = xmlDoc.CreateElement("Item");
            xmlProperty.SetAttribute("Name", "图片位置");
            xmlProperty.SetAttribute("PropertyID", "11");
            xmlProperty.InnerText = this.ppControl.ImageAlign.ToString();
            xmlPropertyList.AppendChild(xmlProperty);
            xmlProperty = xmlDoc.CreateElement("Item");
            xmlProperty.SetAttribute("Name", "标题");
            xmlProperty.SetAttribute("PropertyID", "12");
            xmlProperty.InnerText = this.ppControl.Text;
            xmlPropertyList.AppendChild(xmlProperty);
            xmlProperty = xmlDoc.CreateElement("Item");
            xmlProperty.SetAttribute("Name", "字体");
            xmlProperty.SetAttribute("PropertyID", "13");
            // Font is stored as Font.ToString() followed by a space and the style name, so
            // whatever loads it must parse that combined text.
            xmlProperty.InnerText = this.字体.ToString()+" "+this.字体.Style.ToString();
            xmlPropertyList.AppendChild(xmlProperty);
            xmlProperty = xmlDoc.CreateElement("Item");
            xmlProperty.SetAttribute("Name", "前景色");
            xmlProperty.SetAttribute("PropertyID", "14");
            // Colour is stored as a signed ARGB integer; opaque colours therefore come out
            // negative.
            xmlProperty.InnerText = this.前景色.ToArgb().ToString();
            xmlPropertyList.AppendChild(xmlProperty);
            xmlProperty = xmlDoc.CreateElement("Item");
            xmlProperty.SetAttribute("Name", "开关位置");
            xmlProperty.SetAttribute("PropertyID", "15");
            xmlProperty.InnerText = this.ppControl.CheckAlign.ToString();
            xmlPropertyList.AppendChild(xmlProperty);
            xmlItemComponent.AppendChild(xmlPropertyList);



            XmlElement xmlActionList = xmlDoc.CreateElement("ActionList");
            // Each event becomes an Item whose Name is the event name, whose ActionID is its ID
            // and whose text is its event data, in list order.
            foreach (EventBase eb in this.eventList)
            {
                xmlProperty = xmlDoc.CreateElement("Item");
                xmlProperty.SetAttribute("Name", eb.eventName);
                xmlProperty.SetAttribute("ActionID", eb.ID.ToString());
                xmlProperty.InnerText = eb.eventData;
                xmlActionList.AppendChild(xmlProperty);
            }
            xmlItemComponent.AppendChild(xmlActionList);
            XRoot.AppendChild(xmlItemComponent);

        }
        
       #endregion
      
        #region 控件专属属性
        /// <summary>
        /// Design-time enabled flag kept in _Enabled only; ppControl.Enabled is not changed, so the
        /// checkbox stays clickable on the design surface.
        /// </summary>
        [DescriptionAttribute("初始状态的使能属性")]
        [BrowsableAttribute(true)]
        [CategoryAttribute("控件")]
        public new bool 使能
        {
            get { return this._Enabled; }
            set { this._Enabled = value; }
        }
        /// <summary>
        /// Stored in _Visible only, like 使能, so hiding it in the grid does not hide the control
        /// while designing.
        /// </summary>
        [BrowsableAttribute(true)]
        [DescriptionAttribute("初始状态的可视属性")]
        [CategoryAttribute("控件")]
        public new bool 可视
        {
            get { return this._Visible; }
            set { this._Visible = value; }
        }
        /// <summary>
        /// Width of ppControl itself. Writes go through the SizeChanged clamp, so values below
        /// minWidth are replaced.
        /// </summary>
        [DescriptionAttribute("控件可操作区域的宽度")]
        [BrowsableAttribute(true)]
        [CategoryAttribute("外观")]
        public int 宽度
        {
            get { return this.ppControl.Width; }
            set { this.ppControl.Width = value; }
        }
        [DescriptionAttribute("控件可操作区域的高度")]
        [BrowsableAttribute(true)]
        [CategoryAttribute("外观")]
        public int 高度
        {
            get { return this.ppControl.Height; }
            set { this.ppControl.Height = value; }
        }
        /// <summary>
        /// Left edge of ppControl; the setter is a no-op while bLocked is set, but the getter
        /// always reports the real position.
        /// </summary>
        [DescriptionAttribute("控件左上角X坐标")]
        [BrowsableAttribute(true)]
        [CategoryAttribute("位置")]
        public int 横坐标
        {
            get { return this.ppControl.Left; }
            set { if (!bLocked) { this.ppControl.Left = value; } }
        }
        /// <summary>
        /// Top edge of ppControl, with the same bLocked gate as 横坐标.
        /// </summary>
        [DescriptionAttribute("控件左上角Y坐标")]
        [BrowsableAttribute(true)]
        [CategoryAttribute("位置")]
        public int 纵坐标
        {
            get { return this.ppControl.Top; }
            set { if (!bLocked) { this.ppControl.Top = value; } }
        }
        [DescriptionAttribute("按钮的图片")]
        [BrowsableAttribute(true)]
        [CategoryAttribute("图片")]
        public new System.Drawing.Image 图片
        {
            get { return this.ppControl.Image; }
            set { this.ppControl.Image = value; }
        }
        [DescriptionAttribute("图片在按钮的位置")]
        [BrowsableAttribute(true)]
        [CategoryAttribute("图片")]
        public new System.Drawing.ContentAlignment 图片位置
        {
            get { return this.ppControl.ImageAlign; }
            set { this.ppControl.ImageAlign = value; }
        }

         
        [DescriptionAttribute("页面无背景图形时使用的背景颜色")]
        [BrowsableAttribute(true)]
        [CategoryAttribute("外观")]
        public new System.Drawing.Font 字体
        {
            get { return this.ppControl.Font; }
            set { this.ppControl.Font = value; }
        }
        [DescriptionAttribute("页面字体使用的默认颜色")]
        [BrowsableAttribute(true)]
        [CategoryAttribute("外观")]
        public new System.Drawing.Color 前景色
        {
            get { return this.ppControl.ForeColor; }
            set { this.ppControl.ForeColor = value; }
        }
        [DescriptionAttribute("标签内容文字")]
        [BrowsableAttribute(true)]
        [CategoryAttribute("外观")]
        public new string 标题
        {
            get { return this.ppControl.Text; }
            set { this.ppControl.Text = value; }
        }

        /// <summary>
        /// Maps directly to ppControl.Checked, so toggling it in the grid also changes the checkbox
        /// shown on the design surface.
        /// </summary>
        [DescriptionAttribute("该选项是否选中")]
        [BrowsableAttribute(true)]
        [CategoryAttribute("外观")]
        public  bool 状态
        {
            get { return this.ppControl.Checked; }
            set { this.ppControl.Checked = value; }
        }
        /// <summary>
        /// Where the check box glyph sits inside ppControl, written to XML as the CheckAlign enum
        /// name.
        /// </summary>
        [DescriptionAttribute("打钩显示的位置")]
        [BrowsableAttribute(true)]
        [CategoryAttribute("图片")]
        public System.Drawing.ContentAlignment 开关位置
        {
            get { return this.ppControl.CheckAlign; }
            set { this.ppControl.CheckAlign = value; }
        }
       #endregion
        #region 共用事件
        /// <summary>
        /// Draws the design overlay on top of the checkbox's own painting: a 2-pixel red frame when
        /// selected, a red "L" at (2,2) when locked, the blue ID right-aligned at the top-right,
        /// and the green value right-aligned about 12 pixels above the bottom. The pen, font and
        /// format are created and disposed on every paint.
        /// </summary>
        private void pControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Pen pen = new Pen(Brushes.Red);
            Font font = new Font("Arial", 7.0f);
            PointF point = new PointF(2.0f, 2.0f);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Far;
            if (bSelected)
            {
                pen.Width = 2;
                e.Graphics.DrawRectangle(pen, 1, 1, this.ppControl.Width - 2, this.ppControl.Height - 2);
            }
            if (bLocked)
            {
                e.Graphics.DrawString("L", font, Brushes.Red, point);
            }
            if (bShowID)
            {
                point.X = this.ppControl.Width - 2;
                e.Graphics.DrawString(this._ID.ToString(), font, Brushes.Blue, point, sf);
            }
            if (bShowValue)
            {
                point.X = this.ppControl.Width - 2;
                point.Y = this.ppControl.Height - 2 - 10;
                e.Graphics.DrawString(this._Value.ToString(), font, Brushes.Green, point, sf);
            }

            pen.Dispose();
            font.Dispose();
            sf.Dispose();
        }
        /// <summary>
        /// Toggles selection on each click. With Ctrl held (as tracked by the key handlers), it
        /// adds or removes this control in the project SelectList and shows the whole list in the
        /// grid. Otherwise it clears every other selection, and the grid shows either this control
        /// or, after deselecting, the page's OperArea.
        /// </summary>
        private void pControl_Click(object sender, System.EventArgs e)
        {
            SetValue();
            // Focus lets the KeyDown and KeyUp handlers on this checkbox receive the Ctrl key, and
            // those handlers set the page's _Ctrl flag that the branch below reads.
            this.ppControl.Focus();
            this.bSelected = !this.bSelected;
            if (this.OwverPage._Ctrl)
            {//按下control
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

            // Forces a repaint so the selection frame drawn in pControl_Paint appears or
            // disappears at once.
            pControl.Refresh();

        }
        /// <summary>
        /// Does anything only while selected. With the left button up, it classifies the pointer
        /// into a zone stored in iOperFX and sets the matching cursor. With the left button down,
        /// it applies that stored zone, so the drag keeps the zone chosen before the press.
        /// </summary>
        private void pControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.bSelected)
            {
                if (e.Button != MouseButtons.Left)
                {
                    this.iOperFX = 0;
                    // Zones use a 3-pixel band: 1 to 4 are the TL, BR, BL and TR corners, 5 and 6
                    // the top and bottom edges, 7 and 8 the left and right edges, and 0 the
                    // interior. On an 80x20 control, (78,1) gives 4 and (40,10) gives 0. Corners
                    // are tested first, so they win over edges.
                    if ((e.X < 3) && (e.Y < 3))
                    {
                        this.iOperFX = 1;
                        this.ppControl.Cursor = Cursors.SizeNWSE;
                    }
                    else if ((e.X >= (this.ppControl.Width - 3)) && (e.Y >= (this.ppControl.Height - 3)))
                    {
                        this.iOperFX = 2;
                        this.ppControl.Cursor = Cursors.SizeNWSE;
                    }
                    else if ((e.X < 3) && (e.Y >= (this.ppControl.Height - 3)))
                    {
                        this.iOperFX = 3;
                        this.ppControl.Cursor = Cursors.SizeNESW;
                    }
                    else if ((e.X >= (this.ppControl.Width - 3)) && (e.Y < 3))
                    {
                        this.iOperFX = 4;
                        this.ppControl.Cursor = Cursors.SizeNESW;
                    }
                    else if ((e.X >= 3) && (e.X < (this.ppControl.Width - 3)) && (e.Y < 3))
                    {
                        this.iOperFX = 5;
                        this.ppControl.Cursor = Cursors.SizeNS;
                    }
                    else if ((e.X >= 3) && (e.X < (this.ppControl.Width - 3)) && (e.Y >= (this.ppControl.Height - 3)))
                    {
                        this.iOperFX = 6;
                        this.ppControl.Cursor = Cursors.SizeNS;
                    }
                    else if ((e.X < 3) && (e.Y >= 3) && (e.Y < (this.ppControl.Height - 3)))
                    {
                        this.iOperFX = 7;
                        this.ppControl.Cursor = Cursors.SizeWE;
                    }
                    else if ((e.X >= (this.ppControl.Width - 3)) && (e.Y >= 3) && (e.Y < (this.ppControl.Height - 3)))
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
                        // Moves by the offset from the press point recorded in MouseDown. With a
                        // non-empty SelectList, every selected and unlocked control moves by the
                        // same offset; otherwise only this control moves.
                        case 0:
                            if ((SystemPara.StaticVar.PProject.SelectList.Count > 0))//多选
                            {
                                foreach (ControlBase cb in SystemPara.StaticVar.PProject.SelectList)
                                {
                                    if (cb.bSelected && (!cb.bLocked))
                                    {
                                        cb.pControl.Top = cb.pControl.Top + (e.Y - this.bY);
                                        cb.pControl.Left = cb.pControl.Left + (e.X - this.bX);
                                    }
                                   
                                }
                            }
                            else
                            {
                                this.ppControl.Top = this.ppControl.Top + (e.Y - this.bY);
                                this.ppControl.Left = this.ppControl.Left + (e.X - this.bX);
                            }
                             break;
                        // e.X and e.Y are relative to the control, so shifting Top/Left by them
                        // and shrinking by the same amount keeps the bottom-right corner fixed.
                        // For example, Top 100, Height 20, e.Y = -5 gives Top 95, Height 25.
                        case 1:
                            if (bLocked) break;
                            this.ppControl.Top = this.ppControl.Top + e.Y;
                            this.ppControl.Left = this.ppControl.Left + e.X;
                            this.ppControl.Height = this.ppControl.Height - e.Y;
                            this.ppControl.Width = this.ppControl.Width - e.X;
                            break;
                        // Zones that only move the bottom or right edge (2, 6, 8) set the size
                        // straight from the pointer position and skip the bLocked check. Zones
                        // that also move Top or Left (1, 3, 4, 5, 7) are blocked while locked.
                        case 2:
                            this.ppControl.Height = e.Y;
                            this.ppControl.Width = e.X;
                            break;
                        case 4:
                            if (bLocked) break;
                            this.ppControl.Top = this.ppControl.Top + e.Y;
                            this.ppControl.Height = this.ppControl.Height - e.Y;
                            this.ppControl.Width = e.X;
                            break;
                        case 3:
                            if (bLocked) break;
                            this.ppControl.Left = this.ppControl.Left + e.X;
                            this.ppControl.Height = e.Y;
                            this.ppControl.Width = this.ppControl.Width - e.X;
                            break;
                        case 7:
                            if (bLocked) break;
                            this.ppControl.Left = this.ppControl.Left + e.X;
                            this.ppControl.Width = this.ppControl.Width - e.X;
                            break;
                        case 8:
                            this.ppControl.Width = e.X;
                            break;
                        case 5:
                            if (bLocked) break;
                            this.ppControl.Top = this.ppControl.Top + e.Y;
                            this.ppControl.Height = this.ppControl.Height - e.Y;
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
        /// <summary>
        /// Records on the page that Ctrl is down. These key events reach only this checkbox while
        /// it has focus.
        /// </summary>
        private void pControl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Control)
            {
                this.OwverPage._Ctrl = true;
            }
        }
        /// <summary>
        /// Clears the page's Ctrl flag on a key release once Ctrl is no longer held.
        /// </summary>
        private void pControl_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (!e.Control)
            {
                this.OwverPage._Ctrl = false;
            }
        }
        /// <summary>
        /// Restores the default cursor so a resize cursor from MouseMove does not stay when the
        /// pointer leaves.
        /// </summary>
        private void pControl_MouseLeave(object sender, System.EventArgs e)
        {
            this.ppControl.Cursor = Cursors.Default;
        }
        private void ppControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Every left press pushes an undo snapshot before the drag starts. MouseUp pops it
                // again when neither the position nor the size changed, so these two must stay paired.
                SystemPara.StaticVar.PProject.pageOperate.UndoAdd();
                // bX and bY are the press point used as the move reference in MouseMove zone 0.
                // bL, bT and bSize are the geometry that MouseUp compares against.
                bX = e.X;
                bL = this.pControl.Left;
                bT = this.pControl.Top;
                bSize = this.pControl.Size;
                bY = e.Y;
            }

        }
        private void ppControl_MouseUp(object sender, MouseEventArgs e)
        {
            // A left-button release where Left, Top and the size still equal the values recorded at
            // MouseDown pops the undo snapshot that MouseDown pushed and disposes its controls.
            // This way a plain click leaves no undo entry.
            if (this.bL == this.pControl.Left && this.bT == this.pControl.Top && this.bSize == this.pControl.Size && e.Button == MouseButtons.Left)
            {
                //移动之前和移动之后位置、大小一样
                PageWindow page = SystemPara.StaticVar.PProject.pageOperate.UndoStack.Pop();
                // Both the wrapped WinForms control and the ControlBase of each snapshot control
                // are disposed before the list is cleared and the page is disposed.
                foreach (ControlBase item in page.ControlList)
                {
                    item.pControl.Dispose();
                    item.Dispose();
                }
                page.ControlList.Clear();
                page.Dispose();
            }
            // Called on every button release, whether or not a snapshot was popped, with this
            // control's pControl and its parent as arguments.
            MaxBorder(this.pControl, this.pControl.Parent);
           

        }
       #endregion
    }
}
