/*
 * A design-surface control that holds a string property and draws as a small image tile showing
 * its name, a selection border and optional lock, ID and value markers. A page sets it up through
 * InitContorlAttr or Clone, which attach the inner control to the page's operation panel and
 * context menu, and SaveXComponent writes it back as XML. The mouse handlers select on click (a
 * single control, or several while Ctrl is held) and drag every selected unlocked control
 * together. Each left press pushes an undo snapshot, and the release pops it again if nothing
 * moved.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;

namespace ZenviTo.Controls
{
    public partial class ECString : ControlBase
    {
        public ECString()
        {
            InitializeComponent();
            // Init must follow InitializeComponent, because it reads ppControl, which the designer
            // code creates.
            Init();
        }

        public ECString(System.ComponentModel.IContainer container)
        {
            // Adding to the container lets the container dispose this component along with the
            // others it holds.
            container.Add(this);

            InitializeComponent();
            Init();
        }

        private void Init()
        {
            // Exposes the designer-built control through the base class's pControl, which the drag
            // loop, Refresh and MaxBorder use; from here on ppControl and pControl are the same
            // object.
            this.pControl = ppControl;
        }
        #region "创建控件内部时使用方法：InitContorlAttr(PageWindow page, byte iID, string sName, byte byClass, int pLeft, int pTop)"
        ///<summary>
        ///用于创建控件时初始化控件所有属性,只在创建控件时使用
        ///参数说明：
        ///iID  控件ID
        ///sName  控件名称
        ///byClass  控件类型
        ///pLeft     左侧坐标
        ///pTop    顶部坐标
        ///所有创建新控件函数应该使用这个方法
        ///</summary>
        public override void InitContorlAttr(PageWindow page, byte iID, string sName, byte byClass, int pLeft, int pTop)
        {
            this.OwverPage = page;
            this._Name = sName;
            this._ID = iID;
            // The value starts out equal to the ID property.
            this._Value = this.ID;
            this._Class = byClass;
            this.ppControl.Top = pTop;
            this.ppControl.Left = pLeft;
            // Parenting to the page's operation panel is what puts the tile on the design surface;
            // without it the control is not shown there.
            this.ppControl.Parent = this.OwverPage.OperArea.OperPanel;
            this.ppControl.ContextMenuStrip = this.OwverPage.OperArea.ppMenu;
        }

        ///<summary>
        ///用于复制控件时初始化控件所有属性
        ///参数：
        ///page                        当前页窗口类（复制到的那个页面）
        ///soucControl          被复制控件
        ///</summary>
        public override void Clone(PageWindow page, ControlBase soucControl)
        {
            ECString ppSoucControl = (ECString)soucControl;
            this.OwverPage = page;
            this.ppControl.Parent = this.OwverPage.OperArea.OperPanel;
            this.ppControl.ContextMenuStrip = this.OwverPage.OperArea.ppMenu;
            // Keeps the source's ID when the target page reports it as usable; otherwise the page
            // supplies a free ID.
            if (OwverPage.CheckVaildControlID(ppSoucControl._ID))
            {
                this._ID = ppSoucControl._ID;
            }
            else
            {
                this._ID =OwverPage.getVaildControlID();
            }
            System.Random rm = new System.Random();
            // The name is kept when the page accepts it; otherwise a random non-negative integer
            // from Random.Next is appended, so a name Str1 might become Str11804289383.
            if (OwverPage.CheckVaildControlName(ppSoucControl.名称))
            {
                this._Name = ppSoucControl._Name;
            }
            else
            {
                this._Name = ppSoucControl._Name + System.Convert.ToString(rm.Next());
            }
            this._Value = ppSoucControl._Value;
            this._Class = ppSoucControl._Class;
            // Position goes through the properties, whose setters drop the value while this
            // control is locked.
            this.横坐标 = ppSoucControl.横坐标;
            this.纵坐标 = ppSoucControl.纵坐标;
            this.字符串 = ppSoucControl.字符串;
            // Registers the copy in the page's control list so the page treats it like its other
            // controls.
            OwverPage.ControlList.Add(this);
            this.eventList.Clear();
            
            // Each event is copied into a new EventBase, so later edits to the copy's event
            // objects leave the source's untouched.
            foreach (EventBase evt in ppSoucControl.eventList)
            {
                EventBase ppEvent = new EventBase();
                ppEvent.ID = evt.ID;
                ppEvent.eventName = evt.eventName;
                ppEvent.eventData = evt.eventData;
                this.eventList.Add(ppEvent);
            }
        }

        /// <summary>
        /// 保存控件到XML 
        /// </summary>
        /// <param name="xmlDoc">XML 文档对象</param>
        /// <param name="XRoot">XML 根元素对象</param>
        /// <param name="imagePath">图片保存绝对路径</param>
        public override void SaveXComponent(XmlDocument xmlDoc, XmlElement XRoot, string imagePath)
        {
            // Runs the base class's save before appending this control's own element to XRoot.
            base.SaveXComponent(xmlDoc, XRoot, imagePath);
            XmlElement myElement = xmlDoc.CreateElement("Compoenent");      //开始保存控件
            myElement.SetAttribute("类别", this._Class.ToString());
            myElement.SetAttribute("名称", this._Name);
            myElement.SetAttribute("ID", this._ID.ToString());
            myElement.SetAttribute("值", this._Value.ToString());
            // Property items carry fixed PropertyIDs: 3 for the string, 5 for X and 6 for Y.
            XmlElement myPropList = xmlDoc.CreateElement("PropertyList");   //开始保存属性
            myElement.AppendChild(myPropList);
            XmlElement myProperty = xmlDoc.CreateElement("Item");
            myProperty.SetAttribute("Name", "字符串");
            myProperty.SetAttribute("PropertyID", "3");
            myProperty.InnerText = this.字符串;
            myPropList.AppendChild(myProperty);
            myProperty = xmlDoc.CreateElement("Item");
            myProperty.SetAttribute("Name", "横坐标");
            myProperty.SetAttribute("PropertyID", "5");
            myProperty.InnerText = this.横坐标.ToString();
            myPropList.AppendChild(myProperty);
            myProperty = xmlDoc.CreateElement("Item");
            myProperty.SetAttribute("Name", "纵坐标");
            myProperty.SetAttribute("PropertyID", "6");
            myProperty.InnerText = this.纵坐标.ToString();
            myPropList.AppendChild(myProperty);
            // PropertyList is already a child here; AppendChild on a node already in the tree
            // moves it rather than copying it, so the list still appears only once.
            myElement.AppendChild(myPropList);                              //结束保存属性
            XmlElement myEventList = xmlDoc.CreateElement("ActionList");    //开始保存事件
            // Each event becomes an Item holding its name, ID and data; an empty event list still
            // writes an empty ActionList.
            foreach (EventBase evt in this.eventList)
            {
                myProperty = xmlDoc.CreateElement("Item");
                myProperty.SetAttribute("Name", evt.eventName);
                myProperty.SetAttribute("ActionID", evt.ID.ToString());
                myProperty.InnerText = evt.eventData;
                myEventList.AppendChild(myProperty);
            }
            myElement.AppendChild(myEventList);                             //结束保存事件
            XRoot.AppendChild(myElement);                                   //结束保存控件
        }
        #endregion

        #region "控件属性"
        #region "控件自有特性"
        /// <summary>
        /// Holds only the text; changing it does not repaint the tile.
        /// </summary>
        private string _String = "";
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("控件")]
        [System.ComponentModel.Description("初始化值")]
        public string 字符串
        {
            get { return _String; }
            set { _String=value; }
        }
        #endregion
        #region "通用属性"
        [System.ComponentModel.Category("位置")]
        [System.ComponentModel.Description("控件左上角X坐标")]
        [System.ComponentModel.Browsable(true)]
        public int 横坐标
        {
            // Position is not stored separately; it reads and writes the inner control's Left, so
            // dragging changes this value too.
            get { return this.ppControl.Left; }
            set
            {
                // While the control is locked, assignments are silently ignored rather than
                // rejected.
                if (!this.bLocked)
                    this.ppControl.Left = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("控件左上角Y坐标")]
        [System.ComponentModel.Category("位置")]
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
        #endregion
        #region "控件产生的事件"
        private void pControl_Paint(object sender, PaintEventArgs e)
        {
            Pen bpen = new Pen(Brushes.Red);
            Font font = new Font("Arial", (float)7.0);
            PointF point = new PointF(2, 2);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;
            if (this.bSelected == true)
            {
                // The border is 2 pixels wide and inset by 1, so on a 50x50 tile it runs from
                // (1,1) to (49,49).
                bpen.Width = 2;
                e.Graphics.DrawRectangle(bpen, 1, 1, this.ppControl.Width - 2, this.ppControl.Height - 2);
            }
            if (this.bLocked == true)
            {
                e.Graphics.DrawString("L", font, Brushes.Red, point);
            }
            if (this.bShowID == true)
            {
                // Far alignment right-aligns the text at its anchor, so the ID ends 2 pixels from
                // the right edge, at x=48 on a 50-wide tile.
                point.X = this.ppControl.Width - 2;
                e.Graphics.DrawString(this._ID.ToString(), font, Brushes.Blue, point, format);
            }
            if (this.bShowValue == true)
            {
                point.X = this.ppControl.Width - 2;
                // The value sits one 10-pixel text row above the bottom edge; for a 50-high tile
                // the anchor is at y=38.
                point.Y = this.ppControl.Height - 2 - 10;
                e.Graphics.DrawString(this._Value.ToString(), font, Brushes.Green, point, format);
            }
            // The name is drawn last, in white at the top-left, using the inner control's own
            // font.
            e.Graphics.DrawString(this.名称, this.ppControl.Font, Brushes.White, new Point(0, 0));
            bpen.Dispose();
            font.Dispose();
            format.Dispose();
        }

        private void pControl_Click(object sender, System.EventArgs e)
        {
            SetValue();
            // Focus lets this control receive the KeyDown and KeyUp events that track the Ctrl
            // key.
            this.ppControl.Focus();
            // Each click toggles the selection state.
            this.bSelected = !this.bSelected;
            // With Ctrl held, the click adds this control to the shared selection or removes it,
            // and the property grid then shows all selected controls together.
            if (this.OwverPage._Ctrl == true)
            {
                if (this.bSelected == true)
                    StaticVar.PProject.SelectList.Add(this);
                else
                    StaticVar.PProject.SelectList.Remove(this);
                StaticVar.propertyView.propertyGrid1.SelectedObjects = StaticVar.PProject.SelectList.ToArray();
            }
            else
            {
                // Without Ctrl, other selections on the page are cleared and the list is rebuilt
                // holding at most this control; deselecting shows the page's operation area in the
                // grid instead.
                this.OwverPage.ClearAllSeleted(this);
                StaticVar.PProject.SelectList.Clear();
                if (this.bSelected == true)
                {
                    StaticVar.PProject.SelectList.Add(this);
                    StaticVar.propertyView.propertyGrid1.SelectedObject = this;
                }
                else
                    StaticVar.propertyView.propertyGrid1.SelectedObject = this.OwverPage.OperArea;
            }
            this.pControl.Refresh();
        }

        private void pControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.bSelected == true)
            {
                // Without the left button, the handler only shows the move cursor.
                if (e.Button != System.Windows.Forms.MouseButtons.Left)
                {
                    this.ppControl.Cursor = Cursors.SizeAll;
                }
                // A drag moves every selected, unlocked control by the offset from the grab point
                // saved in MouseDown. Since this control moves under the cursor, the cursor ends
                // up back at that point: grabbed at (10,5) and moved to (13,5), Left grows by 3
                // and the cursor is again at (10,5) within the control.
                if ((e.Button == System.Windows.Forms.MouseButtons.Left) && (StaticVar.PProject.SelectList.Count > 0))
                {
                    foreach (ControlBase cb in StaticVar.PProject.SelectList)
                    {
                        if (cb.bSelected == true && (cb.bLocked == false))
                        {
                            cb.pControl.Top += e.Y - this.bY;
                            cb.pControl.Left += e.X - this.bX;
                        }
                    }
                }
            }
            SetCursor();
        }

        private void pControl_KeyDown(object sender, KeyEventArgs e)
        {
            // The Ctrl state is stored on the page, so it applies to clicks on any control of that
            // page.
            if (e.Control == true)
                this.OwverPage._Ctrl = true;
        }

        private void pControl_KeyUp(object sender, KeyEventArgs e)
        {
            // Releasing Ctrl reports e.Control as false, which clears the flag.
            if (e.Control == false)
                this.OwverPage._Ctrl = false;
        }

        private void pControl_MouseLeave(object sender, System.EventArgs e)
        {
            this.ppControl.Cursor = Cursors.Default;
        }
        #endregion
        #region "事件实现"
        private void ppControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                StaticVar.PProject.pageOperate.UndoAdd();              //将原操作保存到撤消操作栈
                // The snapshot is taken before any drag so that a move can be undone; MouseMove
                // and MouseUp compare against the grab point and start position saved here.
                this.bX = e.X;
                this.bL = this.pControl.Left;
                this.bT = this.pControl.Top;
                this.bY = e.Y;
            }
        }
        private void ppControl_MouseUp(object sender, MouseEventArgs e)
        {
            // If a left press ended with the control where it started, the snapshot from MouseDown
            // records no change, so it is popped and its copied controls and page are disposed.
            if (bL==this.pControl.Left && bT==this.pControl.Top && e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                PageWindow page = StaticVar.PProject.pageOperate.UndoStack.Pop();   //删除栈顶
                foreach (ControlBase ppCL in page.ControlList)
                {
                    ppCL.pControl.Dispose();
                    ppCL.Dispose();
                }
                page.ControlList.Clear();
                page.Dispose();
            }
            // Runs on every mouse up, whether the control moved or not.
            MaxBorder(this.pControl, this.pControl.Parent);
        }
        #endregion
    }
}
