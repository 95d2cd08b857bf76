/*
 * Wraps a FensaToImage picture as a component holding one number, which a page editor can place,
 * select, drag, clone and save to XML. Init points the inherited pControl at the inner ppControl,
 * so the handlers and inherited helpers work on the same control. Mouse-down pushes an undo
 * snapshot and records the grab point. Mouse-move drags every selected, unlocked control in the
 * shared SelectList. Mouse-up discards the snapshot when the position did not change. There are no
 * resize handles, so only Left and Top are tracked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;
using System.Drawing.Design;

namespace ZenviTo.Controls
{
    public class ECNumber : ControlBase
    {
        /// <summary>
        /// Held only in this field; it is copied by Clone and saved, but nothing here draws it on
        /// the control.
        /// </summary>
        private double _Number = 0;
        public ECNumber()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Registers this component with the given container before building the inner control;
        /// otherwise it matches the parameterless constructor.
        /// </summary>
        public ECNumber(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            // Must follow InitializeComponent, which creates ppControl; afterwards pControl and
            // ppControl are the same object.
            pControl = ppControl;
        }
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="page">所在的页面</param>
        /// <param name="iID">ID</param>
        /// <param name="sName">名称</param>
        /// <param name="byClass">类别</param>
        /// <param name="pLeft">初始横坐标</param>
        /// <param name="pTop">初始纵坐标</param>
        public override void InitContorlAttr(PageWindow page, byte iID, string sName, byte byClass, int pLeft, int pTop)
        {
            //从控件基类继承
            OwverPage = page;
            _Name = sName;
            _ID = iID;
            _Value = ID;
            _Class = byClass;
            
            ppControl.Top = pTop;
            ppControl.Left = pLeft;
            
            // Parenting to the page's operation panel puts the picture on the design surface, and
            // it gets the page's shared context menu.
            ppControl.Parent = OwverPage.OperArea.OperPanel;
            ppControl.ContextMenuStrip = OwverPage.OperArea.ppMenu;
        }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <param name="page">新控件所在的页面</param>
        /// <param name="soucControl">被拷贝的控件</param>
        public override void Clone(PageWindow page, ControlBase soucControl)
        {
            // The cast throws InvalidCastException if soucControl is not an ECNumber.
            ECNumber soucECNumber = (ECNumber)soucControl;
            OwverPage = page;
            ppControl.Parent = OwverPage.OperArea.OperPanel;
            ppControl.ContextMenuStrip = OwverPage.OperArea.ppMenu;
            // The source ID is kept when the page accepts it; otherwise the page supplies a new
            // one.
            if (OwverPage.CheckVaildControlID(soucECNumber._ID))
            {
                _ID = soucECNumber._ID;
            }
            else
            {
                _ID = OwverPage.getVaildControlID();
            }

            Random rdm = new Random();
            // When the page rejects the name, a random non-negative integer is appended to the
            // source name.
            if (OwverPage.CheckVaildControlName(soucECNumber.名称))
            {
                _Name = soucECNumber._Name;
            }
            else
            {
                _Name = soucECNumber._Name + Convert.ToString(rdm.Next());
            }


            _Value = soucECNumber._Value;
            _Class = soucECNumber._Class;
            // Position is copied through the properties, so it is skipped if this control is
            // already locked.
            横坐标 = soucECNumber.横坐标;
            纵坐标 = soucECNumber.纵坐标;
            数值 = soucECNumber.数值;

            OwverPage.ControlList.Add(this);
            eventList.Clear();
            // Each event is rebuilt as a new EventBase, so the clone's list shares no entries with
            // the source's.
            foreach (EventBase eb in soucECNumber.eventList)
            {
                EventBase ve = new EventBase();
                ve.ID = eb.ID;
                ve.eventName = eb.eventName;
                ve.eventData = eb.eventData;
                eventList.Add(ve);
            }
        }
        public override void SaveXComponent(XmlDocument xmlDoc, XmlElement XRoot, string imagePath)
        {
            // The base call runs first; the element built here is appended to XRoot only at the
            // end.
            base.SaveXComponent(xmlDoc, XRoot, imagePath);
            XmlElement itemElement = xmlDoc.CreateElement("Compoenent");

            itemElement.SetAttribute("类别", _Class.ToString());
            itemElement.SetAttribute("名称", _Name);
            itemElement.SetAttribute("ID", _ID.ToString());
            itemElement.SetAttribute("值", _Value.ToString());

            XmlElement ucElement = xmlDoc.CreateElement("PropertyList");
            itemElement.AppendChild(ucElement);
            XmlElement childElement = xmlDoc.CreateElement("Item");
            // Only three properties are written here, with PropertyIDs 3, 5 and 6.
            childElement.SetAttribute("Name", "数值");
            childElement.SetAttribute("PropertyID", "3");
            // The invariant culture writes a '.' separator whatever the machine's settings.
            childElement.InnerText = 数值.ToString(System.Globalization.CultureInfo.InvariantCulture);
            ucElement.AppendChild(childElement);
            childElement = xmlDoc.CreateElement("Item");
            childElement.SetAttribute("Name", "横坐标");
            childElement.SetAttribute("PropertyID", "5");
            childElement.InnerText = 横坐标.ToString();
            ucElement.AppendChild(childElement);
            childElement = xmlDoc.CreateElement("Item");
            childElement.SetAttribute("Name", "纵坐标");
            childElement.SetAttribute("PropertyID", "6");
            childElement.InnerText = 纵坐标.ToString();
            ucElement.AppendChild(childElement);
            // Appending ucElement again moves it rather than copying it, so one PropertyList
            // remains, ahead of ActionList.
            itemElement.AppendChild(ucElement);

            XmlElement eventElement = xmlDoc.CreateElement("ActionList");
            // An empty eventList still writes an empty ActionList element.
            foreach (EventBase eb in eventList)
            {
                childElement = xmlDoc.CreateElement("Item");
                childElement.SetAttribute("Name", eb.eventName);
                childElement.SetAttribute("ActionID", eb.ID.ToString());
                childElement.InnerText = eb.eventData;
                eventElement.AppendChild(childElement);
            }
            itemElement.AppendChild(eventElement);

            XRoot.AppendChild(itemElement);
        }
        [Browsable(true), Category("控件"), Description("初始化值")]
        public double 数值
        {
            get
            {
                return _Number;
            }
            set
            {
                _Number = value;
            }
        }
        /// <summary>
        /// 控件左上角X坐标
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
                // While bLocked is set, the assignment is dropped silently.
                if (!bLocked)
                {
                    ppControl.Left = value;
                }
            }
        }
        /// <summary>
        /// 控件左上角Y坐标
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

        private void pControl_Paint(object sender, PaintEventArgs e)
        {
            Pen SelectPen = new Pen(Brushes.Red);
            Font myFont = new Font("Arial", 7);
            PointF pointF = new PointF(2, 2);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Far;

            if (bSelected)
            {
                SelectPen.Width = 2;
                // A 2-pixel red frame inset by 1 pixel marks selection; at the default 50x50 it
                // runs from (1,1) to (49,49).
                e.Graphics.DrawRectangle(SelectPen, 1, 1, ppControl.Width - 2, ppControl.Height - 2);
            }
            if (bLocked)
            {
                e.Graphics.DrawString("L", myFont, Brushes.Red, pointF);
            }
            if (bShowID)
            {
                pointF.X = ppControl.Width - 2;
                e.Graphics.DrawString(_ID.ToString(), myFont, Brushes.Blue, pointF, sf);
            }
            if (bShowValue)
            {
                pointF.X = ppControl.Width - 2;
                pointF.Y = ppControl.Height - 2 - 10;
                // The value is right-aligned 12 pixels above the bottom edge; at 50x50 it is drawn
                // at (48, 38).
                e.Graphics.DrawString(_Value.ToString(), myFont, Brushes.Green, pointF, sf);
            }
            // The name is drawn in white at the top-left over the background image, after the
            // markers, so it can overlap the "L".
            e.Graphics.DrawString(名称, ppControl.Font, Brushes.White, new Point(0, 0));
            SelectPen.Dispose();
            myFont.Dispose();
            sf.Dispose();
        }
        private void pControl_Click(object sender, EventArgs e)
        {
            // SetValue runs first; focusing ppControl lets its key handlers track Ctrl for
            // multi-select.
            SetValue();
            ppControl.Focus();
            // Each click toggles selection, so a second click deselects.
            bSelected = !bSelected;
            // With Ctrl held, only this control is added to or removed from SelectList, and the
            // grid shows all selected objects.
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
                // Without Ctrl, other selections on the page are cleared, leaving this control
                // alone or nothing selected; with nothing selected, the grid shows the page's
                // operation area.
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


        private void pControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (bSelected)
            {
                if (e.Button != MouseButtons.Left)
                {
                    // Every position inside the control shows the move cursor, since there are no
                    // resize bands.
                    ppControl.Cursor = Cursors.SizeAll;
                }
                if (e.Button == MouseButtons.Left)
                {
                    // Every selected, unlocked control moves by the offset from the grab point;
                    // grabbed at (10,10) with the pointer now at (13,10), each shifts 3 pixels
                    // right. With an empty SelectList, nothing moves.
                    if (StaticVar.PProject.SelectList.Count > 0)
                    {
                        foreach (ControlBase cb in StaticVar.PProject.SelectList)
                        {
                            if (cb.bSelected && !cb.bLocked)
                            {
                                cb.pControl.Top += e.Y - bY;
                                cb.pControl.Left += e.X - bX;
                            }
                        }
                    }

                }
            }
            // Called on every move, whether or not the control is selected.
            SetCursor();
        }
        private void pControl_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.Control)
            {
                // The flag is kept on the page, so it is shared by all controls on that page.
                OwverPage._Ctrl = true;
            }
        }

        private void pControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (!e.Control)
            {
                OwverPage._Ctrl = false;
            }
        }

        private void pControl_MouseLeave(object sender, EventArgs e)
        {
            // Resets the move cursor set while hovering.
            ppControl.Cursor = Cursors.Default;
        }
        private void ppControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The undo snapshot is pushed before any movement; MouseUp pops it if the press
                // changed nothing.
                StaticVar.PProject.pageOperate.UndoAdd();
                // bX and bY give the grab point used by drags; bL and bT are the position MouseUp
                // compares against.
                bX = e.X;
                bL = pControl.Left;
                bT = pControl.Top;
                bY = e.Y;
            }
        }

        private void ppControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Only Left and Top are compared, because this control cannot be resized by dragging.
            // An unmoved left click pops the snapshot and disposes its controls and page, so no
            // undo entry remains.
            if (bL == pControl.Left && bT == pControl.Top && e.Button == MouseButtons.Left)
            {
                PageWindow page = StaticVar.PProject.pageOperate.UndoStack.Pop();
                foreach (ControlBase cb in page.ControlList)
                {
                    cb.pControl.Dispose();
                    cb.Dispose();
                }
                page.ControlList.Clear();
                page.Dispose();
            }
            // MaxBorder is called after every release with the control and its current parent.
            MaxBorder(pControl, pControl.Parent);
        }
        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;
        private FensaToImage ppControl;
        /// <summary>
        /// Clean up any resources being used.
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
        /// Builds the 50x50 picture with a background image loaded from the class resources and
        /// stretched to fit, then wires all handlers to it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ECNumber));
            this.ppControl = new ZenviTo.Controls.FensaToImage();
            // 
            // ppControl
            // 
            this.ppControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ppControl.BackgroundImage")));
            this.ppControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ppControl.Location = new System.Drawing.Point(0, 0);
            this.ppControl.Name = "ppControl";
            this.ppControl.Size = new System.Drawing.Size(50, 50);
            this.ppControl.TabIndex = 0;
            this.ppControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ppControl_MouseDown);
            this.ppControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ppControl_MouseUp);
            this.ppControl.Paint += new System.Windows.Forms.PaintEventHandler(this.pControl_Paint);
            this.ppControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pControl_MouseMove);
            this.ppControl.MouseLeave += new System.EventHandler(this.pControl_MouseLeave);
            this.ppControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.pControl_KeyUp);
            this.ppControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pControl_KeyDown);
            this.ppControl.Click += new System.EventHandler(this.pControl_Click);

        }
        #endregion
    }
}
