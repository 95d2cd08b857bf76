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
        }
    }
}
