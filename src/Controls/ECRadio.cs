/*
 * Wraps a WinForms RadioButton as a designer control that can be placed on a page, selected,
 * dragged, resized, cloned and written to XML. The constructors build the radio button and point
 * the base pControl at it. InitContorlAttr or Clone then attaches it to a PageWindow's operating
 * panel. Mouse and key handlers drive selection through the project's shared SelectList and the
 * property grid, and they move or resize through the fields bX, bY, bL, bT, bSize and iOperFX.
 * SaveXComponent writes the settings exposed by the property-grid properties, each as a numbered
 * Item, and saves any image next to the project.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using ZenviTo.DockWindow;
using System.Xml;
using System.IO;

namespace ZenviTo.Controls
{
    public class ECRadio : ControlBase
    {
        #region componentTypedef
        /// <summary>
        /// Container of designer components; Dispose releases it only when disposing and only if it
        /// was created.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The wrapped radio button. Every visual property, event handler and saved value in this
        /// class reads or writes it.
        /// </summary>
        public RadioButton ppControl;
        #endregion

        #region ContorlInit
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds ppControl at the minimum button size with AutoSize off, so that later Width and
        /// Height assignments take effect. It also wires every mouse, key and paint handler before
        /// Init hands the control to the base class.
        /// </summary>
        private void InitializeComponent()
        {
            this.ppControl = new System.Windows.Forms.RadioButton();
            this.ppControl.AutoSize = false;
            this.ppControl.Location = new System.Drawing.Point(0, 0);
            this.ppControl.Name = "ppControl";
            this.ppControl.Size = new System.Drawing.Size(SystemPara.ControlMinSize.ecButton.minWidth, SystemPara.ControlMinSize.ecButton.minHeight);
            this.ppControl.TabIndex = 0;
            this.ppControl.TabStop = true;
            this.ppControl.Text = "radioButton1";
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
        public ECRadio()
        {
            InitializeComponent();
            // Init must follow InitializeComponent, because it reads ppControl, which is null
            // until then.
            Init();
            // Both constructors hook the minimum-size clamp.
            ppControl.SizeChanged += new System.EventHandler(this.ppControl_SizeChanged);
        }

        /// <summary>
        /// Clamps each dimension to the minimum button size. Writing 宽度 or 高度 changes ppControl's
        /// size and raises SizeChanged again, but on that second pass the value already meets the
        /// minimum, so nothing changes and the recursion stops. Both the resize drags and the
        /// property setters pass through this clamp.
        /// </summary>
        private void ppControl_SizeChanged(object sender, EventArgs e)
        {
            if (宽度 < SystemPara.ControlMinSize.ecButton.minWidth)
            {
                宽度 = SystemPara.ControlMinSize.ecButton.minWidth;
            }
            if (高度 < SystemPara.ControlMinSize.ecButton.minHeight)
            {
                高度 = SystemPara.ControlMinSize.ecButton.minHeight;
            }
        }

        /// <summary>
        /// Registers this control with the given container before building its children, so that
        /// disposing the container also disposes this control.
        /// </summary>
        public ECRadio(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            Init();
            ppControl.SizeChanged += new System.EventHandler(this.ppControl_SizeChanged);
        }

        /// <summary>
        /// Points the base pControl at the radio button. Selection-list moves (cb.pControl),
        /// Refresh and MaxBorder all act on it through this reference.
        /// </summary>
        private void Init()
        {
            pControl = this.ppControl;
        }

        /// <summary>
        /// Sets a freshly placed control's identity and position. _Value is read from ID after _ID
        /// has been assigned. Setting Parent to the page's OperPanel is what makes the radio button
        /// appear on the page. Its context menu is shared with the page's operating area.
        /// </summary>
        public override void InitContorlAttr(PageWindow page,Byte iID, string sName,Byte byClass, int pLeft, int pTop)
        {
            OwverPage = page;
            _Name = sName;
            _ID = iID;
            _Value = this.ID;
            _Class = byClass;
            this.ppControl.Text = sName;
            this.ppControl.Top = pTop;
            this.ppControl.Left = pLeft;
            this.ppControl.Parent = OwverPage.OperArea.OperPanel;
            this.ppControl.ContextMenuStrip = OwverPage.OperArea.ppMenu;
        }

        /// <summary>
        /// Turns this control into a copy of soucControl on page, placing it on the page's panel.
        /// The source's ID is kept only if CheckVaildControlID accepts it; otherwise a fresh ID
        /// comes from getVaildControlID. The name is handled the same way, except that the fallback
        /// adds a random suffix: a source named "r" would become something like "r1843921."
        /// Position goes through 横坐标 and 纵坐标, which ignore writes while this instance is locked.
        /// Size goes through 宽度 and 高度, so the minimum clamp applies. Events are rebuilt as new
        /// EventBase objects holding the same ID, name and data.
        /// </summary>
        public override void Clone(PageWindow page, ControlBase soucControl)
        {
            ECRadio radioControl = (ECRadio)soucControl;
            this.OwverPage = page;
            this.ppControl.Parent = this.OwverPage.OperArea.OperPanel;
            this.ppControl.ContextMenuStrip = this.OwverPage.OperArea.ppMenu;

            this.字体 = radioControl.字体;

            if (this.OwverPage.CheckVaildControlID(radioControl._ID))
            {
                this._ID = radioControl._ID;
            }
            else
            {
                this._ID = this.OwverPage.getVaildControlID();
            }

            // A new Random is created on each call and is used only when the name has to be
            // altered.
            System.Random ran = new Random();
            if (this.OwverPage.CheckVaildControlName(radioControl.名称))
            {
                this._Name = radioControl._Name;
            }
            else
            {
                this._Name = radioControl._Name + Convert.ToString(ran.Next());
            }

            this._Value = radioControl._Value;
            this._Class = radioControl._Class;
            this.使能 = radioControl.使能;
            this.可视 = radioControl.可视;
            this.横坐标 = radioControl.横坐标;
            this.纵坐标 = radioControl.纵坐标;
            this.宽度 = radioControl.宽度;
            this.高度 = radioControl.高度;
            this.图片 = radioControl.图片;
            this.前景色 = radioControl.前景色;
            this.状态 = radioControl.状态;
            this.标题 = radioControl.标题;
            this.图片位置 = radioControl.图片位置;
            this.开关位置 = radioControl.开关位置;

            // The copy is added to the page's ControlList before its events are filled in.
            this.OwverPage.ControlList.Add(this);
            // The list is cleared first, so that events left over from an earlier state are not
            // kept alongside the copied ones.
            this.eventList.Clear();
            EventBase tempItem;
            foreach (EventBase eb in radioControl.eventList)
            {
                tempItem = new EventBase();
                tempItem.ID = eb.ID;
                tempItem.eventName = eb.eventName;
                tempItem.eventData = eb.eventData;
                this.eventList.Add(tempItem);
            }
        }

        /// <summary>
        /// Writes one Compoenent element under XRoot after the base class has written its own part.
        /// Its attributes hold the class, name, ID and value. A PropertyList holds one Item per
        /// property, keyed by the fixed PropertyIDs 3 to 15, and an ActionList holds one Item per
        /// event. Any reader must use the same element names, property names and IDs.
        /// </summary>
        public override void SaveXComponent(XmlDocument xmlDoc, XmlElement XRoot, string imagePath)
        {
            base.SaveXComponent(xmlDoc,XRoot,imagePath);
            XmlElement xmlCompoenent = xmlDoc.CreateElement("Compoenent");            
            xmlCompoenent.SetAttribute("类别", this._Class.ToString());
            xmlCompoenent.SetAttribute("名称", this._Name);
            xmlCompoenent.SetAttribute("ID", this._ID.ToString());            
            xmlCompoenent.SetAttribute("值", this._Value.ToString());

            XmlElement xmlPropertyList = xmlDoc.CreateElement("PropertyList");            
            xmlCompoenent.AppendChild(xmlPropertyList);

            XmlElement prop = xmlDoc.CreateElement("Item");

            // Each Item has the form <Item Name=… PropertyID=…>text</Item>. Numbers and booleans
            // are written with ToString.
            prop.SetAttribute("Name", "宽度");
            prop.SetAttribute("PropertyID", "3");
            prop.InnerText = this.宽度.ToString();
            xmlPropertyList.AppendChild(prop);

            prop = xmlDoc.CreateElement("Item");
            prop.SetAttribute("Name", "高度");
            prop.SetAttribute("PropertyID", "4");
            prop.InnerText = this.高度.ToString();
            xmlPropertyList.AppendChild(prop);

            prop = xmlDoc.CreateElement("Item");
            prop.SetAttribute("Name", "横坐标");
            prop.SetAttribute("PropertyID", "5");
            prop.InnerText = this.横坐标.ToString();
            xmlPropertyList.AppendChild(prop);

            prop = xmlDoc.CreateElement("Item");
            prop.SetAttribute("Name", "纵坐标");
            prop.SetAttribute("PropertyID", "6");
            prop.InnerText = this.纵坐标.ToString();
            xmlPropertyList.AppendChild(prop);

            prop = xmlDoc.CreateElement("Item");
            prop.SetAttribute("Name", "使能");
            prop.SetAttribute("PropertyID", "7");
            prop.InnerText = this.使能.ToString();
            xmlPropertyList.AppendChild(prop);

            prop = xmlDoc.CreateElement("Item");
            prop.SetAttribute("Name", "可视");
            prop.SetAttribute("PropertyID", "8");
            prop.InnerText = this.可视.ToString();
            xmlPropertyList.AppendChild(prop);

            prop = xmlDoc.CreateElement("Item");
            prop.SetAttribute("Name", "状态");
            prop.SetAttribute("PropertyID", "9");
            prop.InnerText = this.状态.ToString();
            xmlPropertyList.AppendChild(prop);

            prop = xmlDoc.CreateElement("Item");
            prop.SetAttribute("Name", "图片");
            prop.SetAttribute("PropertyID", "10");
            // The image item's text is a file name built from the page ID and the control ID. For
            // page 2 and control 7 it is "2_7_1.Image". The image itself is saved to
            // projectPosition/projectName/imagePath/that name in its original RawFormat. With no
            // image, the Item is still written but its text stays empty.
            string path;
            if (this.图片 != null)
            {
                prop.InnerText = this.OwverPage.ID.ToString() + "_" + this._ID.ToString() + "_1.Image";
                //文件名组成：窗口号_组件iD号_图层号.Image
                path = Path.Combine(SystemPara.StaticVar.PProject.prjPosition, SystemPara.StaticVar.PProject.prjName);
                path = Path.Combine(path, imagePath);
                path = Path.Combine(path, prop.InnerText);
                this.图片.Save(path, this.图片.RawFormat);
            }
            xmlPropertyList.AppendChild(prop);

            prop = xmlDoc.CreateElement("Item");
            prop.SetAttribute("Name", "图片位置");
            prop.SetAttribute("PropertyID", "11");
            // Alignments are written as enum member names, such as MiddleLeft, from ppControl.
            prop.InnerText = this.ppControl.ImageAlign.ToString();
            xmlPropertyList.AppendChild(prop);

            prop = xmlDoc.CreateElement("Item");
            prop.SetAttribute("Name", "标题");
            prop.SetAttribute("PropertyID", "12");
            prop.InnerText = this.ppControl.Text;
            xmlPropertyList.AppendChild(prop);

            prop = xmlDoc.CreateElement("Item");
            prop.SetAttribute("Name", "字体");
            prop.SetAttribute("PropertyID", "13");
            // The font is written as Font.ToString() followed by a space and its style name.
            prop.InnerText = this.字体.ToString() + " " + this.字体.Style.ToString();
            xmlPropertyList.AppendChild(prop);

            prop = xmlDoc.CreateElement("Item");
            prop.SetAttribute("Name", "前景色");
            prop.SetAttribute("PropertyID", "14");
            // The colour is stored as a signed 32-bit ARGB integer.
            prop.InnerText = this.前景色.ToArgb().ToString();
            xmlPropertyList.AppendChild(prop);

            prop = xmlDoc.CreateElement("Item");
            prop.SetAttribute("Name", "开关位置");
            prop.SetAttribute("PropertyID", "15");
            prop.InnerText = this.ppControl.CheckAlign.ToString();
            xmlPropertyList.AppendChild(prop);
            xmlCompoenent.AppendChild(xmlPropertyList);

            // Events are written in list order. Each Item carries the event's name, its numeric
            // ActionID and its data as text.
            XmlElement ActionList = xmlDoc.CreateElement("ActionList");
            foreach (EventBase eb in this.eventList)
            {
                prop = xmlDoc.CreateElement("Item");
                prop.SetAttribute("Name", eb.eventName);
                prop.SetAttribute("ActionID", eb.ID.ToString());
                prop.InnerText = eb.eventData;
                ActionList.AppendChild(prop);
            }
            xmlCompoenent.AppendChild(ActionList);
            XRoot.AppendChild(xmlCompoenent);
        }

        #endregion

        #region componentAttr
        /// <summary>
        /// Stored only in _Enabled. ppControl's own Enabled is left untouched, so the control stays
        /// usable in the designer.
        /// </summary>
        [DescriptionAttribute("初始状态的使能属性")]
        [CategoryAttribute("控件")]
        [BrowsableAttribute(true)]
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

        /// <summary>
        /// Stored only in _Visible. ppControl stays visible on the design page whatever this holds.
        /// </summary>
        [DescriptionAttribute("初始状态的可视属性")]
        [CategoryAttribute("控件")]
        [BrowsableAttribute(true)]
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

        /// <summary>
        /// Reads and writes ppControl.Width directly. A value below the minimum is raised by the
        /// SizeChanged clamp right after it is set.
        /// </summary>
        [DescriptionAttribute("控件可操作区域的宽度")]
        [BrowsableAttribute(true)]
        [CategoryAttribute("外观")]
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

        [DescriptionAttribute("控件可操作区域的高度")]
        [CategoryAttribute("外观")]
        [BrowsableAttribute(true)]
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
        /// While bLocked is set, writes are silently ignored, so locked controls keep their
        /// position through the property grid and through Clone.
        /// </summary>
        [CategoryAttribute("位置")]
        [DescriptionAttribute("控件左上角X坐标")]
        [BrowsableAttribute(true)]
        public int 横坐标
        {
            get
            {
                return ppControl.Left;
            }
            set
            {
                if (!this.bLocked)
                    ppControl.Left = value;
            }
        }

        [DescriptionAttribute("控件左上角Y坐标")]
        [BrowsableAttribute(true)]
        [CategoryAttribute("位置")]
        public int 纵坐标
        {
            get
            {
                return ppControl.Top;
            }
            set
            {
                if (!this.bLocked)
                    ppControl.Top = value;
            }
        }

        /// <summary>
        /// Backed by ppControl.Image. SaveXComponent writes a file only when this is non-null.
        /// </summary>
        [BrowsableAttribute(true)]
        [DescriptionAttribute("按钮的图片")]
        [CategoryAttribute("图片")]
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

        [BrowsableAttribute(true)]
        [DescriptionAttribute("图片在按钮的位置")]
        [CategoryAttribute("图片")]
        public System.Drawing.ContentAlignment 图片位置
        {
            get
            {
                return ppControl.ImageAlign;
            }
            set
            {
                ppControl.ImageAlign = value;
            }
        }

        [BrowsableAttribute(true)]
        [DescriptionAttribute("页面无背景图形时使用的背景颜色")]
        [CategoryAttribute("外观")]
        public System.Drawing.Font 字体
        {
            get
            {
                return ppControl.Font;
            }
            set
            {
                ppControl.Font = value;
            }
        }

        [BrowsableAttribute(true)]
        [DescriptionAttribute("页面字体使用的默认颜色")]
        [CategoryAttribute("外观")]
        public System.Drawing.Color 前景色
        {
            get
            {
                return ppControl.ForeColor;
            }
            set
            {
                ppControl.ForeColor = value;
            }
        }

        [BrowsableAttribute(true)]
        [DescriptionAttribute("标签内容文字")]
        [CategoryAttribute("外观")]
        public string 标题
        {
            get
            {
                return ppControl.Text;
            }
            set
            {
                ppControl.Text = value;
            }
        }

        /// <summary>
        /// Backed by ppControl.Checked, so it is saved as True or False.
        /// </summary>
        [BrowsableAttribute(true)]
        [DescriptionAttribute("控件背景的颜色")]
        [CategoryAttribute("外观")]
        public bool 状态
        {
            get
            {
                return ppControl.Checked;
            }
            set
            {
                ppControl.Checked = value;
            }
        }

        [BrowsableAttribute(true)]
        [DescriptionAttribute("打钩显示的位置")]
        [CategoryAttribute("图片")]
        public System.Drawing.ContentAlignment 开关位置
        {
            get
            {
                return ppControl.CheckAlign;
            }
            set
            {
                ppControl.CheckAlign = value;
            }
        }
        #endregion

        #region MyMouseEvent
        /// <summary>
        /// Draws designer markers over the radio button each time it paints. A 2-pixel red border
        /// shows selection, a red "L" at the top left shows a lock, and the ID appears in blue,
        /// right-aligned at the top right. The value is drawn in green at the bottom right, 10
        /// pixels above the bottom edge. The pen, font and format are created on every paint and
        /// disposed at the end.
        /// </summary>
        private void pControl_Paint(object sender, PaintEventArgs e)
        {
            Pen redPen = new Pen(Brushes.Red);
            Font rectFont = new Font("Arial", 7);
            PointF drawPoint = new PointF(2f, 2f);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;

            if (this.bSelected)
            {
                redPen.Width = 2;
                e.Graphics.DrawRectangle(redPen, 1, 1, ppControl.Width - 2, ppControl.Height - 2);
            }
            if (this.bLocked)
            {
                e.Graphics.DrawString("L", rectFont, Brushes.Red, drawPoint);
            }
            if (this.bShowID)
            {
                drawPoint.X = ppControl.Width - 2;
                e.Graphics.DrawString(this._ID.ToString(), rectFont, Brushes.Blue, drawPoint, format);
            }
            if (this.bShowValue)
            {
                drawPoint.X = ppControl.Width - 2;
                drawPoint.Y = ppControl.Height - 2 - 10;
                e.Graphics.DrawString(this._Value.ToString(), rectFont, Brushes.Green, drawPoint, format);
            }

            redPen.Dispose();
            rectFont.Dispose();
            format.Dispose();
        }
        /// <summary>
        /// Each click toggles selection. While the page's _Ctrl flag is set by KeyDown, the click
        /// adds this control to or removes it from the shared SelectList, and the property grid
        /// shows every selected control at once. Without Ctrl, the page clears every other
        /// selection and the list is emptied. Then either this control alone is shown in the grid,
        /// or, if it was just deselected, the page's operating area is shown. Refresh repaints so
        /// the border matches bSelected.
        /// </summary>
        private void pControl_Click(object sender, EventArgs e)
        {
            this.SetValue();
            ppControl.Focus();
            bSelected = !bSelected;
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
                this.OwverPage.ClearAllSeleted(this);
                SystemPara.StaticVar.PProject.SelectList.Clear();
                if (bSelected)
                {
                    SystemPara.StaticVar.PProject.SelectList.Add(this);
                    SystemPara.StaticVar.propertyView.propertyGrid1.SelectedObject = this;
                }
                else
                {
                    SystemPara.StaticVar.propertyView.propertyGrid1.SelectedObject = OwverPage.OperArea;
                }
            }
            this.pControl.Refresh();
        }
        /// <summary>
        /// Uses a 3-pixel band along each edge as resize handles. While no button is held, the
        /// pointer's zone is stored in iOperFX and the cursor changes to match. With width 100 and
        /// height 30, the point (98, 28) meets X &gt;= 97 and Y &gt;= 27, which gives iOperFX 2,
        /// the bottom-right corner. While the left button is held, the stored iOperFX picks the
        /// action, so the zone cannot change in the middle of a drag.
        /// </summary>
        private void pControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.bSelected)
            {
                if (e.Button != MouseButtons.Left)
                {
                    iOperFX = 0;
                    if (e.X < 3 && e.Y < 3)
                    {
                        iOperFX = 1;
                        this.ppControl.Cursor = Cursors.SizeNWSE;
                    }
                    else if (e.X >= this.ppControl.Width - 3 && e.Y >= this.ppControl.Height - 3)
                    {
                        iOperFX = 2;
                        this.ppControl.Cursor = Cursors.SizeNWSE;
                    }
                    else if (e.X < 3 && e.Y >= this.ppControl.Height - 3)
                    {
                        iOperFX = 3;
                        this.ppControl.Cursor = Cursors.SizeNESW;
                    }
                    else if (e.X >= this.ppControl.Width - 3 && e.Y < 3)
                    {
                        iOperFX = 4;
                        this.ppControl.Cursor = Cursors.SizeNESW;
                    }
                    else if (e.X >= 3 && e.X < this.ppControl.Width - 3 && e.Y < 3)
                    {
                        iOperFX = 5;
                        this.ppControl.Cursor = Cursors.SizeNS;
                    }
                    else if (e.X >= 3 && e.X < this.ppControl.Width - 3 && e.Y >= this.ppControl.Height - 3)
                    {
                        iOperFX = 6;
                        this.ppControl.Cursor = Cursors.SizeNS;
                    }
                    else if (e.X < 3 && e.Y >= 3 && e.Y < this.ppControl.Height - 3)
                    {
                        iOperFX = 7;
                        this.ppControl.Cursor = Cursors.SizeWE;
                    }
                    else if (e.X >= this.ppControl.Width - 3 && e.Y >= 3 && e.Y < this.ppControl.Height - 3)
                    {
                        iOperFX = 8;
                        this.ppControl.Cursor = Cursors.SizeWE;
                    }
                    else
                    {
                        this.ppControl.Cursor = Cursors.SizeAll;
                    }
                }
                if (e.Button == MouseButtons.Left)
                {
                    switch (iOperFX)
                    {
                        case 0://移动
                            // When controls are selected, every selected, unlocked control in
                            // SelectList moves by the same offset. The offset is the pointer's
                            // change since MouseDown recorded bX and bY. Because the control moves
                            // under the pointer, later readings stay near bX and bY, so each event
                            // adds only the latest step.
                            if (SystemPara.StaticVar.PProject.SelectList.Count > 0)
                            {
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
                                this.ppControl.Top += e.Y - bY;
                                this.ppControl.Left += e.X - bX;
                            }
                            break;
                        case 1://左上角
                            if (bLocked) break;
                            // e.X and e.Y are relative to the control's current corner. A value of
                            // -5 moves that edge out 5 pixels and grows the size by 5.
                            this.ppControl.Top += e.Y;
                            this.ppControl.Left += e.X;
                            this.ppControl.Height -= e.Y;
                            this.ppControl.Width -= e.X;
                            break;
                        case 2://右下角
                            // For the right and bottom handles, the pointer's local coordinate
                            // becomes the new size directly. Dragging to (120, 40) makes the
                            // control 120 by 40.
                            this.ppControl.Height = e.Y;
                            this.ppControl.Width = e.X;
                            break;
                        case 3://左下角
                            if (bLocked) break;
                            this.ppControl.Left += e.X;
                            this.ppControl.Height = e.Y;
                            this.ppControl.Width -= e.X;
                            break;
                        case 4://右上角
                            if (bLocked) break;
                            this.ppControl.Top += e.Y;
                            this.ppControl.Height -= e.Y;
                            this.ppControl.Width = e.X;
                            break;
                        case 7://左边
                            if (bLocked) break;
                            this.ppControl.Left += e.X;
                            this.ppControl.Width -= e.X;
                            break;
                        case 8://右边
                            this.ppControl.Width = e.X;
                            break;
                        case 5://上边
                            if (bLocked) break;
                            this.ppControl.Top += e.Y;
                            this.ppControl.Height -= e.Y;
                            break;
                        case 6://下边
                            this.ppControl.Height = e.Y;
                            break;
                    }
                }
            }
            SetCursor();
        }

        /// <summary>
        /// Sets the page-wide Ctrl flag that pControl_Click reads to choose multi-select or single
        /// select.
        /// </summary>
        private void pControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                OwverPage._Ctrl = true;
            }
        }
        /// <summary>
        /// Clears the flag only once Control is no longer held. Releasing some other key while Ctrl
        /// stays down keeps multi-select on.
        /// </summary>
        private void pControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (!e.Control)
            {
                OwverPage._Ctrl = false;
            }
        }
        private void pControl_MouseLeave(object sender, EventArgs e)
        {
            this.ppControl.Cursor = Cursors.Default;
        }
        /// <summary>
        /// On a left press, calls UndoAdd, then records the pointer's start (bX, bY) for move
        /// offsets, along with the position and size that MouseUp compares against.
        /// </summary>
        private void ppControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                SystemPara.StaticVar.PProject.pageOperate.UndoAdd();
                bX = e.X;
                bL = pControl.Left;
                bT = pControl.Top;
                bSize = pControl.Size;
                bY = e.Y;
            }
        }

        /// <summary>
        /// A left click that leaves Left, Top and the size as MouseDown recorded them drops the undo
        /// snapshot that MouseDown pushed, so a plain click leaves no undo entry. The snapshot's
        /// controls are disposed first, then its list is cleared, then the page itself is disposed.
        /// </summary>
        private void ppControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (bL == pControl.Left && bT == pControl.Top && bSize == pControl.Size && e.Button == MouseButtons.Left)
            {
                PageWindow pageRecover = SystemPara.StaticVar.PProject.pageOperate.UndoStack.Pop();
                foreach (ControlBase cb in pageRecover.ControlList)
                {
                    cb.pControl.Dispose();
                    cb.Dispose();
                }
                pageRecover.ControlList.Clear();
                pageRecover.Dispose();
            }
            // Called after every mouse-up, whether or not the control moved.
            MaxBorder(pControl, pControl.Parent);
        }
        #endregion
    }
}
