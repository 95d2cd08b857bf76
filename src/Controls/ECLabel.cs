/*
 * Presents a WinForms Label as a page element with caption, border, font and colour, all read from
 * and written to the Label itself. InitContorlAttr places a new label showing its name. Clone
 * copies every property from another label and lists the copy on the page, and SaveXComponent
 * writes the values as numbered rows after the base fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;
using ZenviTo.全局和基类.NewFolder1;

namespace ZenviTo.Controls
{
    /// <summary>
    /// 标签: a caption in a font and colour, on a transparent ground.
    /// </summary>
    public class ECLabel : ControlBase
    {
        /// <summary>
        /// All the appearance properties below read and write this label directly, so the grid
        /// edits what is on screen.
        /// </summary>
        public Label ppControl;

        public ECLabel()
        {
            InitializeComponent();
            pControl = ppControl;
            ppControl.SizeChanged += new EventHandler(ppControl_SizeChanged);
        }

        // The text-box minimum keeps a label large enough to be picked again.
        private void ppControl_SizeChanged(object sender, EventArgs e)
        {
            if (宽度 < ControlMinSize.ecText.minWidth)
            {
                宽度 = ControlMinSize.ecText.minWidth;
            }
            if (高度 < ControlMinSize.ecText.minHeight)
            {
                高度 = ControlMinSize.ecText.minHeight;
            }
        }

        /// <summary>
        /// AutoSize is off so the label keeps the size it is given instead of fitting its text, and
        /// the transparent back colour lets the page show through.
        /// </summary>
        private void InitializeComponent()
        {
            this.ppControl = new Label();
            this.ppControl.AutoSize = false;
            this.ppControl.BackColor = Color.Transparent;
            this.ppControl.Location = new Point(0, 0);
            this.ppControl.Name = "ppControl";
            this.ppControl.Size = new Size(80, 36);
            this.ppControl.TabIndex = 0;
            this.ppControl.MouseLeave += new EventHandler(this.pControl_MouseLeave);
            this.ppControl.Paint += new PaintEventHandler(this.pControl_Paint);
            this.ppControl.Click += new EventHandler(this.pControl_Click);
            this.ppControl.MouseMove += new MouseEventHandler(this.pControl_MouseMove);
            this.ppControl.KeyUp += new KeyEventHandler(this.pControl_KeyUp);
            this.ppControl.MouseDown += new MouseEventHandler(this.ppControl_MouseDown);
            this.ppControl.MouseUp += new MouseEventHandler(this.ppControl_MouseUp);
            this.ppControl.KeyDown += new KeyEventHandler(this.pControl_KeyDown);
        }

        /// <summary>
        /// pLeft and pTop go straight to ppControl, past the bLocked check in 横坐标 and 纵坐标, and
        /// _Value starts equal to the new ID.
        /// </summary>
        public override void InitContorlAttr(PageWindow page, byte iID, string sName, byte byClass, int pLeft, int pTop)
        {
            OwverPage = page;
            _Name = sName;
            _ID = iID;
            _Value = ID;
            _Class = byClass;
            // A new label shows its name, so that it can be seen and picked.
            标题 = sName;
            ppControl.Top = pTop;
            ppControl.Left = pLeft;
            ppControl.Parent = OwverPage.OperArea.OperPanel;
            ppControl.ContextMenuStrip = OwverPage.OperArea.ppMenu;
        }

        /// <summary>
        /// The cast throws unless the source is an ECLabel. The caption comes from the source's 标题
        /// and not from the new name, so a copy shows the original text.
        /// </summary>
        public override void Clone(PageWindow page, ControlBase soucControl)
        {
            ECLabel source = (ECLabel)soucControl;
            OwverPage = page;
            ppControl.Parent = OwverPage.OperArea.OperPanel;
            ppControl.ContextMenuStrip = OwverPage.OperArea.ppMenu;
            _ID = OwverPage.CheckVaildControlID(source._ID) ? source._ID : OwverPage.getVaildControlID();
            // A name the page refuses gets a random non-negative number appended, so Tag becomes
            // something like Tag58211907.
            _Name = OwverPage.CheckVaildControlName(source.名称) ? source._Name : source._Name + Convert.ToString(new Random().Next());
            _Value = source._Value;
            _Class = source._Class;
            使能 = source.使能;
            可视 = source.可视;
            横坐标 = source.横坐标;
            纵坐标 = source.纵坐标;
            宽度 = source.宽度;
            高度 = source.高度;
            边框 = source.边框;
            标题 = source.标题;
            字体 = source.字体;
            前景色 = source.前景色;
            OwverPage.ControlList.Add(this);
            // Existing events are dropped and fresh EventBase objects are built, so the two labels
            // share no event entries.
            eventList.Clear();
            foreach (EventBase e in source.eventList)
            {
                eventList.Add(new EventBase { ID = e.ID, eventName = e.eventName, eventData = e.eventData });
            }
        }

        /// <summary>
        /// 字体 is saved as the Font's ToString text plus its style, so a bold font ends in " Bold".
        /// 前景色 is saved as an ARGB integer, such as -65536 for red.
        /// </summary>
        public override void SaveXComponent(XmlDocument xmlDoc, XmlElement XRoot, string imagePath)
        {
            base.SaveXComponent(xmlDoc, XRoot, imagePath);
            string[,] items = { { "宽度", "3", 宽度.ToString() }, { "高度", "4", 高度.ToString() }, { "横坐标", "5", 横坐标.ToString() },
                { "纵坐标", "6", 纵坐标.ToString() }, { "使能", "7", 使能.ToString() }, { "可视", "8", 可视.ToString() },
                { "边框", "9", 边框.ToString() }, { "标题", "10", 标题 }, { "字体", "11", 字体.ToString() + " " + 字体.Style.ToString() },
                { "前景色", "12", 前景色.ToArgb().ToString() } };
            SaveComponent(xmlDoc, XRoot, items);
        }

        #region 单件独享的属性

        /// <summary>
        /// Only stored in _Enabled for saving; the setter does not touch the Label.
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
        /// A value under the text-box minimum is raised again by ppControl_SizeChanged, so reading
        /// it back can give a larger number.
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
        /// Ignored while bLocked is set, so a locked label keeps its place.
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

        [Category("外观"), Description("标签的边框"), Browsable(true)]
        public BorderStyle 边框
        {
            get { return ppControl.BorderStyle; }
            set { ppControl.BorderStyle = value; }
        }

        /// <summary>
        /// Edited in the grid with myeditorTextBox, and the text shows on the label at once.
        /// </summary>
        [Category("外观"), Description("标签内容文字"), Browsable(true), Editor(typeof(myeditorTextBox), typeof(UITypeEditor))]
        public string 标题
        {
            get { return ppControl.Text; }
            set { ppControl.Text = value; }
        }

        [Category("外观"), Description("控件字体"), Browsable(true)]
        public Font 字体
        {
            get { return ppControl.Font; }
            set { ppControl.Font = value; }
        }

        [Category("外观"), Description("字体使用的默认颜色"), Browsable(true)]
        public Color 前景色
        {
            get { return ppControl.ForeColor; }
            set { ppControl.ForeColor = value; }
        }

        #endregion 单件独享的属性
    }
}
