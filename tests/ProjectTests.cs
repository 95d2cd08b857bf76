/*
 * Drives a project's life cycle through MainForm's own click handlers and dialogs, then checks the
 * results in the project folder, Prjoect.ECT, the Web output, StaticVar.PProject and the recent
 * slots in SysPara.xml. xUnit builds a new instance for each test, so each test gets its own
 * temporary root and its own main window. The constructor empties the recent slots before the
 * window starts, and Dispose closes any open project, writes the saved SysPara.xml text back and
 * deletes the root. NewProject and SavedProject are the shared setup the tests build on.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using ZenviTo;
using ZenviTo.Controls;
using ZenviTo.Dialog;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;
using static Ui;

/// <summary>
/// A project's life through the main window's own handlers and the dialogs: new, open, recent, save, close, exit.
/// </summary>
public class ProjectTests : IDisposable
{
    /// <summary>
    /// A GUID makes the folder unique to one test instance, so runs don't share projects; every
    /// project of the class is created under it.
    /// </summary>
    readonly string root = Path.Combine(Path.GetTempPath(), "prjtest" + Guid.NewGuid().ToString("N"));
    readonly string sysPara = StaticVar.XmlFolder + "SysPara.xml";
    /// <summary>
    /// Raw file text, read before the slots are emptied, so Dispose undoes both the emptying and
    /// every recent entry the tests add.
    /// </summary>
    readonly string sysParaBefore;
    readonly MainForm form;
    /// <summary>
    /// One OK answer, for an action expected to show exactly one box or dialog.
    /// </summary>
    static readonly DialogResult[] OK = { DialogResult.OK };

    public ProjectTests()
    {
        sysParaBefore = File.ReadAllText(sysPara);
        // Each child of LastestPrj is a recent slot; emptying the text rather than removing the
        // node keeps the slot count, which the recent-list test sees as five entries.
        XmlDocument recent = XmlOpen(sysPara);
        foreach (XmlNode slot in recent.SelectNodes("SystemPara/LastestPrj/*"))
            slot.InnerText = "";
        recent.Save(sysPara);
        Directory.CreateDirectory(root);
        form = Ui.Start();
    }

    public void Dispose()
    {
        // A test may already have closed the window, through form.Close, 直接退出 or 保存退出;
        // CloseProject runs only while the window is still alive.
        if (!form.IsDisposed)
            StaticVar.PProject.CloseProject();
        form.Dispose();
        // The restore comes after the window is disposed; the recursive delete then removes every
        // project folder the test made.
        File.WriteAllText(sysPara, sysParaBefore);
        Directory.Delete(root, true);
    }


    /// <summary>
    /// 项目›新建项目, filled in as a user would; the dialog's OK click gets <paramref name="boxes"/> for the boxes it
    /// shows, the dialog itself <paramref name="dialog"/>. Returns the texts of the boxes.
    /// </summary>
    string[] NewProject(string name, DialogResult dialog = DialogResult.OK, params DialogResult[] boxes)
    {
        // Holds the box texts from the OK click; it stays null only if the dialog callback never
        // runs.
        string[] seen = null;
        // The outer answer is the dialog's own result, so a test can cancel the dialog after a
        // refusal has kept it open.
        Ui.Answer(() => Click(form, "新建项目_Click"), new[] { dialog }, f =>
        {
            Get<TextBox>(f, "textPrjName").Text = name;
            Get<TextBox>(f, "textPosition").Text = root;
            Get<TextBox>(f, "textAuthor").Text = "me";
            // Boxes raised by btnOK are answered inside the callback because they appear while the
            // dialog is still shown.
            seen = Ui.Answer(() => Get<Button>(f, "btnOK").PerformClick(), boxes);
            // The click must close the dialog with OK exactly when OK was expected; a refused name
            // or a declined overwrite must leave it open.
            Assert.Equal(dialog == DialogResult.OK, f.DialogResult == DialogResult.OK);
        });
        return seen;
    }

    /// <summary>A saved project with the system page, a home page 1 and a page 2.</summary>
    string SavedProject(string name)
    {
        NewProject(name);
        // NewProject has already made the system page, ID 0, so these calls give the IDs 0, 1 and
        // 2 that later tests count and compare.
        StaticVar.PProject.CreateNewPage(1, "主页", 1, 800, 480);
        StaticVar.PProject.CreateNewPage(2, "第二页", 1, 800, 480);
        StaticVar.PProject.SaveProject();
        return Path.Combine(root, name);
    }

    /// <summary>
    /// Reads the slots from the file in document order, empty ones included, so a test sees exactly
    /// what the app wrote.
    /// </summary>
    string[] Recent() => XmlOpen(sysPara).SelectNodes("SystemPara/LastestPrj/*").Cast<XmlNode>().Select(n => n.InnerText).ToArray();
    static XmlDocument XmlOpen(string file) { var d = new XmlDocument(); d.Load(file); return d; }

    [Fact]
    public void NewProjectMakesTheFoldersAndShowsTheProject()
    {
        NewProject("工程一");
        string dir = Path.Combine(root, "工程一");
        foreach (string sub in new[] { "Image", "PrjXML", "Media", "Output", "PageImage", "tmp", "Web", "Web/Images" })
            Assert.True(Directory.Exists(Path.Combine(dir, sub)), sub);
        Assert.True(File.Exists(Path.Combine(dir, "Web/func.js")));
        // Read from the file the dialog wrote, before any save.
        XmlElement prj = (XmlElement)XmlOpen(Path.Combine(dir, "Prjoect.ECT")).SelectSingleNode("Project");
        Assert.Equal("工程一", prj.GetAttribute("Name"));
        Assert.Equal("me", prj.GetAttribute("Author"));
        Assert.Equal("800x480", prj.GetAttribute("Device"));
        // A new project holds only the system page, ID 0.
        Assert.Equal(0, StaticVar.PProject.pageList.Single().ID);
        // Each dock window must be shown and attached to a dock panel.
        Assert.All(new WeifenLuo.WinFormsUI.Docking.DockContent[] { StaticVar.solutionView, StaticVar.controlView, StaticVar.propertyView },
            w => Assert.False(w.IsHidden || w.DockPanel == null));
        Assert.Contains(StaticVar.solutionView.Controls.OfType<TreeView>().Single().Nodes.Cast<TreeNode>(), n => n.Text == "项目信息");
    }

    [Fact]
    public void NewProjectOffersTheDevicesOfTheDeviceList()
    {
        string file = StaticVar.DevFolder + "DeviceList.xml";
        // Null when no list exists, so the finally block deletes the test file rather than
        // restoring it.
        string before = File.Exists(file) ? File.ReadAllText(file) : null;
        Directory.CreateDirectory(StaticVar.DevFolder);
        // The second device, 1024 by 600, differs from 800x480, so the saved size shows which
        // device was used.
        File.WriteAllText(file, "<DeviceList><Device Name=\"甲屏\" Width=\"800\" Height=\"480\"/><Device Name=\"乙屏\" Width=\"1024\" Height=\"600\"/></DeviceList>");
        try
        {
            // The dialog is filled here rather than through NewProject, so the device combo can be
            // checked and set before OK.
            Ui.Answer(() => Click(form, "新建项目_Click"), OK, f =>
            {
                ComboBox devices = Get<ComboBox>(f, "comboDevice");
                Assert.Equal(new[] { "甲屏", "乙屏" }, devices.Items.Cast<string>().ToArray());
                devices.SelectedIndex = 1;
                Get<TextBox>(f, "textPrjName").Text = "甲";
                Get<TextBox>(f, "textPosition").Text = root;
                Get<Button>(f, "btnOK").PerformClick();
            });
        }
        finally
        {
            // Runs even when a check inside the dialog callback fails, so the test device list
            // never stays behind.
            if (before == null) File.Delete(file); else File.WriteAllText(file, before);
        }
        XmlElement prj = (XmlElement)XmlOpen(Path.Combine(root, "甲", "Prjoect.ECT")).SelectSingleNode("Project");
        // Device takes the chosen Name, and WidthPoints and HeightPoints take its Width and
        // Height.
        Assert.Equal(new[] { "乙屏", "1024", "600" }, new[] { prj.GetAttribute("Device"), prj.GetAttribute("WidthPoints"), prj.GetAttribute("HeightPoints") });
        // The file holds the 系统页 at the device's size before any save, so an unsaved new project reopens with it.
        StaticVar.PProject.CloseProject();
        StaticVar.PProject.prjPosition = root;
        StaticVar.PProject.OpenExistProject(Path.Combine(root, "甲"));
        PageWindow system = StaticVar.PProject.pageList.Single();
        // 1024 and 600 come from the chosen device, not a fixed 800x480.
        Assert.Equal(new[] { 0, 1024, 600 }, new[] { system.ID, system.OperArea.宽度, system.OperArea.高度 });
    }

    [Fact]
    public void NewProjectClosesTheOpenOneFirst()
    {
        SavedProject("甲");
        NewProject("乙");
        Assert.Equal("乙", StaticVar.PProject.prjName);
        // Only 乙's system page is left; none of 甲's three pages carry over.
        Assert.Single(StaticVar.PProject.pageList);
    }

    [Theory]
    [InlineData("a/b")]
    public void ABadProjectNameIsRefusedWithItsMessage(string name)
    {
        // Cancel is the expected dialog result because the refusal keeps the dialog open; the
        // single OK answers the refusal box.
        string[] seen = NewProject(name, DialogResult.Cancel, DialogResult.OK);
        Assert.Contains("项目名称和位置必须输入", seen[0]);
        Assert.Equal("", StaticVar.PProject.prjName);
        // The root stays empty, so the name is refused before any folder is made.
        Assert.Empty(Directory.GetFileSystemEntries(root));
    }

    [Fact]
    public void AnExistingProjectIsKeptWhenOverwritingIsDeclined()
    {
        string dir = SavedProject("甲");
        SavedProject("乙");
        // 否 leaves the dialog open, which the user then cancels.
        string[] seen = NewProject("甲", DialogResult.Cancel, DialogResult.No);
        // The overwrite question is the only box shown.
        Assert.Contains("已经存在同名的项目", seen.Single());
        Assert.Equal("乙", StaticVar.PProject.prjName);
        // 乙 stays open with all three of its pages.
        Assert.Equal(3, StaticVar.PProject.pageList.Count);
        // This save writes 乙; 甲's file is then read to show it still has three pages and was not
        // replaced.
        Ui.Answer(() => Click(form, "保存项目_Click"), OK);
        Assert.Equal(3, XmlOpen(Path.Combine(dir, "Prjoect.ECT")).SelectNodes("Project/PageList/Page").Count);
    }

    [Fact]
    public void OpenProjectFromTheDialog()
    {
        string dir = SavedProject("甲");
        NewProject("乙");
        Ui.Answer(() => Click(form, "开启项目_Click"), OK, f =>
        {
            Get<TextBox>(f, "textPath").Text = dir;
            Get<Button>(f, "btnOK").PerformClick();
        });
        // prjPosition becomes the parent of the chosen folder and prjName its last part.
        Assert.Equal(root, StaticVar.PProject.prjPosition);
        Assert.Equal("甲", StaticVar.PProject.prjName);
        // Compared as bytes, the type of a page's ID.
        Assert.Equal(new byte[] { 0, 1, 2 }, StaticVar.PProject.pageList.Select(p => p.ID).ToArray());
        // Opening updates the first recent slot and the first menu item right away, without
        // restarting.
        Assert.Equal(dir, Recent()[0]);
        Assert.Equal(dir, Get<ToolStripMenuItem>(form, "最近项目").DropDownItems[0].Text);
    }

    [Fact]
    public void OpenProjectRefusesAFolderWithoutAProject()
    {
        string[] seen = null;
        // Cancel is the expected result because the refusal keeps the open dialog up.
        Ui.Answer(() => Click(form, "开启项目_Click"), new[] { DialogResult.Cancel }, f =>
        {
            Get<TextBox>(f, "textPath").Text = root;
            seen = Ui.Answer(() => Get<Button>(f, "btnOK").PerformClick(), OK);
        });
        // The refusal names the missing Prjoect.ECT.
        Assert.Contains("Prjoect.ECT", seen[0]);
        Assert.Equal("", StaticVar.PProject.prjName);
    }

    [Fact]
    public void OpenProjectFromTheRecentList()
    {
        string a = SavedProject("甲"), b = SavedProject("乙");
        StaticVar.PProject.OpenExistProject(a);
        // Opened a first, then b, so b leads the recent list.
        StaticVar.PProject.OpenExistProject(b);
        // A second main window shows the list written while the first was open.
        using (MainForm next = Ui.Start())
        {
            ToolStripItemCollection items = Get<ToolStripMenuItem>(next, "最近项目").DropDownItems;
            Assert.Equal(new[] { b, a }, items.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
            // 乙, opened from the list, is saved first when the user says so.
            items[0].PerformClick();
            // Removing index.html makes a save visible, because saving writes it back.
            File.Delete(Path.Combine(b, "Web", "index.html"));
            // Opening 甲 while 乙 is open asks first whether to save; Yes saves 乙.
            string[] seen = Ui.Answer(() => items[1].PerformClick(), new[] { DialogResult.Yes });
            Assert.Contains("离开前是否保存当前项目", seen.Single());
            Assert.True(File.Exists(Path.Combine(b, "Web", "index.html")));
            Assert.Equal("甲", StaticVar.PProject.prjName);
            Assert.Equal(3, StaticVar.PProject.pageList.Count);
            // The menu is reordered as soon as 甲 opens.
            Assert.Equal(new[] { a, b }, items.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
            // A project whose folder is gone leaves no project open, and the menus as 关闭项目 leaves them.
            Directory.Delete(b, true);
            // No declines saving 甲 and OK dismisses the not-found box, so seen[1] is that box.
            seen = Ui.Answer(() => items[1].PerformClick(), new[] { DialogResult.No, DialogResult.OK });
            Assert.Contains("不存在", seen[1]);
            Assert.Equal("", StaticVar.PProject.prjName);
            Assert.False(Get<ToolStripMenuItem>(next, "保存项目").Enabled);
        }
    }

    [Fact]
    public void TheRecentListPutsTheOpenedProjectFirstAndKeepsItsSize()
    {
        // Saving alone leaves the recent list alone; only the opens below fill it.
        string[] dirs = Enumerable.Range(1, 6).Select(i => SavedProject("p" + i)).ToArray();
        foreach (string d in dirs.Take(3))
            StaticVar.PProject.OpenExistProject(d);
        // Five slots, newest first, with the unused ones empty.
        Assert.Equal(new[] { dirs[2], dirs[1], dirs[0], "", "" }, Recent());
        StaticVar.PProject.OpenExistProject(dirs[0]);
        // Reopening dirs[0] moves it to the front instead of adding a second entry.
        Assert.Equal(new[] { dirs[0], dirs[2], dirs[1], "", "" }, Recent());
        StaticVar.PProject.OpenExistProject(dirs[0]);
        // Opening the project that is already first changes nothing.
        Assert.Equal(new[] { dirs[0], dirs[2], dirs[1], "", "" }, Recent());
        foreach (string d in dirs.Skip(3))
            StaticVar.PProject.OpenExistProject(d);
        // Trace: [0,2,1,"",""] becomes [3,0,2,1,""], then [4,3,0,2,1], then [5,4,3,0,2]; dirs[1],
        // the oldest, drops off and the size stays five.
        Assert.Equal(new[] { dirs[5], dirs[4], dirs[3], dirs[0], dirs[2] }, Recent());
    }

    [Fact]
    public void SaveWritesThePagesAndOneHtmlFilePerPage()
    {
        string dir = SavedProject("甲");
        // Index 2 of pageList is page ID 2.
        StaticVar.PProject.currPage = StaticVar.PProject.pageList[2];
        ECGSwitch button = new ECGSwitch();
        button.InitContorlAttr(StaticVar.PProject.currPage, 5, "开关按钮5", 11, 10, 20);
        button.InitEvent(11);
        StaticVar.PProject.currPage.ControlList.Add(button);
        MemoryStream png = new MemoryStream();
        // An 8x8 PNG read back from a stream gives page 2 a background image to export.
        new System.Drawing.Bitmap(8, 8).Save(png, System.Drawing.Imaging.ImageFormat.Png);
        StaticVar.PProject.currPage.OperArea.背景图 = System.Drawing.Image.FromStream(png);
        string[] seen = Ui.Answer(() => Click(form, "保存项目_Click"), OK);
        Assert.Contains("保存成功", seen[0]);
        XmlDocument doc = XmlOpen(Path.Combine(dir, "Prjoect.ECT"));
        // Page names in list order, system page first.
        Assert.Equal(new[] { "系统页", "主页", "第二页" }, doc.SelectNodes("Project/PageList/Page/@名称").Cast<XmlNode>().Select(n => n.Value).ToArray());
        Assert.NotNull(doc.SelectSingleNode("Project/PageList/Page[@ID='2']/ComponentList/*[@ID='5' and @类别='11']"));
        // Only page 2 gets a file named by its ID; home page 1 is written as index.html, and the
        // system page gets no file.
        Assert.Equal(new[] { "2.html", "func.js", "index.html" }, Directory.GetFiles(Path.Combine(dir, "Web")).Select(Path.GetFileName).OrderBy(s => s, StringComparer.Ordinal).ToArray());
        string home = File.ReadAllText(Path.Combine(dir, "Web", "index.html"));
        Assert.StartsWith("<!DOCTYPE html>", home);
        Assert.Contains("<title>主页</title>", home);
        Assert.Contains("width:800px", home);
        string page2 = File.ReadAllText(Path.Combine(dir, "Web", "2.html"));
        // The element follows straight after the head, as a div whose id is L followed by the
        // element's ID.
        Assert.Matches("</style>\\s*</head>\\s*<body>\\s*<div id=\"L5\"", page2);
        Assert.Contains("background:url(Images/Page2.jpg)", page2);
        Assert.Contains("<img src=\"Images/2_5_1.png\"", page2);
        // The background and the element image are the only files under Web/Images.
        Assert.Equal(new[] { "2_5_1.png", "Page2.jpg" }, Directory.GetFiles(Path.Combine(dir, "Web", "Images")).Select(Path.GetFileName).OrderBy(s => s, StringComparer.Ordinal).ToArray());
    }

    [Fact]
    public void AButtonsScriptsBecomeItsWebHandlers()
    {
        string dir = SavedProject("甲");
        StaticVar.PProject.currPage = StaticVar.PProject.pageList[2];
        ECGButton button = new ECGButton();
        button.InitContorlAttr(StaticVar.PProject.currPage, 5, "图形按钮5", 10, 10, 20);
        button.InitEvent(10);
        // The first event holds two script lines and the second holds one.
        button.eventList[0].eventData = "Page(\"通讯\").Control(\"常用\").Function(\"发送指令\")(FE 05 00 01 00 00 FE );\r\nPage(\"系统\").Control(\"常用\").Function(\"播放音效一\")()";
        button.eventList[1].eventData = "Page(\"系统\").Control(\"常用\").Function(\"跳页\")(1)";
        StaticVar.PProject.currPage.ControlList.Add(button);
        StaticVar.PProject.SaveProject();
        string page2 = File.ReadAllText(Path.Combine(dir, "Web", "2.html"));
        // The send line of the first event becomes zvSend on onmousedown, and the jump to page 1
        // becomes zvGoto('index.html') on onmouseup because page 1 is the home page.
        Assert.Matches("onmousedown=\"[^\"]*zvSend\\('FE 05 00 01 00 00 FE'\\);\" onmouseup=\"[^\"]*zvGoto\\('index.html'\\);\"", page2);
    }

    [Fact]
    public void CloseProjectEmptiesTheEditor()
    {
        SavedProject("甲");
        Click(form, "关闭项目_Click");
        Assert.Equal("", StaticVar.PProject.prjName);
        Assert.Empty(StaticVar.PProject.pageList);
        Assert.Null(StaticVar.PProject.currPage);
        // With no project open, saving is disabled.
        Assert.False(Get<ToolStripMenuItem>(form, "保存项目").Enabled);
    }

    [Theory]
    [InlineData(DialogResult.Yes, true, false)]
    [InlineData(DialogResult.No, false, false)]
    [InlineData(DialogResult.Yes, true, true)]
    public void ClosingTheWindowAsksToSave(DialogResult answer, bool saved, bool exitMenu)
    {
        string dir = SavedProject("甲");
        // The deleted index.html shows whether the exit path saved.
        File.Delete(Path.Combine(dir, "Web", "index.html"));
        // The window is closed either directly or through 直接退出, and both paths must ask the same
        // question.
        string[] seen = Ui.Answer(() => { if (exitMenu) Click(form, "直接退出_Click"); else form.Close(); }, new[] { answer });
        Assert.Contains("离开前是否保存当前项目", seen[0]);
        // index.html comes back only after Yes.
        Assert.Equal(saved, File.Exists(Path.Combine(dir, "Web", "index.html")));
    }

    [Fact]
    public void AboutShowsTheVersion()
    {
        string[] seen = Ui.Answer(() => Click(form, "关于_Click"), OK);
        Assert.Contains(StaticVar.EditorVersion, seen[0]);
    }

    [Fact]
    public void SaveAndExitSavesWithoutAsking()
    {
        string dir = SavedProject("甲");
        File.Delete(Path.Combine(dir, "Web", "index.html"));
        // An empty answer list: no box is expected at all.
        Ui.Answer(() => Click(form, "保存退出_Click"), new DialogResult[0]);
        Assert.True(File.Exists(Path.Combine(dir, "Web", "index.html")));
        // The window is hidden afterwards.
        Assert.False(form.Visible);
    }
}
