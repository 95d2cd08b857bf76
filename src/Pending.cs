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

// ---- tool and setting dialogs (issue 7) ----

namespace ZenviTo.Dialog
{
    public class ImageTools : Form { }
    public class StringTools : Form { }
    public class CommandTools : Form { }
    public class DeviceManager : Form { }
    public class SetHomePage : Form { }
    public class SetCreator : Form { }
    public class SetKeyFrm : Form { }
}
