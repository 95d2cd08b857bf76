/*
 * Places an image-sequence widget on a designer page and keeps it in step with the page, the
 * shared selection list and the undo stack. A page sets it up through InitContorlAttr, or Clone
 * copies another instance onto a page; either way the inner ppControl is parented to the page's
 * operating panel. Images reach the widget through the 图片 and 图集 properties, and SaveXComponent
 * writes them out as separate files next to one XML element. The mouse handlers select the widget
 * and drag every selected, unlocked control together. Each left press records an undo snapshot
 * through UndoAdd, and that snapshot is popped again when the press moved nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using ZenviTo.SystemPara;
using System.IO;
using System.Windows.Forms;
using ZenviTo.DockWindow;
using System.Drawing;
using System.Xml;
using System.Drawing.Imaging;

namespace ZenviTo.Controls
{
    public partial class ECImageList : ControlBase
    {
        /// <summary>
        /// Designer widget that shows an image sequence in an FensaToImage (ppControl). Its images
        /// are kept in _ListImg and written to disk on save. Dragging only moves it; there are no
        /// resize zones.
        /// </summary>
        public ECImageList()
        {
            InitializeComponent();
            Init();
        }

        public ECImageList(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            Init();
        }
        private void Init()
        {
            // Shared code such as the group drag and Refresh reaches each control through
            // pControl, so it must point at the designer-built ppControl; InitializeComponent has
            // to run before this.
            this.pControl = ppControl;
        }
        public override void InitContorlAttr(PageWindow page,
                                        byte iID, string sName, byte byClass, int pLeft, int pTop)
        {
            // OwverPage is set first because the panel and menu lines below read it.
            this.OwverPage = page;
            this._Name = sName;
            this._ID = iID;
            // _Value starts from the ID property, read after _ID has been assigned.
            this._Value = ID;
            this._Class = byClass;
            this.ppControl.Top = pTop;
            this.ppControl.Left = pLeft;
            // Parenting ppControl to the page's operating panel is what puts the widget on the
            // page; the page's context menu is attached to it as well.
            this.ppControl.Parent = this.OwverPage.OperArea.OperPanel;
            this.ppControl.ContextMenuStrip = this.OwverPage.OperArea.ppMenu;
        }
        public override void Clone(PageWindow page, ControlBase soucControl)
        {
            ECImageList soucECImageList = (ECImageList)soucControl;
            this.OwverPage = page;
            this.ppControl.Parent = this.OwverPage.OperArea.OperPanel;
            this.ppControl.ContextMenuStrip = this.OwverPage.OperArea.ppMenu;
            // A source ID the page still accepts is kept; otherwise the page hands out another
            // one, so pasting onto the source's own page can yield a new ID.
            if (OwverPage.CheckVaildControlID(soucECImageList._ID))
                this._ID = soucECImageList._ID;
            else
                this._ID = OwverPage.getVaildControlID();
            Random random = new Random();
            // The check reads the source's 名称 while the copy takes _Name. A rejected name gets a
            // random non-negative integer appended, e.g. "Pic" becomes "Pic51234", and that result
            // is not checked again.
            if (OwverPage.CheckVaildControlName(soucECImageList.名称))
                this._Name = soucECImageList._Name;
            else
                this._Name = soucECImageList._Name + Convert.ToString(random.Next());

            this._Value = soucECImageList._Value;
            this._Class = soucECImageList._Class;
            // Position goes through the 横坐标 and 纵坐标 setters, which skip the move while this widget
            // is locked.
            this.横坐标 = soucECImageList.横坐标;
            this.纵坐标 = soucECImageList.纵坐标;
            // The clone gets a list of its own holding the same Image objects, so adding or removing
            // images on one leaves the other's list as it is.
            this.图集 = new List<Image>(soucECImageList.图集);
            // Registering in ControlList makes the clone part of the page's control set.
            OwverPage.ControlList.Add(this);

            // Events are rebuilt as new EventBase objects field by field, so editing an event on
            // the copy leaves the source's objects untouched.
            this.eventList.Clear();
            EventBase eb = null;
            foreach (EventBase item in soucECImageList.eventList)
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
            Item.SetAttribute("Name", "图集");
            Item.SetAttribute("PropertyID", "3");
            // The 图集 item holds only the image count; each image itself goes to its own file in
            // the loop below.
            Item.InnerText = this._ListImg.Count().ToString();
            XPropertyList.AppendChild(Item);
            if (this.图集 != null)
            {
                int nItem = 1;
                foreach (Image image in this._ListImg)
                {
                    // Files are named from the page ID, the control ID and a 1-based index, so the
                    // third image of control 5 on page 2 is "2_5_3.Image". They sit under project
                    // position, project name and imagePath.
                    string sImageName = this.OwverPage.ID.ToString() + "_" + this._ID.ToString() + "_" + nItem.ToString() + ".Image";
                    string sImagePath = Path.Combine(StaticVar.PProject.prjPosition, StaticVar.PProject.prjName);
                    sImagePath = Path.Combine(sImagePath, imagePath);
                    sImagePath = Path.Combine(sImagePath, sImageName);
                    // Non-GIF images are saved from a fresh Bitmap copy that is disposed straight
                    // after, with the source's RawFormat passed explicitly. GIF images are saved
                    // from the original object.
                    if (!image.RawFormat.Equals(ImageFormat.Gif))
                    {
                        Bitmap newImage = new Bitmap(image);
                        newImage.Save(sImagePath, image.RawFormat);
                        newImage.Dispose();
                    }
                    else
                        image.Save(sImagePath, image.RawFormat);
                    nItem++;
                }
            }
            Item = xmlDoc.CreateElement("Item");
            // The position items use PropertyIDs 5 and 6, since 3 is taken by 图集 above.
            Item.SetAttribute("Name", "横坐标");
            Item.SetAttribute("PropertyID", "5");
            Item.InnerText = this.横坐标.ToString();
            XPropertyList.AppendChild(Item);
            Item = xmlDoc.CreateElement("Item");
            Item.SetAttribute("Name", "纵坐标");
            Item.SetAttribute("PropertyID", "6");
            Item.InnerText = this.纵坐标.ToString();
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
        /// <summary>
        /// Backing list for 图集 and the list that 图片 appends to; SaveXComponent writes one file per
        /// entry.
        /// </summary>
        List<Image> _ListImg = new List<Image>();

        #region 控件属性定义

        /// <summary>
        /// Holds only the image most recently assigned through 图片.
        /// </summary>
        Image _Image;
        [Category("控件")]
        [Browsable(true)]
        [Description("点击添加图片")]

        public Image 图片
        {
            get { return this._Image; }
            // Each non-null assignment appends to _ListImg, so setting the same image twice stores
            // it twice and saves two files. Assigning null clears _Image but leaves the list as it
            // is.
            set
            {
                this._Image = value;
                if (this._Image != null)
                    _ListImg.Add(value);
            }
        }

        [Category("控件")]
        [Browsable(true)]
        [Description("浏览删除图片")]
        public List<Image> 图集
        {
            get { return this._ListImg; }
            set
            {
                // Replaces the list reference itself; the images in the old list are left alone.
                this._ListImg = value;
            }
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
        #endregion
        #region 鼠标事件控制
        /// <summary>
        /// Draws the designer overlay on ppControl: a 2-px red frame inset by one pixel when
        /// selected, a red "L" at (2,2) when locked, the ID right-aligned at the top-right, the
        /// value right-aligned near the bottom, and the name in white at the origin. On a 50x50
        /// widget the ID is anchored at x 48 and the value at (48, 38). The pen, font and string
        /// format are created on every paint and disposed at the end.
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
            e.Graphics.DrawString(this.名称, this.ppControl.Font, Brushes.White, new Point(0, 0));
            pen.Dispose();
            f.Dispose();
            sf.Dispose();
        }

        /// <summary>
        /// Toggles selection. With the page's Ctrl flag set, the widget joins or leaves the shared
        /// SelectList and the grid shows the whole list. Otherwise the page clears its other
        /// selections and the list is rebuilt with this widget alone. If the toggle deselected it,
        /// the grid falls back to the page's OperArea.
        /// </summary>
        private void pControl_Click(object sender, EventArgs e)
        {
            SetValue();
            // Focus lets ppControl receive the key events that set and clear the Ctrl flag.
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
        /// While the widget is selected and the left button is up, the cursor shows SizeAll. With
        /// the left button held, each selected, unlocked control in SelectList moves by the
        /// pointer's offset from the press point. The offset is per step because this widget moves
        /// too. Pressed at (10,10), a move to (13,10) shifts the group 3 px right, which puts the
        /// pointer back at x 10 inside the widget. With SelectList empty, nothing moves.
        /// </summary>
        private void pControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.bSelected)
            {
                if (e.Button != MouseButtons.Left)
                {
                    this.ppControl.Cursor = Cursors.SizeAll;
                }
                if (e.Button == MouseButtons.Left)
                {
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
            // A left press records an undo snapshot before any drag. It also stores the press
            // point in bX/bY, which MouseMove uses, and the starting Left/Top, which MouseUp
            // compares against.
            if (e.Button == MouseButtons.Left)
            {
                StaticVar.PProject.pageOperate.UndoAdd();

                this.bX = e.X;
                this.bL = this.pControl.Left;
                this.bT = this.pControl.Top;
                this.bY = e.Y;
            }
        }

        private void ppControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the position is compared. If the left press moved nothing, the snapshot pushed
            // in MouseDown is popped and its controls and page are disposed, so a plain click
            // leaves no undo step.
            if (this.bL == this.pControl.Left && this.bT == this.pControl.Top && e.Button == MouseButtons.Left)
            {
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
