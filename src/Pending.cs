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

// ---- export, import, snapshot (issue 8) ----

namespace ZenviTo.Dialog
{
    public class SavePages : Form { }
    public class ImportPages : Form { }
}

namespace ZenviTo.页面快照
{
    public class PageSnapshotFrm : Form
    {
        public PageSnapshotFrm(PageWindow page) { }
    }

    public class SwitchButton : Label
    {
        public SwitchButton(Image image, Font font, Size size, Point location, string text, int foreColor, int backColor, PointF textLocation) { }
    }

    public class EditText : Label
    {
        public EditText(Size size, Point location, string text, Font font, int foreColor, int backColor) { }
    }

    public class VSeekBar : Label
    {
        public VSeekBar(Size size, Point location, System.Windows.Forms.Orientation orientation) { }
    }

    public class CommonButton : Label
    {
        public CommonButton(Size size, Point location, string text, Font font, int foreColor, int backColor) { }
    }

    public class ListView : Label
    {
        public ListView(Size size, Point location, string text, Font font, int foreColor, int backColor) { }
    }

    public class Spinner : Label
    {
        public Spinner(Size size, Point location, string text, Font font) { }
    }

    public class Media : Label
    {
        public Media(Size size, Point location) { }
    }
}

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
