/*
 * Each element kind goes through the same cycle: placed, its properties set, the project saved and
 * opened again from Folder, then copied and pasted onto page 2 or back onto the system page.
 * Reopen saves, reloads and finds the element by page and ID; Paste makes the source's page
 * current for Copy and the target current for Paste, then checks that exactly one element arrived
 * on the target's panel and is selected; Html reads a page's exported file. The last tests build
 * an element's XML by hand for XmlCreateControls through Load and read SaveXComponent's output
 * through Saved, checking the trigger text and a missing picture.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;
using Xunit;
using ZenviTo;
using ZenviTo.Controls;
using ZenviTo.Controls.Taskjob;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;
using static Editor;
using static Ui;

/// <summary>
/// The elements 标签, 图片, 页容器, 下拉框 and 任务: each is placed from the toolbox (PagePanel), edited,
/// saved and reopened (ECTProject), and pasted onto another page (MainForm); then the rules of
/// the saved forms they rest on.
/// </summary>
public class ElementTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for every test and disposes it afterwards, so each test gets a
    /// fresh editor.
    /// </summary>
    readonly Editor ed = new Editor("主页");

    public ElementTests()
    {
        // Page 2 gives every paste and the page container a target; currPage is set back to page 1
        // so each test starts on the home page.
        P.CreateNewPage(2, "子页", 2, 400, 300);
        P.currPage = Page(1);
    }

    public void Dispose()
    {
        ed.Dispose();
    }

    /// <summary>
    /// First throws when no page has the given ID.
    /// </summary>
    static PageWindow Page(byte id) => StaticVar.PProject.pageList.First(p => p.ID == id);

    /// <summary>保存项目, then the project opened again; returns the element of that page and ID.</summary>
    T Reopen<T>(byte pageId, byte id) where T : ControlBase
    {
        // The element is taken from the reloaded page list, so callers must use the returned
        // object instead of the one they edited; Single throws unless exactly one element has that
        // ID.
        StaticVar.PProject.SaveProject();
        StaticVar.PProject.OpenExistProject(Folder);
        return (T)Page(pageId).ControlList.Single(c => c._ID == id);
    }

    /// <summary>Selected, 复制, then 粘贴 on the target page.</summary>
    static T Paste<T>(ControlBase source, byte targetPage) where T : ControlBase
    {
        // The source's own page is made current and the selection reduced to the source alone, so
        // Copy picks up just that element.
        StaticVar.PProject.currPage = source.OwverPage;
        StaticVar.PProject.SelectList.Clear();
        StaticVar.PProject.SelectList.Add(source);
        MainForm.Copy();
        PageWindow target = Page(targetPage);
        StaticVar.PProject.currPage = target;
        // Counting before the paste proves exactly one element was added, and Last is that
        // element.
        int before = target.ControlList.Count;
        MainForm.Paste();
        Assert.Equal(before + 1, target.ControlList.Count);
        T copy = (T)target.ControlList.Last();
        // The copy must hang on the target page's operating panel, not on the source page.
        Assert.Same(target.OperArea.OperPanel, copy.pControl.Parent);
        Assert.Contains(copy, StaticVar.PProject.SelectList);
        return copy;
    }

    /// <summary>The HTML export of a page; the home page 1 is index.html.</summary>
    string Html(byte pageId) => File.ReadAllText(Path.Combine(Folder, "Web", pageId == 1 ? "index.html" : pageId + ".html"));

    [Fact]
    public void LabelPlacedEditedSavedReopenedAndPasted()
    {
        // Class 13 gives an ECLabel; as the first label on the page, both its name and its caption
        // start as 标签1.
        ECLabel label = (ECLabel)Place(13, 30, 40);
        Assert.Equal("标签1", label.名称);
        Assert.Equal("标签1", label.标题);
        Assert.Equal(new Point(30, 40), label.pControl.Location);
        label.标题 = "第一行\r\n第二行";
        label.字体 = new Font(label.字体.FontFamily, 12, FontStyle.Bold);
        label.前景色 = Color.Red;
        label.边框 = BorderStyle.FixedSingle;
        label.宽度 = 120;
        label.eventList.First(e => e.eventName == "按下").eventData = "Page(\"系统\").Control(\"常用\").Function(\"播放音效一\")()";

        label = Reopen<ECLabel>(1, 1);
        Assert.Equal("第一行\r\n第二行", label.标题);
        Assert.Equal(12, label.字体.Size);
        Assert.True(label.字体.Bold);
        Assert.Equal(Color.Red.ToArgb(), label.前景色.ToArgb());
        Assert.Equal(BorderStyle.FixedSingle, label.边框);
        Assert.Equal(new Rectangle(30, 40, 120, 36), label.pControl.Bounds);
        // A label carries exactly two events, 按下 then 松开, and the code set on 按下 is still at index
        // 0.
        Assert.Equal(new[] { "按下", "松开" }, label.eventList.Select(e => e.eventName));
        Assert.Contains("播放音效一", label.eventList[0].eventData);
        // Saving also writes the HTML export, where the caption text appears.
        Assert.Contains("第一行", Html(1));

        ECLabel copy = Paste<ECLabel>(label, 2);
        Assert.Equal("第一行\r\n第二行", copy.标题);
        Assert.Equal(label.eventList[0].eventData, copy.eventList[0].eventData);
        // The copy holds the same code in new event objects, so editing one event leaves the other
        // unchanged.
        Assert.NotSame(label.eventList[0], copy.eventList[0]);
    }

    [Fact]
    public void ImagePlacedEditedSavedReopenedAndPasted()
    {
        ECImage image = (ECImage)Place(12, 5, 6);
        Assert.Equal("图片1", image.名称);
        // A click selects it, and the grid offers its picture.
        Call(image, "pControl_Click", image.pControl, EventArgs.Empty);
        PropertyGrid grid = StaticVar.propertyView.propertyGrid1;
        Assert.Same(image, grid.SelectedObject);
        // The selected item is walked up to the grid's root; property items sit two levels below
        // it, inside the categories.
        GridItem root = grid.SelectedGridItem;
        while (root.Parent != null) root = root.Parent;
        Assert.Contains("图片", root.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>()).Select(i => i.Label));
        Bitmap picture = new Bitmap(20, 10);
        using (Graphics g = Graphics.FromImage(picture)) g.Clear(Color.Lime);
        // The picture goes through a PNG stream, so 图片 holds an image decoded from that stream
        // rather than the bitmap drawn on.
        MemoryStream png = new MemoryStream();
        picture.Save(png, ImageFormat.Png);
        image.图片 = Image.FromStream(png);
        image.背景色 = Color.Blue;
        image.边框 = BorderStyle.Fixed3D;

        image = Reopen<ECImage>(1, 1);
        // The picture of element 1 on page 1 is stored as 1_1_1.Image in the Image folder, with a
        // web copy 1_1_1.png under Web/Images.
        Assert.True(File.Exists(Path.Combine(Folder, "Image", "1_1_1.Image")));
        Assert.Equal(new Size(20, 10), image.图片.Size);
        Assert.Equal(Color.Lime.ToArgb(), ((Bitmap)image.图片).GetPixel(3, 3).ToArgb());
        Assert.Equal(Color.Blue.ToArgb(), image.背景色.ToArgb());
        Assert.Equal(BorderStyle.Fixed3D, image.边框);
        Assert.True(File.Exists(Path.Combine(Folder, "Web", "Images", "1_1_1.png")));
        Assert.Contains("Images/1_1_1.png", Html(1));

        // A reopened picture saves again.
        image = Reopen<ECImage>(1, 1);
        Assert.Equal(new Size(20, 10), image.图片.Size);

        ECImage copy = Paste<ECImage>(image, 2);
        // The paste shares the same Image object instead of making a copy.
        Assert.Same(image.图片, copy.图片);
        // The copy lands at the source's location (5, 6).
        Assert.Equal(new Point(5, 6), copy.pControl.Location);
    }

    /// <summary>The grid's edit service: shows the editor's dialog as the grid does.</summary>
    class EditorService : IServiceProvider, IWindowsFormsEditorService
    {
        /// <summary>
        /// Only the edit service is offered; any other service request gets null.
        /// </summary>
        public object GetService(Type t) => t == typeof(IWindowsFormsEditorService) ? this : null;
        public void CloseDropDown() { }
        public void DropDownControl(Control control) { }
        /// <summary>
        /// Dialogs are shown modally, as the grid shows them, so the test's answer callback can
        /// fill them in.
        /// </summary>
        public DialogResult ShowDialog(Form dialog) => dialog.ShowDialog();
    }

    [Fact]
    public void PanelPlacedEditedSavedReopenedAndPasted()
    {
        ECPanel panel = (ECPanel)Place(4, 10, 20);
        Assert.Equal("页容器1", panel.名称);
        // 子页 is set to 2, the page made in the constructor.
        panel.子页 = 2;
        // 子页集合 through its editor: the sub page 2 is added in AddChildsFrm and confirmed.
        StaticVar.propertyView.propertyGrid1.SelectedObject = panel;
        // The editor is taken from the property's type descriptor, the same way the grid finds it.
        var editor = TypeDescriptor.GetProperties(panel)["子页集合"].GetEditor(typeof(System.Drawing.Design.UITypeEditor)) as System.Drawing.Design.UITypeEditor;
        object value = null;
        Ui.Answer(() => value = editor.EditValue(new EditorService(), panel.子页集合), new[] { DialogResult.OK }, dialog =>
        {
            ListView pages = dialog.Controls.OfType<ListView>().First(l => l.Name == "listPages");
            // Only page 2 is offered, listed as its ID and name.
            Assert.Equal(new[] { "2 子页" }, pages.Items.Cast<ListViewItem>().Select(i => i.Text));
            pages.Items[0].Selected = true;
            dialog.Controls.OfType<Button>().First(b => b.Text == "添加 >").PerformClick();
        });
        // EditValue returns the chosen page IDs as text, here just 2.
        Assert.Equal("2", value);
        panel.子页集合 = (string)value;
        // With a second container, whose list differs, the grid has no one value to give; 取消 gives none back.
        StaticVar.propertyView.propertyGrid1.SelectedObjects = new object[] { panel, Place(4, 300, 20) };
        // With a null starting value, 取消 gives null back.
        Ui.Answer(() => value = editor.EditValue(new EditorService(), null), new[] { DialogResult.Cancel });
        Assert.Null(value);
        panel.边框 = BorderStyle.FixedSingle;
        panel.高度 = 170;
        // The bounds are taken after the height edit, to compare with the reloaded element.
        Rectangle bounds = panel.pControl.Bounds;

        panel = Reopen<ECPanel>(1, 1);
        Assert.Equal(2, panel.子页);
        Assert.Equal("2", panel.子页集合);
        Assert.Equal(BorderStyle.FixedSingle, panel.边框);
        Assert.Equal(bounds, panel.pControl.Bounds);
        Assert.Equal(170, panel.高度);
        // The home page's HTML refers to 2.html, the file of page 2.
        Assert.Contains("2.html", Html(1));

        ECPanel copy = Paste<ECPanel>(panel, 2);
        Assert.Equal(2, copy.子页);
        Assert.Equal("2", copy.子页集合);
    }

    [Fact]
    public void ComboBoxPlacedEditedSavedReopenedAndPasted()
    {
        ECComboBox combo = (ECComboBox)Place(19, 50, 60);
        Assert.Equal("下拉框1", combo.名称);
        combo.列表集合 = new[] { "甲", "乙", "丙" };
        combo.选择 = 1;
        combo.前景色 = Color.Yellow;
        combo.背景色 = Color.Black;
        combo.使能 = false;
        combo.高度 = 10;
        // A height of 10 is raised to ControlMinSize.ecComBox.minHeight instead of being kept.
        Assert.Equal(ControlMinSize.ecComBox.minHeight, combo.高度);
        combo.eventList[0].eventData = "a";

        combo = Reopen<ECComboBox>(1, 1);
        Assert.Equal(new[] { "甲", "乙", "丙" }, combo.列表集合);
        Assert.Equal(1, combo.选择);
        Assert.Equal(Color.Yellow.ToArgb(), combo.前景色.ToArgb());
        Assert.Equal(Color.Black.ToArgb(), combo.背景色.ToArgb());
        Assert.False(combo.使能);
        // A combo box has a single event, and its code survives the reopen.
        Assert.Equal("a", combo.eventList.Single().eventData);

        ECComboBox copy = Paste<ECComboBox>(combo, 2);
        Assert.Equal(new[] { "甲", "乙", "丙" }, copy.列表集合);
        Assert.Equal(1, copy.选择);
        Assert.False(copy.使能);
    }

    [Fact]
    public void TaskPlacedOnlyOnTheSystemPageSavedReopenedAndPasted()
    {
        // Tasks go only on the system page, so it is opened first; the reopen below finds it as
        // page 0.
        ed.Menu("系统窗口_Click");
        ECTask task = (ECTask)Place(206, 100, 100);
        Assert.Equal("任务1", task.名称);
        task.触发.日期 = new DateTime(2024, 5, 1);
        task.触发.时间 = new TimeSpan(18, 30, 5);
        task.触发.执行 = Days.星期三;
        task.触发.次数 = Times.重复;
        task.使能 = false;

        // Page 0 is the system page.
        task = Reopen<ECTask>(0, 1);
        Assert.Equal(new DateTime(2024, 5, 1), task.触发.日期);
        Assert.Equal(new TimeSpan(18, 30, 5), task.触发.时间);
        Assert.Equal(Days.星期三, task.触发.执行);
        Assert.Equal(Times.重复, task.触发.次数);
        Assert.False(task.使能);
        Assert.Equal(new Point(100, 100), task.pControl.Location);
        Assert.Equal("任务", task.eventList.Single().eventName);

        // Pasted on the system page again: a new ID and a trigger of its own.
        ECTask copy = Paste<ECTask>(task, 0);
        // The second task on the same page takes ID 2.
        Assert.Equal(2, copy._ID);
        copy.触发.执行 = Days.每天;
        // Changing the copy's trigger leaves the source's 执行 at 星期三, so the two do not share a
        // trigger object.
        Assert.Equal(Days.星期三, task.触发.执行);
    }

    /// <summary>One element as the loader reads it: a Compoenent with the given property items.</summary>
    static ControlBase Load(byte pageId, string cls, params string[] idAndText)
    {
        XmlDocument doc = new XmlDocument();
        XmlElement list = doc.CreateElement("ComponentList");
        XmlElement com = doc.CreateElement("Compoenent");
        com.SetAttribute("类别", cls);
        com.SetAttribute("名称", "x");
        com.SetAttribute("ID", "9");
        com.SetAttribute("值", "9");
        XmlElement props = doc.CreateElement("PropertyList");
        // idAndText alternates property ID and text, two entries for each Item.
        for (int i = 0; i < idAndText.Length; i += 2)
        {
            XmlElement item = doc.CreateElement("Item");
            item.SetAttribute("PropertyID", idAndText[i]);
            item.InnerText = idAndText[i + 1];
            props.AppendChild(item);
        }
        com.AppendChild(props);
        com.AppendChild(doc.CreateElement("ActionList"));
        list.AppendChild(com);
        // The element is created on the given page and is the last in its list afterwards.
        StaticVar.PProject.XmlCreateControls(Page(pageId), list);
        return Page(pageId).ControlList.Last();
    }

    /// <summary>The PropertyList items of an element as SaveXComponent writes them.</summary>
    static string Saved(ControlBase element, string propertyId)
    {
        XmlDocument doc = new XmlDocument();
        XmlElement root = doc.CreateElement("ComponentList");
        element.SaveXComponent(doc, root, "Image");
        XmlElement com = (XmlElement)root.FirstChild;
        // The element's ActionList must follow its PropertyList as the second child.
        Assert.Equal("ActionList", com.ChildNodes[1].Name);
        return com.SelectSingleNode("PropertyList/Item[@PropertyID='" + propertyId + "']").InnerText;
    }

    [Theory]
    [InlineData("2024-05-01;08:30:00;每天;一次")]
    public void TriggerIsSavedAsDateTimeDaysTimesAndParsedBack(string trigger)
    {
        // Class 206 is the task; its property 3 holds the trigger as four semicolon-separated
        // fields: date, time, days, times.
        ECTask task = (ECTask)Load(0, "206", "3", trigger);
        // Saving writes the text back unchanged, and the trigger's ToString gives the same text.
        Assert.Equal(trigger, Saved(task, "3"));
        Assert.Equal(trigger, task.触发.ToString());
    }

    [Theory]
    [InlineData("2024-05-01;08:30:00;Monday;一次", typeof(ArgumentException))]
    [InlineData("2024-05-01;08:30:00;每天", typeof(IndexOutOfRangeException))]
    public void TriggerWithAnUnknownNameOrTooFewFieldsDoesNotLoad(string trigger, Type error)
    {
        // The loader's exception may arrive wrapped in a TargetInvocationException, so it is
        // unwrapped before the type check: an unknown day name gives ArgumentException, only three
        // fields IndexOutOfRangeException.
        Exception e = Assert.ThrowsAny<Exception>(() => Load(0, "206", "3", trigger));
        Assert.IsType(error, e is TargetInvocationException ? e.InnerException : e);
    }

    [Fact]
    public void MissingPictureFileLoadsAsNoPictureAndSavesNone()
    {
        // Properties 3 and 4 are 60, property 10 names a picture file that is not in the Image
        // folder, and property 11 is -1.
        ECImage image = (ECImage)Load(1, "12", "3", "60", "4", "60", "10", "1_9_1.Image", "11", "-1");
        Assert.Null(image.图片);
        // With no picture, property 10 is saved as an empty string and no file is created.
        Assert.Equal("", Saved(image, "10"));
        Assert.False(File.Exists(Path.Combine(Folder, "Image", "1_9_1.Image")));
    }
}
