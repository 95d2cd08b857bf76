/*
 * Wraps an ECKerlCombo as a page element whose size, position, font, colours, items and selection
 * are read from and written to the live inner controls, so the property grid and the saved XML
 * always match the screen. InitContorlAttr places a new element and Clone copies an existing one,
 * and both attach ppControl to the page's OperPanel and context menu. SaveXComponent then writes
 * the base fields followed by numbered property rows. Only the item array is also held apart, in
 * _ListStr.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;
using ZenviTo.控件;

namespace ZenviTo.Controls
{
    /// <summary>
    /// 下拉框: a drop-down list of the strings of 列表集合 with the item 选择 selected.
    /// </summary>
    public class ECComboBox : ControlBase
    {
        public ECKerlCombo ppControl;

        /// <summary>
        /// The items come from this array, and it is what gets saved.
        /// </summary>
        private String[] _ListStr = null;

        /// <summary>
        /// ppControl must exist before pControl is given it and before the size handler is
        /// attached, so InitializeComponent runs first.
        /// </summary>
        public ECComboBox()
        {
            InitializeComponent();
            pControl = ppControl;
            ppControl.SizeChanged += new EventHandler(ppControl_SizeChanged);
        }

        /// <summary>
        /// Pushes any size under the ecComBox minimum back up. Setting 宽度 raises SizeChanged again
        /// inside this call, and that nested pass finds the width in range and only fixes the
        /// height, so the recursion ends.
        /// </summary>
        private void ppControl_SizeChanged(object sender, EventArgs e)
        {
            if (宽度 < ControlMinSize.ecComBox.minWidth)
            {
                宽度 = ControlMinSize.ecComBox.minWidth;
            }
            if (高度 < ControlMinSize.ecComBox.minHeight)
            {
                高度 = ControlMinSize.ecComBox.minHeight;
            }
        }

        private void InitializeComponent()
        {
            this.ppControl = new ECKerlCombo();
            this.ppControl.Location = new Point(0, 0);
            this.ppControl.Name = "ppControl";
            this.ppControl.Size = new Size(120, 45);
            this.ppControl.TabIndex = 0;
            this.ppControl.MouseLeave += new EventHandler(this.pControl_MouseLeave);
            this.ppControl.Paint += new PaintEventHandler(this.pControl_Paint);
            this.ppControl.Click += new EventHandler(this.pControl_Click);
            this.ppControl.MouseMove += new MouseEventHandler(this.pControl_MouseMove);
            this.ppControl.KeyUp += new KeyEventHandler(this.pControl_KeyUp);
            this.ppControl.MouseDown += new MouseEventHandler(this.ppControl_MouseDown);
            this.ppControl.MouseUp += new MouseEventHandler(this.ppControl_MouseUp);
            this.ppControl.KeyDown += new KeyEventHandler(this.pControl_KeyDown);
            this.ppControl.Enter += new EventHandler(this.ppControl_Enter);
            this.ppControl.Leave += new EventHandler(this.ppControl_Leave);
        }

        /// <summary>
        /// pLeft and pTop go straight to ppControl, so bLocked cannot block them as it would
        /// through 横坐标 and 纵坐标. _Value starts equal to the ID just stored.
        /// </summary>
        public override void InitContorlAttr(PageWindow page, byte iID, string sName, byte byClass, int pLeft, int pTop)
        {
            OwverPage = page;
            _Name = sName;
            _ID = iID;
            _Value = ID;
            _Class = byClass;
            ppControl.Top = pTop;
            ppControl.Left = pLeft;
            ppControl.Parent = OwverPage.OperArea.OperPanel;
            ppControl.ContextMenuStrip = OwverPage.OperArea.ppMenu;
        }

        /// <summary>
        /// The cast throws InvalidCastException unless the source is an ECComboBox. The source's ID
        /// is kept when the page accepts it, and otherwise the page supplies one. A refused name
        /// gets a random non-negative number appended, so Box becomes something like Box1203948.
        /// </summary>
        public override void Clone(PageWindow page, ControlBase soucControl)
        {
            ECComboBox source = (ECComboBox)soucControl;
            OwverPage = page;
            ppControl.Parent = OwverPage.OperArea.OperPanel;
            ppControl.ContextMenuStrip = OwverPage.OperArea.ppMenu;
            _ID = OwverPage.CheckVaildControlID(source._ID) ? source._ID : OwverPage.getVaildControlID();
            _Name = OwverPage.CheckVaildControlName(source.名称) ? source._Name : source._Name + Convert.ToString(new Random().Next());
            _Value = source._Value;
            _Class = source._Class;
            使能 = source.使能;
            可视 = source.可视;
            横坐标 = source.横坐标;
            纵坐标 = source.纵坐标;
            宽度 = source.宽度;
            高度 = source.高度;
            字体 = source.字体;
            前景色 = source.前景色;
            背景色 = source.背景色;
            // The items go in before the index, which must lie within them.
            列表集合 = source.列表集合;
            选择 = source.选择;
            // Unlike InitContorlAttr, Clone adds the element to the page's ControlList itself.
            OwverPage.ControlList.Add(this);
            // Clearing first drops any events this element had, and building new EventBase objects
            // keeps the two lists from sharing entries.
            eventList.Clear();
            foreach (EventBase e in source.eventList)
            {
                eventList.Add(new EventBase { ID = e.ID, eventName = e.eventName, eventData = e.eventData });
            }
        }

        /// <summary>
        /// Each row holds a name, a number and a text. The items become one string with CRLF after
        /// each, so {"A","B"} saves as "A\r\nB\r\n" and a null array as "". Colours save as ARGB
        /// integers, so Color.Red becomes -65536.
        /// </summary>
        public override void SaveXComponent(XmlDocument xmlDoc, XmlElement XRoot, string imagePath)
        {
            base.SaveXComponent(xmlDoc, XRoot, imagePath);
            string[,] items = { { "宽度", "3", 宽度.ToString() }, { "高度", "4", 高度.ToString() }, { "横坐标", "5", 横坐标.ToString() },
                { "纵坐标", "6", 纵坐标.ToString() }, { "使能", "7", 使能.ToString() }, { "可视", "8", 可视.ToString() },
                { "列表集合", "10", _ListStr == null ? "" : string.Concat(Array.ConvertAll(_ListStr, s => s + "\r\n")) },
                { "字体", "11", 字体.ToString() + " " + 字体.Style.ToString() }, { "前景色", "12", 前景色.ToArgb().ToString() },
                { "背景色", "13", 背景色.ToArgb().ToString() }, { "选择", "14", 选择.ToString() } };
            SaveComponent(xmlDoc, XRoot, items);
        }

        #region 单件独享的属性

        /// <summary>
        /// Only stored in _Enabled for saving; the setter does not touch ppControl.
        /// </summary>
        [Category("控件"), Description("初始状态的使能属性"), Browsable(true)]
        public bool 使能
        {
            get { return _Enabled; }
            set { _Enabled = value; }
        }

        [Category("控件"), Description("初始状态的可视属性"), Browsable(true)]
        public bool 可视
        {
            get { return _Visible; }
            set { _Visible = value; }
        }

        /// <summary>
        /// A value under the minimum is raised again by ppControl_SizeChanged, so reading it back
        /// can give a larger number.
        /// </summary>
        [Category("外观"), Description("控件可操作区域的宽度"), Browsable(true)]
        public int 宽度
        {
            get { return ppControl.Width; }
            set { ppControl.Width = value; }
        }

        [Category("外观"), Description("控件可操作区域的高度"), Browsable(true)]
        public int 高度
        {
            get { return ppControl.Height; }
            set { ppControl.Height = value; }
        }

        /// <summary>
        /// Ignored while bLocked is set, so a locked element keeps its place even when the grid or
        /// Clone assigns a new position.
        /// </summary>
        [Category("位置"), Description("控件左上角X坐标"), Browsable(true)]
        public int 横坐标
        {
            get { return ppControl.Left; }
            set
            {
                if (!bLocked)
                {
                    ppControl.Left = value;
                }
            }
        }

        [Category("位置"), Description("控件左上角Y坐标"), Browsable(true)]
        public int 纵坐标
        {
            get { return ppControl.Top; }
            set
            {
                if (!bLocked)
                {
                    ppControl.Top = value;
                }
            }
        }

        [Category("外观"), Description("控件字体"), Browsable(true)]
        public Font 字体
        {
            get { return ppControl.comboBox1.Font; }
            set { ppControl.comboBox1.Font = value; }
        }

        [Category("外观"), Description("字体使用的默认颜色"), Browsable(true)]
        public Color 前景色
        {
            get { return ppControl.comboBox1.ForeColor; }
            set { ppControl.comboBox1.ForeColor = value; }
        }

        [Category("外观"), Description("控件背景的颜色"), Browsable(true)]
        public Color 背景色
        {
            get { return ppControl.comboBox1.BackColor; }
            set { ppControl.comboBox1.BackColor = value; }
        }

        /// <summary>
        /// Keeps the given array itself and refills comboBox1 from it. Clearing Items also resets
        /// the selection to -1. A null array leaves the list empty and saves as an empty string.
        /// </summary>
        [Category("数据"), Description("下拉框的数据集合"), Browsable(true)]
        public String[] 列表集合
        {
            get { return _ListStr; }
            set
            {
                _ListStr = value;
                ppControl.comboBox1.Items.Clear();
                if (_ListStr != null)
                {
                    ppControl.comboBox1.Items.AddRange(_ListStr);
                }
            }
        }

        /// <summary>
        /// Passed straight to SelectedIndex, so -1 clears the choice. Any value below -1, or at or
        /// above the item count, throws ArgumentOutOfRangeException.
        /// </summary>
        [Category("数据"), Description("下拉框选择的项，-1为不选"), Browsable(true)]
        public Int32 选择
        {
            get { return ppControl.comboBox1.SelectedIndex; }
            set { ppControl.comboBox1.SelectedIndex = value; }
        }

        #endregion 单件独享的属性

        // The inner combo box is off while the element has focus, so that clicks reach the frame.
        private void ppControl_Enter(object sender, EventArgs e)
        {
            ppControl.comboBox1.Enabled = false;
        }

        /// <summary>
        /// Gives comboBox1 back its input once focus leaves the element.
        /// </summary>
        private void ppControl_Leave(object sender, EventArgs e)
        {
            ppControl.comboBox1.Enabled = true;
        }
    }
}
