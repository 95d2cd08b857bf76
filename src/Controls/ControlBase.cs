/*
 * Base element for a page designer. Each element pairs its own data (class code, ID, name, value,
 * flags and an action list) with an on-screen Control in pControl that a subclass creates.
 * Subclasses wire the shared mouse, key and paint handlers onto pControl. A left press pushes an
 * undo snapshot and records the start point, a drag moves or resizes the element (or moves every
 * selected one), and the release drops the snapshot if nothing changed, then clamps the control
 * inside its parent. Selection lives both in bSelected and in the project-wide
 * StaticVar.PProject.SelectList, which is mirrored into the property grid.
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
    /// Deriving from Component lets an element join an IContainer; the Browsable properties under
    /// the 控件 category are what the property grid shows for it.
    /// </summary>
    public class ControlBase : Component
    {
        #region Fields
        /// <summary>
        /// Container created by InitializeComponent and disposed in Dispose(true).
        /// </summary>
        private Container components = null;

        /// <summary>
        ///文件在XML文件中保存正常名称
        /// </summary>
        public String _Name;

        /// <summary>
        /// Page holding this element; the click handler, the 名称 setter and the Ctrl key handlers
        /// read it, so it must be set before any of them runs.
        /// </summary>
        public PageWindow OwverPage;
        /// <summary>
        ///控件必需属性,全页唯一代码
        /// </summary>
        public byte _ID;

        public Boolean _Enabled = true;

        /// <summary>
        ///控件必需属性,控件类型代码
        /// </summary>
        public byte _Class;

        /// <summary>
        /// Shown at the bottom right when bShowValue is set; SetValue writes it while numbering
        /// mode is on.
        /// </summary>
        public short _Value;
        public Boolean _Visible = true;

        /// <summary>
        /// Actions saved in the ActionList; InitEvent appends entries with null data, so calling it
        /// twice duplicates them.
        /// </summary>
        public List<EventBase> eventList = new List<EventBase>();

        /// <summary>
        /// Handle code from the last hover without the left button (0 = body, 1–8 = corners and
        /// edges); a later left drag acts on it.
        /// </summary>
        public int iOperFX;

        /// <summary>
        ///     保存控件是否选种
        /// </summary>
        public bool bSelected;

        /// <summary>
        /// Locked elements are skipped by group moves and by every resize that shifts Top or Left,
        /// and paint an "L".
        /// </summary>
        public bool bLocked;
        public bool bShowID;
        public bool bShowValue;

        /// <summary>
        /// On-screen control that a subclass creates and assigns; every handler and Magnify/Reduce
        /// act on it.
        /// </summary>
        public Control pControl;
        /// <summary>
        /// Press point in pControl's client coordinates, recorded on a left MouseDown; a body drag
        /// moves by the pointer's offset from it.
        /// </summary>
        public int bX;
        public int bY;
        /// <summary>
        /// Bounds at the press; MouseUp compares them with the current bounds to tell whether the
        /// press changed anything.
        /// </summary>
        public int bL;
        public int bT;
        public Size bSize;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Builds only the component container; the subclass still has to create pControl.
        /// </summary>
        public ControlBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A nonzero StaticVar.setKey means numbering mode, shown with a cross cursor on whatever
        /// the pointer is over.
        /// </summary>
        public void SetCursor()
        {
            if (StaticVar.setKey != 0)
            {
                this.pControl.Cursor = Cursors.Cross;
            }
        }

        /// <summary>
        /// In numbering mode each click gives this element the current key and advances it, capped
        /// at 255: with setKey 254, this element gets 254 and the key becomes 255, and later clicks
        /// all get 255.
        /// </summary>
        public void SetValue()
        {
            if (StaticVar.setKey != 0)
            {
                this.值 = StaticVar.setKey;
                if (StaticVar.setKey < 255)
                {
                    StaticVar.setKey = (short)(StaticVar.setKey + 1);
                }
            }
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// 等比放大指定控件,只对单个进行处理
        /// </summary>
        /// <param name="percentWidth"></param>
        public void Magnify(float percentWidth)
        {
            // Each bound is scaled and truncated to int: a width of 75 at 1.5 becomes 112.
            this.pControl.Width = (int)(this.pControl.Width * percentWidth);
            this.pControl.Height = (int)(this.pControl.Height * percentWidth);
            this.pControl.Left = (int)(this.pControl.Left * percentWidth);
            this.pControl.Top = (int)(this.pControl.Top * percentWidth);

            // The class code picks which subclass's 字体 is rescaled; code 12 and unlisted codes
            // only resize and move.
            switch (this._Class)
            {
                case 10:
                    {
                        ECGButton element = this as ECGButton;
                        element.字体 = new Font(element.字体.FontFamily, element.字体.Size * percentWidth, element.字体.Style);
                        break;
                    }
                case 11:
                    {
                        ECGSwitch element = this as ECGSwitch;
                        element.字体 = new Font(element.字体.FontFamily, element.字体.Size * percentWidth, element.字体.Style);
                        break;
                    }
                case 12:
                    break;
                case 13:
                    {
                        ECLabel element = this as ECLabel;
                        element.字体 = new Font(element.字体.FontFamily, element.字体.Size * percentWidth, element.字体.Style);
                        break;
                    }
            }
        }

        /// <summary>
        /// 等比缩小指定控件,只对单个进行处理
        /// </summary>
        /// <param name="percentWidth"></param>
        public void Reduce(float percentWidth)
        {
            // Inverse of Magnify. Truncation means the pair need not restore the old size: 75 ×
            // 1.5 = 112, then 112 / 1.5 = 74.67, which becomes 74.
            this.pControl.Width = (int)(this.pControl.Width / percentWidth);
            this.pControl.Height = (int)(this.pControl.Height / percentWidth);
            this.pControl.Left = (int)(this.pControl.Left / percentWidth);
            this.pControl.Top = (int)(this.pControl.Top / percentWidth);

            switch (this._Class)
            {
                case 10:
                    {
                        ECGButton element = this as ECGButton;
                        element.字体 = new Font(element.字体.FontFamily, element.字体.Size / percentWidth, element.字体.Style);
                        break;
                    }
                case 11:
                    {
                        ECGSwitch element = this as ECGSwitch;
                        element.字体 = new Font(element.字体.FontFamily, element.字体.Size / percentWidth, element.字体.Style);
                        break;
                    }
                case 12:
                    break;
                case 13:
                    {
                        ECLabel element = this as ECLabel;
                        element.字体 = new Font(element.字体.FontFamily, element.字体.Size / percentWidth, element.字体.Style);
                        break;
                    }
            }
        }

        /// <summary>
        /// Hook returning an XML node for the element; this base version returns null.
        /// </summary>
        public virtual XmlElement CreateXComponent(XmlDocument xmlDoc, string imagePath)
        {
            return null;
        }

        /// <summary>
        /// Hook for reading an element from XML; empty here.
        /// </summary>
        public virtual void FromGroupImage(XmlDocument xmlDoc, XmlElement XRoot)
        {
        }

        /// <summary>
        /// Hook that sets up a new element on a page at the given position; empty here.
        /// </summary>
        public virtual void InitContorlAttr(PageWindow page, byte iID, String sName, byte byClass, int pLeft, int pTop)
        {
        }

        /// <summary>
        /// Hook that copies another element's state onto this one; empty here.
        /// </summary>
        public virtual void Clone(PageWindow page, ControlBase soucControl)
        {
        }

        /// <summary>
        /// Hook that writes the element under XRoot; empty here, so an override may call it safely.
        /// </summary>
        public virtual void SaveXComponent(XmlDocument xmlDoc, XmlElement XRoot, String imagePath)
        {
        }

        /// <summary>
        /// Appends this element to XRoot as a Compoenent: its PropertyList of (name, PropertyID, value)
        /// items, then its ActionList, which comes second even when it is empty (the build reads
        /// ChildNodes[1]). The save of 标签, 图片, 页容器, 下拉框 and 任务.
        /// </summary>
        protected void SaveComponent(XmlDocument xmlDoc, XmlElement XRoot, string[,] items)
        {
            // The class code, name, ID and value go into attributes; everything else goes into
            // Item children.
            XmlElement XComponent = xmlDoc.CreateElement("Compoenent");
            XComponent.SetAttribute("类别", _Class.ToString());
            XComponent.SetAttribute("名称", _Name);
            XComponent.SetAttribute("ID", _ID.ToString());
            XComponent.SetAttribute("值", _Value.ToString());

            XmlElement XPropertyList = xmlDoc.CreateElement("PropertyList");
            XComponent.AppendChild(XPropertyList);
            // Each row of items is one property; a zero-row array still writes an empty
            // PropertyList.
            for (int i = 0; i < items.GetLength(0); i++)
            {
                XmlElement XItem = xmlDoc.CreateElement("Item");
                XItem.SetAttribute("Name", items[i, 0]);
                XItem.SetAttribute("PropertyID", items[i, 1]);
                XItem.InnerText = items[i, 2];
                XPropertyList.AppendChild(XItem);
            }

            XmlElement XActionList = xmlDoc.CreateElement("ActionList");
            foreach (EventBase e in eventList)
            {
                XmlElement XItem = xmlDoc.CreateElement("Item");
                XItem.SetAttribute("Name", e.eventName);
                XItem.SetAttribute("ActionID", e.ID.ToString());
                XItem.InnerText = e.eventData;
                XActionList.AppendChild(XItem);
            }
            // ActionList is appended after the PropertyList so that it is always the second child.
            XComponent.AppendChild(XActionList);
            XRoot.AppendChild(XComponent);
        }

        /// <summary>
        /// Must right dispos unmanaged resource
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the managed container is released here; the on-screen control is disposed by
            // whoever discards the element.
            if (disposing)
                if (components != null)
                {
                    components.Dispose();
                }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }

        /// <summary>
        /// Registers with the given container before building its own.
        /// </summary>
        public ControlBase(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        /// <summary>
        /// 设置控件边界控制
        /// </summary>
        /// <param name="control"></param>
        /// <param name="parent"></param>
        public void MaxBorder(Control control, Control parent)
        {
            // A parent with zero height or width is left alone, so no clamping happens before
            // layout.
            if (parent.Height == 0 || parent.Width == 0)
            {
            }
            else
            {
                // Left and Top are clamped to 0 first, then to the parent size minus the control
                // size. A 50-wide control at Left 180 in a 200-wide parent gets 150. A 250-wide
                // control ends at −50, because the upper bound is applied last.
                int xMaxY = parent.Height - control.Height;
                int xMaxX = parent.Width - control.Width;
                if (control.Left < 0)
                    control.Left = 0;
                if (control.Top < 0)
                    control.Top = 0;
                if (control.Top > xMaxY)
                    control.Top = xMaxY;
                if (control.Left > xMaxX)
                    control.Left = xMaxX;
            }
        }

        #region 标签、图片、页容器、下拉框的操作
        // The paint, click, move, resize and key handlers that ECLabel, ECImage, ECPanel and ECComboBox wire
        // on their on-screen control, as each older element has its own copy of; ECTask wires all but paint and move.

        protected void pControl_Paint(object sender, PaintEventArgs e)
        {
            // Overlays drawn on top of the control: a 2 px red frame when selected, an "L" when
            // locked, the ID at the top right in blue and the value 10 px above the bottom right
            // in green; Far alignment puts the text's right edge at the given x.
            Font tipFont = new Font("Arial", 7);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Far;
            if (bSelected)
            {
                using (Pen pen = new Pen(Brushes.Red, 2))
                {
                    e.Graphics.DrawRectangle(pen, 1, 1, pControl.Width - 2, pControl.Height - 2);
                }
            }
            if (bLocked)
            {
                e.Graphics.DrawString("L", tipFont, Brushes.Red, new PointF(2, 2));
            }
            if (bShowID)
            {
                e.Graphics.DrawString(_ID.ToString(), tipFont, Brushes.Blue, new PointF(pControl.Width - 2, 2), sf);
            }
            if (bShowValue)
            {
                e.Graphics.DrawString(_Value.ToString(), tipFont, Brushes.Green, new PointF(pControl.Width - 2, pControl.Height - 2 - 10), sf);
            }
            tipFont.Dispose();
            sf.Dispose();
        }

        /// <summary>
        /// Numbering runs before selection, so in numbering mode one click both assigns a value and
        /// toggles selection.
        /// </summary>
        protected void pControl_Click(object sender, EventArgs e)
        {
            SetValue();
            pControl.Focus();
            bSelected = !bSelected;
            // With Ctrl held (tracked by the key handlers), the click adds this element to or
            // removes it from the shared selection, and the grid edits every selected element at
            // once.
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
                // Without Ctrl, the other elements are cleared first, leaving a single selection;
                // a deselect shows the page's OperArea in the grid instead.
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
            pControl.Refresh();
        }

        /// <summary>
        /// Only a selected element reacts; the hover branch picks a handle and the drag branch
        /// applies it.
        /// </summary>
        protected void pControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (bSelected)
            {
                if (e.Button != MouseButtons.Left)
                {
                    // 3 px handles: 1 top-left, 2 bottom-right, 3 bottom-left, 4 top-right, 5 top,
                    // 6 bottom, 7 left, 8 right; 0 inside moves the whole selection.
                    iOperFX = 0;
                    // Corners are tested before edges, so a point within 3 px of two edges counts
                    // as a corner; a control narrower than 6 px has overlapping bands.
                    if (e.X < 3 && e.Y < 3)
                    {
                        iOperFX = 1;
                        pControl.Cursor = Cursors.SizeNWSE;
                    }
                    else if (e.X >= pControl.Width - 3 && e.Y >= pControl.Height - 3)
                    {
                        iOperFX = 2;
                        pControl.Cursor = Cursors.SizeNWSE;
                    }
                    else if (e.X < 3 && e.Y >= pControl.Height - 3)
                    {
                        iOperFX = 3;
                        pControl.Cursor = Cursors.SizeNESW;
                    }
                    else if (e.X >= pControl.Width - 3 && e.Y < 3)
                    {
                        iOperFX = 4;
                        pControl.Cursor = Cursors.SizeNESW;
                    }
                    else if (e.X >= 3 && e.X < pControl.Width - 3 && e.Y < 3)
                    {
                        iOperFX = 5;
                        pControl.Cursor = Cursors.SizeNS;
                    }
                    else if (e.X >= 3 && e.X < pControl.Width - 3 && e.Y >= pControl.Height - 3)
                    {
                        iOperFX = 6;
                        pControl.Cursor = Cursors.SizeNS;
                    }
                    else if (e.X < 3 && e.Y >= 3 && e.Y < pControl.Height - 3)
                    {
                        iOperFX = 7;
                        pControl.Cursor = Cursors.SizeWE;
                    }
                    else if (e.X >= pControl.Width - 3 && e.Y >= 3 && e.Y < pControl.Height - 3)
                    {
                        iOperFX = 8;
                        pControl.Cursor = Cursors.SizeWE;
                    }
                    else
                    {
                        pControl.Cursor = Cursors.SizeAll;
                    }
                }
                // The drag uses the iOperFX left by the last hover; it is not recomputed during
                // the drag.
                if (e.Button == MouseButtons.Left)
                {
                    switch (iOperFX)
                    {
                        case 0:
                            // The body drag moves every selected, unlocked element by the same
                            // offset from the press point. If the shared list is empty, only this
                            // element moves, lock or not.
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
                                pControl.Top += e.Y - bY;
                                pControl.Left += e.X - bX;
                            }
                            break;
                        // Top-left corner: e.Y is negative above the control, so dragging 5 px up
                        // gives Top −5 and Height +5, keeping the bottom edge fixed.
                        case 1:
                            if (bLocked) break;
                            pControl.Top += e.Y;
                            pControl.Left += e.X;
                            pControl.Height -= e.Y;
                            pControl.Width -= e.X;
                            break;
                        case 2:
                            // Bottom/right handles set size straight from the pointer: a pointer
                            // at (120, 80) makes the control 120×80. These cases leave Top and
                            // Left unchanged and do not check bLocked.
                            pControl.Height = e.Y;
                            pControl.Width = e.X;
                            break;
                        case 3:
                            if (bLocked) break;
                            pControl.Left += e.X;
                            pControl.Height = e.Y;
                            pControl.Width -= e.X;
                            break;
                        case 4:
                            if (bLocked) break;
                            pControl.Top += e.Y;
                            pControl.Height -= e.Y;
                            pControl.Width = e.X;
                            break;
                        case 5:
                            if (bLocked) break;
                            pControl.Top += e.Y;
                            pControl.Height -= e.Y;
                            break;
                        case 6:
                            pControl.Height = e.Y;
                            break;
                        case 7:
                            if (bLocked) break;
                            pControl.Left += e.X;
                            pControl.Width -= e.X;
                            break;
                        case 8:
                            pControl.Width = e.X;
                            break;
                    }
                }
            }
            // Runs last so that numbering mode's cross cursor wins over any resize cursor chosen
            // above.
            SetCursor();
        }

        /// <summary>
        /// Holding Ctrl on a focused element sets the page's _Ctrl flag, which the click handler
        /// reads for multi-select.
        /// </summary>
        protected void pControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                OwverPage._Ctrl = true;
            }
        }

        protected void pControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (!e.Control)
            {
                OwverPage._Ctrl = false;
            }
        }

        protected void pControl_MouseLeave(object sender, EventArgs e)
        {
            pControl.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The undo snapshot is pushed before any change, and the starting bounds are captured for
        /// MouseUp's no-change test.
        /// </summary>
        protected void ppControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                StaticVar.PProject.pageOperate.UndoAdd();
                bX = e.X;
                bL = pControl.Left;
                bT = pControl.Top;
                bSize = pControl.Size;
                bY = e.Y;
            }
        }

        protected void ppControl_MouseUp(object sender, MouseEventArgs e)
        {
            // A press that neither moved nor resized the element drops the undo entry MouseDown pushed.
            if (bL == pControl.Left && bT == pControl.Top && bSize == pControl.Size && e.Button == MouseButtons.Left)
            {
                // The popped snapshot is discarded, so its element copies and their on-screen
                // controls are disposed here.
                PageWindow pagePop = StaticVar.PProject.pageOperate.UndoStack.Pop();
                foreach (ControlBase cb in pagePop.ControlList)
                {
                    cb.pControl.Dispose();
                    cb.Dispose();
                }
                pagePop.ControlList.Clear();
                pagePop.Dispose();
            }
            // Runs on every release, including after a resize, pulling the control back inside its
            // parent.
            MaxBorder(pControl, pControl.Parent);
        }
        #endregion

        /// <summary>
        /// Reads the action template for one class code from Components.xml in StaticVar.XmlFolder
        /// and appends one EventBase per action, with no data yet.
        /// </summary>
        public void InitEvent(byte byClass)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(StaticVar.XmlFolder + "Components.xml");
            // The XPath picks the children of the ActionList under the Component whose ClassID
            // attribute equals the class code; an unknown code selects nothing.
            XmlNodeList xmln = xmldoc.SelectNodes("ComponentList/Component[@ClassID=\"" + byClass.ToString() + "\"]/ActionList/*");
            foreach (XmlNode xmlnSub in xmln)
            {
                EventBase eb = new EventBase();
                // Convert.ToByte throws for an ActionID that is not a number from 0 to 255.
                eb.ID = Convert.ToByte(xmlnSub.Attributes.GetNamedItem("ActionID").InnerText);
                eb.eventName = xmlnSub.Attributes.GetNamedItem("Name").InnerText;
                eb.eventData = null;
                eventList.Add(eb);
            }
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Element name, which must be unique on the page.
        /// </summary>
        [Category("控件"), Browsable(true), Description("控件名称，使用唯一名称！")]
        public String 名称
        {
            get
            {
                return _Name;
            }
            set
            {
                // A name the page rejects triggers a message box and leaves the old name in place.
                if (this.OwverPage.CheckVaildControlName(value))
                {
                    _Name = value;
                }
                else
                {
                    MessageBox.Show("控件名称重复，请重新输入。");
                }
            }
        }

        /// <summary>
        /// Class code as text, read-only in the grid.
        /// </summary>
        [Category("控件"), Browsable(true), Description("控件类别")]
        public String 类别
        {
            get
            {
                return _Class.ToString();
            }
        }

        /// <summary>
        /// Read-only in the grid; only subclass code sets _ID.
        /// </summary>
        [Category("控件"), Browsable(true), Description("控件在页或容器中的唯一的标识")]
        public byte ID
        {
            get
            {
                return _ID;
            }
        }

        /// <summary>
        /// Freely settable value; SetValue also writes through this property.
        /// </summary>
        [Category("控件"), Browsable(true), Description("可由用户使用值")]
        public short 值
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }

        #endregion Properties
    }
}
