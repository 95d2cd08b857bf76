using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using ZenviTo;
using ZenviTo.Controls;
using ZenviTo.Dialog;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;

public class PageExportTests
{
    /// <summary>A new project in a temporary folder, made as 新建项目 makes it once its dialog has said OK.</summary>
    internal static string NewProject(string name)
    {
        string dir = Path.Combine(Path.GetTempPath(), "issue8-" + Guid.NewGuid().ToString("N"));
        StaticVar.PProject.CloseProject();
        StaticVar.PProject.InitProject(name, dir, "800x480", "t", "1.0", 800, 480);
        StaticVar.PProject.CreateNewProject();
        StaticVar.solutionView.CreateProjectTree();
        return Path.Combine(dir, name);
    }

    /// <summary>Adds an element of the class to the current page by a toolbox pick and a click on the page, then moves it to (x, y).</summary>
    internal static T Place<T>(PageWindow page, byte cls, int x, int y) where T : ControlBase
    {
        StaticVar.controlView.siSelected = cls;
        page.OperArea.AddResControl();
        T cb = (T)page.ControlList.Last();
        cb.pControl.Location = new Point(x, y);
        return cb;
    }

    internal static void Click(MainForm form, string handler)
    {
        typeof(MainForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
    }

    // 导入 pressed in the 导入页面 dialog with the file typed in; returns the boxes it shows. The handler is run
    // on its own, as a box shown from inside a box's answer would not be answered.
    static string[] Import(string file)
    {
        ImportPages dialog = new ImportPages();
        dialog.Controls["textPath"].Text = file;
        return Ui.Answer(() => typeof(ImportPages).GetMethod("btnImport_Click", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(dialog, new object[] { null, EventArgs.Empty }), new[] { DialogResult.OK });
    }

    static string Export(MainForm form, string prj)
    {
        string[] boxes = Ui.Answer(() => Click(form, "导出页面_Click"), new[] { DialogResult.OK, DialogResult.OK },
            f => { if (f is SavePages) ((Button)f.Controls["btnOK"]).PerformClick(); });
        Assert.Contains("保存当前页完成!", boxes[1]);
        return Path.Combine(prj, "PageImage", "主页.xml");
    }

    [Fact]
    public void ExportedPageImportsIntoAnotherProjectWithItsElementsAndPictures()
    {
        MainForm form = Ui.Start();
        try
        {
            string a = NewProject("A");
            StaticVar.PProject.CreateNewPage(1, "主页", 1, 800, 480);
            PageWindow page = StaticVar.PProject.currPage;
            page.OperArea.背景图 = new Bitmap(8, 8);
            Place<ECGButton>(page, 10, 30, 40).图片 = new Bitmap(4, 4);
            Place<ECButton>(page, 16, 200, 40);
            string file = Export(form, a);

            NewProject("B");
            Assert.Empty(Import(file));
            PageWindow got = StaticVar.PProject.pageList.Single(p => p.ID == 1);
            Assert.Equal("主页", got.OperArea.名称);
            Assert.NotNull(got.OperArea.背景图);
            Assert.Equal(new[] { 10, 16 }, got.ControlList.Select(c => (int)c._Class));
            Assert.NotNull(((ECGButton)got.ControlList[0]).图片);
            Assert.Equal(new Point(200, 40), got.ControlList[1].pControl.Location);
        }
        finally { StaticVar.PProject.CloseProject(); form.Close(); }
    }

    [Theory]
    [InlineData("1", "主页")]     // imported again: its ID and name are both used
    [InlineData("5", "主页")]     // a free ID with a used name
    public void ImportOfAPageWhoseIDOrNameIsUsedIsRefused(string id, string name)
    {
        MainForm form = Ui.Start();
        try
        {
            string a = NewProject("A");
            StaticVar.PProject.CreateNewPage(1, "主页", 1, 800, 480);
            Place<ECButton>(StaticVar.PProject.currPage, 16, 10, 10);
            string file = Export(form, a);
            File.WriteAllText(file, File.ReadAllText(file).Replace("ID=\"1\"", "ID=\"" + id + "\"").Replace("名称=\"主页\"", "名称=\"" + name + "\""));

            string[] boxes = Import(file);
            Assert.Contains("不能导入", boxes[0]);
            Assert.Equal(2, StaticVar.PProject.pageList.Count);
        }
        finally { StaticVar.PProject.CloseProject(); form.Close(); }
    }
}
