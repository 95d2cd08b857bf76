using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace ZenviTo.DockWindow
{
    /// <summary>
    /// The property grid of the page or the selected elements. A plain DockContent: ToolWindow takes every
    /// key for the page, and nothing could then be typed into the grid.
    /// </summary>
    public partial class PropertyWindow : DockContent
    {
        public PropertyWindow()
        {
            InitializeComponent();
            // The feedback table (StaticVar.datList) is kept with the property window.
            Button btnFeedBack = new Button { Text = "反馈事件", Dock = DockStyle.Top, Height = 28 };
            btnFeedBack.Click += (s, e) => new ZenviTo.Dialog.FeedbackEventFrm().ShowDialog();
            Controls.Add(btnFeedBack);
        }
    }
}
