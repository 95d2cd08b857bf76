/*
 * Represents a frame on the page that holds a sub page ID and a space-separated list of further
 * page IDs. Both are kept as plain values for saving, while the designer shows only the caption 子页
 * with the current ID. InitContorlAttr places a new frame, Clone copies one with an ID and name
 * checked against the page, and SaveXComponent writes numbered rows after the base fields.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;
using ZenviTo.全局和基类.NewFolder1;

namespace ZenviTo.Controls
{
    /// <summary>
    /// 页容器: a frame on the page that shows the sub page 子页 (by its page ID), and can switch
    /// to the pages of 子页集合 with the script function 换帧.
    /// </summary>
    public class ECPanel : ControlBase
    {
        /// <summary>
        /// Shows the border and the caption txtLabel, which reports the current 子页.
        /// </summary>
        public FensaToImage ppControl;

        /// <summary>
        /// Page ID of the sub page, a byte from 0 to 255. It starts at 0, which matches the caption
        /// set in InitializeComponent.
        /// </summary>
        private byte _Child;

        /// <summary>
        /// Starts empty rather than null, so a fresh frame saves an empty list.
        /// </summary>
        private string _ChildList = "";

        public ECPanel()
        {
            InitializeComponent();
            pControl = ppControl;
            ppControl.SizeChanged += new EventHandler(ppControl_SizeChanged);
        }

        /// <summary>
        /// Uses the ecButton minimum. The nested SizeChanged raised by these assignments stops once
        /// both sizes are in range.
        /// </summary>
        private void ppControl_SizeChanged(object sender, EventArgs e)
        {
            if (宽度 < ControlMinSize.ecButton.minWidth)
            {
                宽度 = ControlMinSize.ecButton.minWidth;
            }
            if (高度 < ControlMinSize.ecButton.minHeight)
            {
                高度 = ControlMinSize.ecButton.minHeight;
            }
        }

        private void InitializeComponent()
        {
            this.ppControl = new FensaToImage();
            this.ppControl.BackgroundImageLayout = ImageLayout.Stretch;
            this.ppControl.Location = new Point(0, 0);
            this.ppControl.Name = "ppControl";
            this.ppControl.Size = new Size(200, 150);
            this.ppControl.txtLabel.Text = "子页 0";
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
        /// pLeft and pTop go straight to ppControl, past the bLocked check of 横坐标 and 纵坐标.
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
        /// No 使能 is copied because this element has only 可视. 子页 goes through its setter, so the
        /// caption follows the source.
        /// </summary>
        public override void Clone(PageWindow page, ControlBase soucControl)
        {
            ECPanel source = (ECPanel)soucControl;
            OwverPage = page;
            ppControl.Parent = OwverPage.OperArea.OperPanel;
            ppControl.ContextMenuStrip = OwverPage.OperArea.ppMenu;
            _ID = OwverPage.CheckVaildControlID(source._ID) ? source._ID : OwverPage.getVaildControlID();
            _Name = OwverPage.CheckVaildControlName(source.名称) ? source._Name : source._Name + Convert.ToString(new Random().Next());
            _Value = source._Value;
            _Class = source._Class;
            可视 = source.可视;
            横坐标 = source.横坐标;
            纵坐标 = source.纵坐标;
            宽度 = source.宽度;
            高度 = source.高度;
            边框 = source.边框;
            子页 = source.子页;
            子页集合 = source.子页集合;
            OwverPage.ControlList.Add(this);
            eventList.Clear();
            foreach (EventBase e in source.eventList)
            {
                eventList.Add(new EventBase { ID = e.ID, eventName = e.eventName, eventData = e.eventData });
            }
        }

        public override void SaveXComponent(XmlDocument xmlDoc, XmlElement XRoot, string imagePath)
        {
            base.SaveXComponent(xmlDoc, XRoot, imagePath);
            // Slot 7 holds 子页 here, and 子页集合 is saved exactly as entered, for example "3 4 5".
            string[,] items = { { "宽度", "3", 宽度.ToString() }, { "高度", "4", 高度.ToString() }, { "横坐标", "5", 横坐标.ToString() },
                { "纵坐标", "6", 纵坐标.ToString() }, { "子页", "7", 子页.ToString() }, { "可视", "8", 可视.ToString() },
                { "边框", "9", 边框.ToString() }, { "子页集合", "10", 子页集合 } };
            SaveComponent(xmlDoc, XRoot, items);
        }

        #region 单件独享的属性

        /// <summary>
        /// Only stored in _Visible for saving.
        /// </summary>
        [Category("控件"), Description("初始状态的可视属性"), Browsable(true)]
        public bool 可视
        {
            get { return _Visible; }
            set { _Visible = value; }
        }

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

        [Category("外观"), Description("容器的边框"), Browsable(true)]
        public BorderStyle 边框
        {
            get { return ppControl.BorderStyle; }
            set { ppControl.BorderStyle = value; }
        }

        /// <summary>
        /// Any byte is accepted. The setter also rewrites the caption, so 5 gives "子页 5".
        /// </summary>
        [Category("数据"), Description("容器中显示的子页的页ID"), Browsable(true)]
        public byte 子页
        {
            get { return _Child; }
            set
            {
                _Child = value;
                ppControl.txtLabel.Text = "子页 " + value.ToString();
            }
        }

        /// <summary>
        /// Edited in the grid with ChildListEdid. The setter stores the string unchanged, with no
        /// parsing or checking here.
        /// </summary>
        [Category("数据"), Description("容器可换帧显示的子页ID，以空格分隔"), Browsable(true), Editor(typeof(ChildListEdid), typeof(UITypeEditor))]
        public string 子页集合
        {
            get { return _ChildList; }
            set { _ChildList = value; }
        }

        #endregion 单件独享的属性
    }
}
