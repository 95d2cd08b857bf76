// Declarations for the compiler only: each type here is missing from the first commit and gets its real file later; nothing outside this file may rely on a placeholder's emptiness.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using WeifenLuo.WinFormsUI.Docking;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;

// ---- upload, feedback table (issue 9) ----

namespace ZenviTo.Dialog
{
    public class UploadPrj : Form { }
    public class AddEventFrm : Form
    {
        public FeedbackEventFrm editFrm1;
        public int rowIndex;
    }
}
