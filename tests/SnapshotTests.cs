using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZenviTo;
using ZenviTo.Controls;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;
using static PageExportTests;

public class SnapshotTests
{
    // 编辑›页面快照 on the open project; returns the page surface of the window it opens, which is closed.
    static Control Snapshot(MainForm form)
    {
        Click(form, "页面快照_Click");
        Form frm = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "PageSnapshotFrm");
        Assert.Equal("页面快照 - 主页", frm.Text);
        Control surface = frm.Controls[0];
        frm.Controls.Remove(surface);
        frm.Close();
        return surface;
    }

    [Fact]
    public void SnapshotShowsPage1WithEachElementWhereThePageHasIt()
    {
        MainForm form = Ui.Start();
        try
        {
            NewProject("S");
            StaticVar.PProject.CreateNewPage(1, "主页", 1, 800, 480);
            PageWindow page = StaticVar.PProject.currPage;
            page.OperArea.背景色 = Color.Navy;
            page.OperArea.背景图 = new Bitmap(8, 8);
            Place<ECGButton>(page, 10, 10, 10);
            Place<ECGSwitch>(page, 11, 100, 10);
            Place<ECText>(page, 14, 200, 10);
            Place<ECTrackbar>(page, 15, 300, 10);
            Place<ECButton>(page, 16, 10, 100);
            Place<ECCheckBox>(page, 17, 100, 100);
            Place<ECListBox>(page, 18, 200, 100).列表集合 = new[] { "a", "b" };
            Place<ECRadio>(page, 20, 10, 250);
            Place<ECMedia>(page, 31, 400, 200);

            Control surface = Snapshot(form);
            Assert.Equal(new Size(800, 480), surface.Size);
            Assert.Equal(Color.Navy, surface.BackColor);
            Assert.NotNull(surface.BackgroundImage);
            Assert.Equal(page.ControlList.Count, surface.Controls.Count);
            foreach (ControlBase cb in page.ControlList)
            {
                Control c = surface.Controls[cb._ID.ToString()];
                Assert.Equal("ZenviTo.页面快照", c.GetType().Namespace);
                Assert.Equal(cb.pControl.Bounds, c.Bounds);
                Assert.NotSame(cb.pControl, c);
            }
        }
        finally { StaticVar.PProject.CloseProject(); form.Close(); }
    }

    [Fact]
    public void AnElementKindTheFactoryDoesNotDrawIsLeftOut()
    {
        MainForm form = Ui.Start();
        try
        {
            NewProject("S");
            StaticVar.PProject.CreateNewPage(1, "主页", 1, 800, 480);
            PageWindow page = StaticVar.PProject.currPage;
            ECButton button = Place<ECButton>(page, 16, 10, 10);
            Place<ECNText>(page, 21, 100, 10);

            Control surface = Snapshot(form);
            Assert.Equal(new[] { button._ID.ToString() }, surface.Controls.Cast<Control>().Select(c => c.Name));
        }
        finally { StaticVar.PProject.CloseProject(); form.Close(); }
    }
}
