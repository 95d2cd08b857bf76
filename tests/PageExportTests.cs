using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using ZenviTo.Controls;
using ZenviTo.Dialog;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;
using static Editor;

public class PageExportTests
{
    // 导入 pressed in the 导入页面 dialog with the file typed in; returns the boxes it shows. The handler is run
    // on its own, as a box shown from inside a box's answer would not be answered.
    static string[] Import(string file)
    {
        ImportPages dialog = new ImportPages();
        dialog.Controls["textPath"].Text = file;
        return Ui.Answer(() => Ui.Click(dialog, "btnImport_Click"), new[] { DialogResult.OK });
    }

    static string Export(Editor ed)
    {
        string[] boxes = Ui.Answer(() => ed.Menu("导出页面_Click"), new[] { DialogResult.OK, DialogResult.OK },
            f => { if (f is SavePages) ((Button)f.Controls["btnOK"]).PerformClick(); });
        Assert.Contains("保存当前页完成!", boxes[1]);
        return Path.Combine(Folder, "PageImage", "主页.xml");
    }

    [Fact]
    public void ExportedPageImportsIntoAnotherProjectWithItsElementsAndPictures()
    {
        using (Editor ed = new Editor("主页"))
        {
            Page.OperArea.背景图 = new Bitmap(8, 8);
            ((ECGButton)Place(10, 30, 40)).图片 = new Bitmap(4, 4);
            Place(16, 200, 40);
            string file = Export(ed);

            ed.NewProject("B");
            Assert.Empty(Import(file));
            PageWindow got = StaticVar.PProject.pageList.Single(p => p.ID == 1);
            Assert.Equal("主页", got.OperArea.名称);
            Assert.NotNull(got.OperArea.背景图);
            Assert.Equal(new[] { 10, 16 }, got.ControlList.Select(c => (int)c._Class));
            Assert.NotNull(((ECGButton)got.ControlList[0]).图片);
            Assert.Equal(new Point(200, 40), got.ControlList[1].pControl.Location);
        }
    }

    [Theory]
    [InlineData("1", "主页")]     // imported again: its ID and name are both used
    [InlineData("5", "主页")]     // a free ID with a used name
    public void ImportOfAPageWhoseIDOrNameIsUsedIsRefused(string id, string name)
    {
        using (Editor ed = new Editor("主页"))
        {
            Place(16, 10, 10);
            string file = Export(ed);
            File.WriteAllText(file, File.ReadAllText(file).Replace("ID=\"1\"", "ID=\"" + id + "\"").Replace("名称=\"主页\"", "名称=\"" + name + "\""));

            string[] boxes = Import(file);
            Assert.Contains("不能导入", boxes[0]);
            Assert.Equal(2, StaticVar.PProject.pageList.Count);
        }
    }
}
