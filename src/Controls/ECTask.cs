/*
 * Shows a task as a 50×50 icon on the system page and stores its TaskTrigger, enable flag and
 * position for saving. Unlike the other elements it has no size clamp and no size properties, and
 * it paints and drags through its own handlers. Clone gives the copy its own trigger and events,
 * and SaveXComponent writes four numbered rows after the base fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ZenviTo.Controls.Taskjob;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;

namespace ZenviTo.Controls
{
    /// <summary>
    /// 任务 element of the system page: a 50×50 icon that runs its action when 触发 is due. It
    /// saves its trigger, enable flag and position.
    /// </summary>
    public class ECTask : ControlBase
    {
        private FensaToImage ppControl;

        /// <summary>
        /// Each task starts with its own TaskTrigger, so 触发 is not null unless it is set to null.
        /// </summary>
        private TaskTrigger _Trigger = new TaskTrigger();

        /// <summary>
        /// No SizeChanged clamp is attached, so the icon keeps whatever size it is given.
        /// </summary>
        public ECTask()
        {
            InitializeComponent();
            this.pControl = this.ppControl;
        }

        /// <summary>
        /// The Paint and MouseMove subscriptions bind to this class's own private pControl_Paint
        /// and pControl_MouseMove, which C# name lookup prefers over same-named inherited members.
        /// </summary>
        private void InitializeComponent()
        {
            this.ppControl = new FensaToImage();
            this.ppControl.BackgroundImageLayout = ImageLayout.Stretch;
            this.ppControl.Location = new Point(0, 0);
            this.ppControl.Name = "ppControl";
            this.ppControl.Size = new Size(50, 50);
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

        public override void InitContorlAttr(PageWindow page, byte iID, String sName, byte byClass, int pLeft, int pTop)
        {
            this.OwverPage = page;
            this._Name = sName;
            this._ID = iID;
            this._Value = this.ID;
            this._Class = byClass;
            this.ppControl.Top = pTop;
            this.ppControl.Left = pLeft;
            this.ppControl.Parent = this.OwverPage.OperArea.OperPanel;
            this.ppControl.ContextMenuStrip = this.OwverPage.OperArea.ppMenu;
        }

        /// <summary>
        /// Copies only 使能, position and trigger, the properties a task has, then lists the copy on
        /// the page and rebuilds its events.
        /// </summary>
        public override void Clone(PageWindow page, ControlBase soucControl)
        {
            ECTask task = (ECTask)soucControl;
            this.OwverPage = page;
            this.ppControl.Parent = this.OwverPage.OperArea.OperPanel;
            this.ppControl.ContextMenuStrip = this.OwverPage.OperArea.ppMenu;
            this._ID = this.OwverPage.CheckVaildControlID(task._ID) ? task._ID : this.OwverPage.getVaildControlID();
            this._Name = this.OwverPage.CheckVaildControlName(task.名称) ? task._Name : task._Name + Convert.ToString(new Random().Next());
            _Value = task._Value;
            _Class = task._Class;
            使能 = task.使能;
            横坐标 = task.横坐标;
            纵坐标 = task.纵坐标;
            // The grid edits the trigger in place, so the copy gets its own.
            触发 = task.触发.Copy();
            OwverPage.ControlList.Add(this);
            this.eventList.Clear();
            foreach (EventBase eb in task.eventList)
            {
                this.eventList.Add(new EventBase { ID = eb.ID, eventName = eb.eventName, eventData = eb.eventData });
            }
        }

        public override void SaveXComponent(XmlDocument xmlDoc, XmlElement XRoot, string imagePath)
        {
            base.SaveXComponent(xmlDoc, XRoot, imagePath);
            // Rows 3 to 6 start with the trigger's ToString text.
            string[,] items = { { "触发", "3", 触发.ToString() }, { "使能", "4", 使能.ToString() }, { "横坐标", "5", 横坐标.ToString() }, { "纵坐标", "6", 纵坐标.ToString() } };
            SaveComponent(xmlDoc, XRoot, items);
        }

        /// <summary>
        /// Draws in layers over the icon: a red frame when selected, a red L at top left when
        /// locked, the ID at top right, the value near the bottom right, and last the name in white
        /// at the origin. The small Arial font and the format are made for each paint and disposed
        /// at the end.
        /// </summary>
        private void pControl_Paint(object sender, PaintEventArgs e)
        {
            Font f = new Font("Arial", 7);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Far;
            if (bSelected)
            {
                using (Pen pen = new Pen(Brushes.Red, 2.0F))
                {
                    // The 2-pixel pen is centred on a rectangle inset by 1, so on a 50×50 icon the
                    // outline runs along 1 and 49.
                    e.Graphics.DrawRectangle(pen, 1, 1, ppControl.Width - 2, ppControl.Height - 2);
                }
            }
            if (bLocked)
            {
                e.Graphics.DrawString("L", f, Brushes.Red, new PointF(2, 2));
            }
            if (bShowID)
            {
                // Far alignment puts the text's right edge at Width − 2, which is x 48 on a
                // 50-pixel icon.
                e.Graphics.DrawString(this._ID.ToString(), f, Brushes.Blue, new PointF(ppControl.Width - 2, 2), sf);
            }
            if (bShowValue)
            {
                // Drawn at y = Height − 12, which is 38 on a 50-pixel icon, so one small line fits
                // above the bottom edge.
                e.Graphics.DrawString(this._Value.ToString(), f, Brushes.Green, new PointF(ppControl.Width - 2, ppControl.Height - 2 - 10), sf);
            }
            e.Graphics.DrawString(this.名称, ppControl.Font, Brushes.White, new Point(0, 0));
            f.Dispose();
            sf.Dispose();
        }

        private void pControl_MouseMove(object sender, MouseEventArgs e)
        {
            // System-page icons only move, with every selected, unlocked element.
            if (this.bSelected)
            {
                // While selected, moving without the left button shows the move cursor. With the
                // button held, each of those elements shifts by e.X − bX and e.Y − bY, so bX 10
                // and e.X 15 move each one 5 pixels right.
                if (e.Button != MouseButtons.Left)
                {
                    this.ppControl.Cursor = Cursors.SizeAll;
                }
                if (e.Button == MouseButtons.Left && StaticVar.PProject.SelectList.Count > 0)
                {
                    foreach (ControlBase cb in StaticVar.PProject.SelectList)
                    {
                        if (cb.bSelected && !cb.bLocked)
                        {
                            cb.pControl.Top = cb.pControl.Top + (e.Y - this.bY);
                            cb.pControl.Left = cb.pControl.Left + (e.X - this.bX);
                        }
                    }
                }
            }
            // Runs on every move, selected or not.
            this.SetCursor();
        }

        [Description("任务执行的日期、时间、日子和次数"), Category("控件"), Browsable(true)]
        public TaskTrigger 触发
        {
            get { return _Trigger; }
            set { _Trigger = value; }
        }

        /// <summary>
        /// Ignored while bLocked is set, so a locked icon keeps its place.
        /// </summary>
        [Description("控件左上角X坐标"), Category("位置"), Browsable(true)]
        public int 横坐标
        {
            get { return ppControl.Left; }
            set
            {
                if (!this.bLocked)
                {
                    ppControl.Left = value;
                }
            }
        }

        [Description("控件左上角Y坐标"), Category("位置"), Browsable(true)]
        public int 纵坐标
        {
            get { return ppControl.Top; }
            set
            {
                if (!this.bLocked)
                {
                    ppControl.Top = value;
                }
            }
        }

        [Description("初始状态的使能属性"), Category("控件"), Browsable(true)]
        public Boolean 使能
        {
            get { return _Enabled; }
            set { _Enabled = value; }
        }
    }
}
