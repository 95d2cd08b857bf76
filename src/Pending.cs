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

// ---- page editing (issue 4) ----

namespace ZenviTo.SystemPara
{
    public class PageOperate
    {
        public Stack<PageWindow> UndoStack = new Stack<PageWindow>();
        public Stack<PageWindow> RedoStack = new Stack<PageWindow>();
        public void UndoAdd() { throw new NotImplementedException(); }
        public void UndoOperate() { throw new NotImplementedException(); }
        public void RedoOperate() { throw new NotImplementedException(); }
        public void reInit() { }
    }
}

// ---- page elements (issue 5) ----

namespace ZenviTo.对话窗体
{
    public class AddChildsFrm : Form
    {
        public ListView listAdd = new ListView();
    }
}

namespace ZenviTo.全局和基类
{
    public class myeditor : UITypeEditor { }
}

namespace ZenviTo.全局和基类.NewFolder1
{
    public class myeditorTextBox : UITypeEditor { }
}

namespace ZenviTo.Controls.Taskjob
{
    public enum Days { }
    public enum Times { }
    public class TaskTrigger
    {
        public DateTime 日期;
        public TimeSpan 时间;
        public Days 执行;
        public Times 次数;
    }
}

namespace ZenviTo.Controls
{
    public class ECLabel : ControlBase
    {
        public int 宽度, 高度, 横坐标, 纵坐标;
        public bool 使能, 可视;
        public BorderStyle 边框;
        public string 标题;
        public Font 字体;
        public Color 前景色;
    }

    public class ECImage : ControlBase
    {
        public int 宽度, 高度, 横坐标, 纵坐标;
        public bool 使能, 可视;
        public BorderStyle 边框;
        public Image 图片;
        public Color 背景色;
    }

    public class ECPanel : ControlBase
    {
        public int 宽度, 高度, 横坐标, 纵坐标;
        public byte 子页;
        public bool 可视;
        public BorderStyle 边框;
        public string 子页集合;
    }

    public class ECComboBox : ControlBase
    {
        public int 宽度, 高度, 横坐标, 纵坐标;
        public bool 使能, 可视;
        public string[] 列表集合;
        public Font 字体;
        public Color 前景色, 背景色;
        public int 选择;
    }

    public class ECTask : ControlBase
    {
        public Taskjob.TaskTrigger 触发 = new Taskjob.TaskTrigger();
        public bool 使能;
        public int 横坐标, 纵坐标;
    }
}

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
