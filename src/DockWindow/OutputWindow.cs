using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using ZenviTo.SystemPara;

namespace ZenviTo.DockWindow
{
    /// <summary>
    /// The build's messages: page 0 the info list, page 1 the error list (StaticVar.lbxInfo and lbxError).
    /// </summary>
    public partial class OutputWindow : DockContent
    {
        public OutputWindow()
        {
            InitializeComponent();
            StaticVar.lbxInfo = lbxInfo;
            StaticVar.lbxError = lbxError;
        }
    }
}
