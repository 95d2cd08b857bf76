/*
 * Wraps an ECKerlMedia player as a component that a page editor can place, select, move, resize,
 * clone and save to XML. Init points the inherited pControl at the inner ppControl, so the
 * handlers and inherited helpers reach the same control. Mouse-down pushes an undo snapshot and
 * records the grab point and bounds. Mouse-move then drags every selected, unlocked control by the
 * offset from that grab point, or resizes this one from a 3-pixel border band. Mouse-up drops the
 * snapshot when nothing changed. Selection is shared through StaticVar.PProject.SelectList and the
 * page's _Ctrl flag.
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
    public class ECMedia : ControlBase
    {
        /// <summary>
        /// Only stored, copied by Clone and saved; nothing in this class passes it to the player.
        /// </summary>
        private bool _AutoLoop = false;
        /// <summary>
        /// Holds the source string itself, so the property grid and the XML save read back exactly
        /// what was assigned.
        /// </summary>
        private string _MRL = "";
        private bool state = false;
        public ECMedia()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Registers this component with the given container before building the inner control;
        /// otherwise it matches the parameterless constructor.
        /// </summary>
        public ECMedia(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            Init();
        }
        private void Init()
        {
            // Must run after InitializeComponent, because ppControl is null until then; afterwards
            // pControl and ppControl are the same object, so either name may be used below.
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
            // The player's Text is set to the given name; ECNumber does not do this.
            ppControl.Text = sName;
            
            ppControl.Top = pTop;
            ppControl.Left = pLeft;
            
            // Parenting to the page's operation panel puts the player on the design surface, and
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
            // The cast throws InvalidCastException if soucControl is not an ECMedia.
            ECMedia soucECMedia = (ECMedia)soucControl;
            OwverPage = page;
            ppControl.Parent = OwverPage.OperArea.OperPanel;
            ppControl.ContextMenuStrip = OwverPage.OperArea.ppMenu;
            // The source ID is reused when the page accepts it; otherwise the page supplies one
            // from getVaildControlID.
            if (OwverPage.CheckVaildControlID(soucECMedia._ID))
            {
                _ID = soucECMedia._ID;
            }
            else
            {
                _ID = OwverPage.getVaildControlID();
            }

            Random rdm = new Random();
            // When the page rejects the name, a random non-negative integer is appended: 'Media1'
            // plus 1534236 gives 'Media11534236'.
            if (OwverPage.CheckVaildControlName(soucECMedia.名称))
            {
                _Name = soucECMedia._Name;
            }
            else
            {
                _Name = soucECMedia._Name + Convert.ToString(rdm.Next());
            }

            _Value = soucECMedia._Value;
            _Class = soucECMedia._Class;
            // Values are copied through the properties, so 横坐标 and 纵坐标 are dropped if this control
            // is already locked, and setting 内容 also hands the string to the player.
            可视 = soucECMedia.可视;
            横坐标 = soucECMedia.横坐标;
            纵坐标 = soucECMedia.纵坐标;
            宽度 = soucECMedia.宽度;
            高度 = soucECMedia.高度;
            内容 = soucECMedia.内容;
            循环 = soucECMedia.循环;

            // The clone joins the page's control list before its events are rebuilt.
            OwverPage.ControlList.Add(this);
            // Events are rebuilt as new EventBase objects, so the two controls' lists share no
            // entries; only ID, eventName and eventData are carried over.
            eventList.Clear();
            foreach (EventBase eb in soucECMedia.eventList)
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
            // The base call runs first with the same arguments; the element built here is appended
            // to XRoot only at the end.
            base.SaveXComponent(xmlDoc, XRoot, imagePath);
            XmlElement itemElement = xmlDoc.CreateElement("Compoenent");

            // Values go through ToString, e.g. an ID of 7 is written as "7".
            itemElement.SetAttribute("类别", _Class.ToString());
            itemElement.SetAttribute("名称", _Name);
            itemElement.SetAttribute("ID", _ID.ToString());
            itemElement.SetAttribute("值", _Value.ToString());

            // Each property becomes an Item with its name as text and a fixed PropertyID from 3 to
            // 10; booleans are written as "True" or "False".
            XmlElement ucElement = xmlDoc.CreateElement("PropertyList");
            itemElement.AppendChild(ucElement);
            XmlElement childElement = xmlDoc.CreateElement("Item");
            childElement.SetAttribute("Name", "宽度");
            childElement.SetAttribute("PropertyID", "3");
            childElement.InnerText = 宽度.ToString();
            ucElement.AppendChild(childElement);
            childElement = xmlDoc.CreateElement("Item");
            childElement.SetAttribute("Name", "高度");
            childElement.SetAttribute("PropertyID", "4");
            childElement.InnerText = 高度.ToString();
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
            childElement = xmlDoc.CreateElement("Item");
            childElement.SetAttribute("Name", "内容");
            childElement.SetAttribute("PropertyID", "7");
            childElement.InnerText = 内容.ToString();
            ucElement.AppendChild(childElement);
            childElement = xmlDoc.CreateElement("Item");
            childElement.SetAttribute("Name", "可视");
            childElement.SetAttribute("PropertyID", "8");
            childElement.InnerText = 可视.ToString();
            ucElement.AppendChild(childElement);
            childElement = xmlDoc.CreateElement("Item");
            childElement.SetAttribute("Name", "循环");
            childElement.SetAttribute("PropertyID", "9");
            childElement.InnerText = 循环.ToString();
            ucElement.AppendChild(childElement);
            childElement = xmlDoc.CreateElement("Item");
            childElement.SetAttribute("Name", "全屏");
            childElement.SetAttribute("PropertyID", "10");
            // 全屏 has no backing field and always returns false, so this item always holds "False".
            childElement.InnerText = 全屏.ToString();
            ucElement.AppendChild(childElement);
            // Appending ucElement again moves the existing node rather than copying it, so the
            // element keeps a single PropertyList, followed by ActionList.
            itemElement.AppendChild(ucElement);

            XmlElement eventElement = xmlDoc.CreateElement("ActionList");
            // Each event becomes an Item carrying its name, ActionID and data text; an empty
            // eventList still writes an empty ActionList.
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
        /// <summary>
        /// 初始状态的循环属性
        /// </summary>
        [Category("控件"), Description("初始状态的使能属性"), Browsable(true)]
        public bool 循环
        {
            get
            {
                return _AutoLoop;
            }
            set
            {
                _AutoLoop = value;

            }
        }
        /// <summary>
        /// 初始状态的可视属性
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


        /// <summary>
        /// 控件可操作区域的宽度
        /// </summary>
        [Category("外观"), Description("控件可操作区域的宽度"), Browsable(true)]
        public int 宽度
        {
            get
            {
                return ppControl.Width;
            }
            set
            {
                // Unlike 横坐标 and 纵坐标, the size setters apply whether or not bLocked is set.
                ppControl.Width = value;
            }
        }
        /// <summary>
        ///  控件可操作区域的高度
        /// </summary>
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
        /// 控件左上角X坐标
        /// </summary>
        [Category("位置"), Description("控件左上角X坐标"), Browsable(true)]
        public int 横坐标
        {
            get
            {
                return pControl.Left;
            }
            set
            {
                // While bLocked is set, the assignment is dropped silently and the position keeps
                // its old value.
                if (!bLocked)
                {
                    pControl.Left = value;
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
                return pControl.Top;
            }
            set
            {
                if (!bLocked)
                {
                    pControl.Top = value;
                }
            }
        }
        /// <summary>
        /// 播放的数据源URL
        /// </summary>
        [Category("控件"), Description("播放的数据源URL"), Browsable(true)]
        public string 内容
        {
            get
            {
                return _MRL;
            }
            set
            {
                _MRL = value;
                // The same string goes to the embedded player's URL, so every assignment,
                // including one from Clone, changes what the player points at.
                ppControl.axWindowsMediaPlayer1.URL = value;
            }
        }
        /// <summary>
        /// 是否全屏属性
        /// </summary>
        [Category("控件"), Description("是否全屏属性"), Browsable(true)]
        public bool 全屏
        {
            get
            {
                // Read-only with no setter, so Clone does not copy it and the property grid cannot
                // change it.
                return false;
            }
        }

        private void pControl_Paint(object sender, PaintEventArgs e)
        {
            // Pen, Font and StringFormat are created on each paint and disposed at the end.
            Pen SelectPen = new Pen(Brushes.Red);
            Font myFont = new Font("Arial", 7);
            PointF pointF = new PointF(2, 2);
            StringFormat sf = new StringFormat();
            // Far alignment with X set to Width - 2 right-aligns the ID and value text against the
            // right edge.
            sf.Alignment = StringAlignment.Far;

            if (bSelected)
            {
                SelectPen.Width = 2;
                // A 2-pixel red frame inset by 1 pixel marks selection; at the default 320x240 it
                // runs from (1,1) to (319,239).
                e.Graphics.DrawRectangle(SelectPen, new Rectangle(1, 1, ppControl.Width - 2, ppControl.Height - 2));
            }
            if (bLocked)
            {
                // A red "L" in the top-left corner marks a locked control.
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
                // The value sits 12 pixels above the bottom edge; at 320x240 it is drawn
                // right-aligned at (318, 228).
                pointF.Y = ppControl.Height - 2 - 10;
                e.Graphics.DrawString(_Value.ToString(), myFont, Brushes.Green, pointF, sf);
            }
            SelectPen.Dispose();
            myFont.Dispose();
            sf.Dispose();
        }
        private void pControl_Click(object sender, EventArgs e)
        {
            // SetValue runs before the selection toggles. Focus then moves to ppControl, so its
            // KeyDown and KeyUp handlers receive the Ctrl key.
            SetValue();
            ppControl.Focus();
            
            // Each click toggles selection, so clicking an already selected control deselects it.
            bSelected = !bSelected;
            // With Ctrl held, only this control is added to or removed from the shared SelectList,
            // and the grid shows every selected object together.
            if (OwverPage._Ctrl)
            {
                //按下了CTRL键，实现多选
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
                // Without Ctrl, the page clears its other selections and the list is reset, so it
                // ends holding this control alone or nothing; with nothing selected, the grid
                // shows the page's operation area.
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
            // Repaints at once so the selection frame appears or disappears.
            pControl.Refresh();
        }


        private void pControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (bSelected)
            {
                // Hovering without the left button picks the operation for the next drag. A band 3
                // pixels wide along each edge selects a resize code and cursor, corners tested
                // first; the interior keeps code 0 for moving.
                if (e.Button != MouseButtons.Left)
                {
                    iOperFX = 0;
                    // Codes: 1 top-left, 2 bottom-right, 3 bottom-left, 4 top-right, 5 top, 6
                    // bottom, 7 left, 8 right. At 320x240, a pointer at (318, 100) has X >= 317
                    // and Y in 3..236, so it gets 8 and a SizeWE cursor.
                    if (e.X < 3 && e.Y < 3)
                    {
                        iOperFX = 1;
                        ppControl.Cursor = Cursors.SizeNWSE;
                    }
                    else if (e.X >= ppControl.Width - 3 && e.Y >= ppControl.Height - 3)
                    {
                        iOperFX = 2;
                        ppControl.Cursor = Cursors.SizeNWSE;
                    }
                    else if (e.X < 3 && e.Y >= ppControl.Height - 3)
                    {
                        iOperFX = 3;
                        ppControl.Cursor = Cursors.SizeNESW;
                    }
                    else if (e.X >= ppControl.Width - 3 && e.Y < 3)
                    {
                        iOperFX = 4;
                        ppControl.Cursor = Cursors.SizeNESW;
                    }
                    else if (e.X >= 3 && e.X < ppControl.Width - 3 && e.Y < 3)
                    {
                        iOperFX = 5;
                        ppControl.Cursor = Cursors.SizeNS;
                    }
                    else if (e.X >= 3 && e.X < ppControl.Width - 3 && e.Y >= ppControl.Height - 3)
                    {
                        iOperFX = 6;
                        ppControl.Cursor = Cursors.SizeNS;
                    }
                    else if (e.X < 3 && e.Y >= 3 && e.Y < ppControl.Height - 3)
                    {
                        iOperFX = 7;
                        ppControl.Cursor = Cursors.SizeWE;
                    }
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
                    // iOperFX keeps the value chosen at the last hover, so a drag continues the
                    // operation picked before the button went down.
                    switch (iOperFX)
                    {
                        case 0:
                            //正常状态，移动控件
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
                            else
                            {
                                // With an empty SelectList, only this control moves.
                                ppControl.Top += e.Y - bY;
                                ppControl.Left += e.X - bX;
                            }
                            break;
                        case 1:
                            // e.X and e.Y are relative to the control, so adding them to Left and
                            // Top while subtracting them from Width and Height keeps the
                            // bottom-right corner fixed; e.X = -5 moves Left 5 pixels left and
                            // widens the control by 5.
                            if (bLocked) break;
                            ppControl.Top += e.Y;
                            ppControl.Left += e.X;
                            ppControl.Height -= e.Y;
                            ppControl.Width -= e.X;
                            break;
                        case 2:
                            // Codes 2, 6 and 8 set the size straight from the pointer position and
                            // do not change Left or Top; they run without a bLocked test.
                            ppControl.Height = e.Y;
                            ppControl.Width = e.X;
                            break;
                        case 4:
                            if (bLocked) break;
                            // The top edge follows the pointer as in case 5, while the width is
                            // taken directly from the pointer's X.
                            ppControl.Top += e.Y;
                            ppControl.Height -= e.Y;
                            ppControl.Width = e.X;
                            break;
                        case 3:
                            if (bLocked) break;
                            // The left edge follows the pointer as in case 7, while the height is
                            // taken directly from the pointer's Y.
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
                        default:
                            break;
                    }
                }
            }
            // Called on every move, whether or not the control is selected.
            SetCursor();
        }
        private void pControl_KeyDown(object sender, KeyEventArgs e)
        {
            //检查CTRL按键状态，为多选做准备
            if (e.Control)
            {
                // _Ctrl lives on the page, so the state set through one control affects clicks on
                // every control of that page.
                OwverPage._Ctrl = true;
            }
        }

        private void pControl_KeyUp(object sender, KeyEventArgs e)
        {
            //恢复CTRL按键状态，多选完成
            if (!e.Control)
            {
                // The flag clears on any key release reported without Ctrl down.
                OwverPage._Ctrl = false;
            }
        }

        private void pControl_MouseLeave(object sender, EventArgs e)
        {
            // Resets the resize or move cursor chosen while hovering.
            ppControl.Cursor = Cursors.Default;
        }
        private void ppControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The undo snapshot is taken before anything moves; MouseUp pops it again if the
                // press changed nothing.
                StaticVar.PProject.pageOperate.UndoAdd();
                // bX and bY are the grab point inside the control that drags measure from; bL, bT
                // and bSize are the bounds MouseUp compares against.
                bX = e.X;
                bL = pControl.Left;
                bT = pControl.Top;
                bSize = pControl.Size;
                bY = e.Y;
            }
        }

        private void ppControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Left, Top and the size are compared. When all are unchanged, the snapshot from mouse
            // down is popped and its controls disposed, so a click that does not move or resize the
            // control leaves no undo entry.
            if (bL == pControl.Left && bT == pControl.Top && bSize == pControl.Size && e.Button == MouseButtons.Left)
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
            // MaxBorder is called after every release, changed or not, with the control and its
            // current parent.
            MaxBorder(pControl, pControl.Parent);
        }
        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The visible player; every handler in this class is attached to it rather than to the
        /// component itself.
        /// </summary>
        private ECKerlMedia ppControl;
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
        /// Builds the 320x240 player at the origin with 5-pixel padding and wires the mouse, paint
        /// and key handlers to it; Init then points pControl at it.
        /// </summary>
        private void InitializeComponent()
        {
            this.ppControl = new ZenviTo.Controls.ECKerlMedia();
            // 
            // ppControl
            // 
            this.ppControl.Location = new System.Drawing.Point(0, 0);
            this.ppControl.Name = "ppControl";
            this.ppControl.Padding = new System.Windows.Forms.Padding(5);
            this.ppControl.Size = new System.Drawing.Size(320, 240);
            this.ppControl.TabIndex = 0;
            this.ppControl.MouseLeave += new System.EventHandler(this.pControl_MouseLeave);
            this.ppControl.Paint += new System.Windows.Forms.PaintEventHandler(this.pControl_Paint);
            this.ppControl.Click += new System.EventHandler(this.pControl_Click);
            this.ppControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pControl_MouseMove);
            this.ppControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.pControl_KeyUp);
            this.ppControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ppControl_MouseDown);
            this.ppControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ppControl_MouseUp);
            this.ppControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pControl_KeyDown);

        }
        #endregion
    }
}
