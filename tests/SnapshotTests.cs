/*
 * Checks the page snapshot window. The surface it builds from the current page must match the
 * page's size, colour and background, copy each drawn element's bounds onto a new control, keep
 * the designer's stacking order, and leave out kinds it doesn't draw. Snapshot opens the window
 * from the menu and detaches the surface before closing it, so the tests inspect a live control
 * after the form is gone.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZenviTo.Controls;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;
using static Editor;

public class SnapshotTests
{
    // 编辑›页面快照 on the open project; returns the page surface of the window it opens, which is closed.
    static Control Snapshot(Editor ed)
    {
        ed.Menu("页面快照_Click");
        Form frm = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "PageSnapshotFrm");
        Assert.Equal("页面快照 - 主页", frm.Text);
        // The surface is removed before Close, because closing a form shown modelessly disposes
        // its child controls.
        Control surface = frm.Controls[0];
        frm.Controls.Remove(surface);
        frm.Close();
        return surface;
    }

    [Fact]
    public void SnapshotShowsPage1WithEachElementWhereThePageHasIt()
    {
        using (Editor ed = new Editor(null))
        {
            // Page 1 (主页) holds one element of each kind ControlFactory draws; its page container shows sub page 2.
            StaticVar.PProject.CreateNewPage(2, "子页", 2, 200, 100);
            Place(16, 5, 5);
            StaticVar.PProject.CreateNewPage(1, "主页", 1, 800, 480);
            PageWindow page = StaticVar.PProject.currPage;
            page.OperArea.背景色 = Color.Navy;
            page.OperArea.背景图 = new Bitmap(8, 8);
            Place(10, 10, 10);
            Place(11, 100, 10);
            Place(14, 200, 10);
            Place(15, 300, 10);
            Place(16, 10, 100);
            Place(17, 100, 100);
            ((ECListBox)Place(18, 200, 100)).列表集合 = new[] { "a", "b" };
            Place(20, 10, 250);
            Place(31, 400, 200);
            ((ECImage)Place(12, 400, 10)).图片 = new Bitmap(Image.FromFile("RES/Android_Image/webview.jpg"));
            Place(13, 500, 10);
            Place(19, 600, 10);
            Place(32, 100, 300);
            ((ECPanel)Place(4, 600, 100)).子页 = 2;

            Control surface = Snapshot(ed);
            Assert.Equal(new Size(800, 480), surface.Size);
            Assert.Equal(Color.Navy, surface.BackColor);
            Assert.NotNull(surface.BackgroundImage);
            // Stacked as the designer stacks them: the last of the page's list in front.
            Assert.Equal(page.ControlList.Select(c => c._ID.ToString()).Reverse(), surface.Controls.Cast<Control>().Select(c => c.Name));
            foreach (ControlBase cb in page.ControlList)
            {
                Control c = surface.Controls[cb._ID.ToString()];
                // Kinds 13 and 4 come back as stock WinForms controls, and every other kind as a
                // 页面快照 control.
                Assert.Equal(cb._Class == 13 || cb._Class == 4 ? "System.Windows.Forms" : "ZenviTo.页面快照", c.GetType().Namespace);
                Assert.Equal(cb.pControl.Bounds, c.Bounds);
                // Each snapshot control is new; the editor's own control is never reused.
                Assert.NotSame(cb.pControl, c);
            }
            // The page container holds its sub page's element.
            Assert.Equal(new Rectangle(5, 5, 50, 50), surface.Controls[page.ControlList.Last()._ID.ToString()].Controls[0].Bounds);
        }
    }

    [Fact]
    public void AnElementKindTheFactoryDoesNotDrawIsLeftOut()
    {
        using (Editor ed = new Editor("主页"))
        {
            ControlBase button = Place(16, 10, 10);
            Place(21, 100, 10);

            Control surface = Snapshot(ed);
            // Only the first element appears; the second kind is absent from the surface.
            Assert.Equal(new[] { button._ID.ToString() }, surface.Controls.Cast<Control>().Select(c => c.Name));
        }
    }
}
