using System;
using System.Drawing;
using System.Windows.Forms;
using ZenviTo.浮动窗体;

namespace ZenviTo.DockWindow
{
    /// <summary>
    /// The toolbox: one button per element class that PagePanel.OperPanel_Click places. A click chooses
    /// the class; the next click on a page places it there.
    /// </summary>
    public partial class ControlWindow : ToolWindow
    {
        /// <summary>The chosen element class; -1 is the pointer (no tool).</summary>
        public int siSelected = -1;
        /// <summary>The highlighted tool button.</summary>
        public static Button btn;
        public ControlWindow()
        {
            InitializeComponent();
        }
        private void tool_Click(object sender, EventArgs e)
        {
            SetArrow();
            siSelected = Convert.ToInt32(((Button)sender).Tag);
            if (siSelected != -1)
            {
                btn = (Button)sender;
                btn.BackColor = SystemColors.Highlight;
            }
        }
        public void SetArrow()
        {
            siSelected = -1;
            if (btn != null)
                btn.BackColor = Color.Transparent;
        }
    }
}
