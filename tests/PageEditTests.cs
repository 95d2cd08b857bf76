/*
 * Exercises page and element editing through the menu items, tree handlers, key presses and mouse
 * handlers the user reaches, then checks the project's page list, selection list, undo stack, tree
 * and property grid. The tests cover adding pages, the system window, deleting with undo and redo,
 * each element class and the page kind it needs, selecting, moving and resizing, locking, cut,
 * copy and paste across pages, the page menu, z-order, and saving and reopening. Every test opens
 * its own Editor and disposes it at the end, so no state carries over.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZenviTo;
using ZenviTo.Controls;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;
using static Editor;
using static Ui;

/// <summary>The page-editing jobs, each run through the handlers the user reaches.</summary>
public class PageEditTests
{
    [Theory]
    [InlineData("页面", 1)]
    [InlineData("子页", 2)]
    [InlineData("弹出页", 3)]
    public void AddPageFromEditMenu(string item, int cls)
    {
        // Each menu item adds one page class, 页面 1, 子页 2, 弹出页 3; the new page takes ID 2, after
        // p1.
        using (Editor ed = new Editor())
        {
            ToolStripMenuItem menu = Get<ToolStripMenuItem>(ed.Form, item);
            Ui.Answer(() => menu.PerformClick(), new[] { DialogResult.OK }, f =>
            {
                // Inside the dialog callback the name box is filled and OK pressed.
                f.Controls.Find("textPageName", true)[0].Text = "new";
                ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
            });
            Assert.Equal("new", Page.OperArea.名称);
            Assert.Equal(cls, Page.OperArea._Class);
            Assert.Equal(2, Page.ID);
            // The new page is docked in the main form's panel and listed in the project.
            Assert.Same(ed.Form.dockPanel, Page.DockPanel);
            Assert.Contains(P.pageList, p => p == Page);
        }
    }

    /// <summary>添加页 in the project tree: a group's node or a page's node gives the class; any other node, or none, adds nothing.</summary>
    [Theory]
    [InlineData("弹出页", 3)]
    [InlineData("p1", 1)]
    [InlineData("页面数据", 0)]
    [InlineData(null, 0)]
    public void AddPageFromTheProjectTree(string node, int cls)
    {
        using (Editor ed = new Editor())
        {
            // When the case gives no node, the tree's selection is set to null.
            Get<TreeView>(StaticVar.solutionView, "prjTree").SelectedNode = node == null ? null : ed.TreeNodes(node).Single();
            string[] dialogs = Ui.Answer(() => Ui.Click(StaticVar.solutionView, "添加页ToolStripMenuItem_Click"), new[] { DialogResult.OK }, f =>
            {
                f.Controls.Find("textPageName", true)[0].Text = "new";
                ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
            });
            // Only a group node or a page node opens the dialog; with 页面数据 or no selection none
            // opens and p1, class 1, stays current.
            Assert.Equal(cls > 0 ? 1 : 0, dialogs.Length);
            Assert.Equal(cls > 0 ? "new" : "p1", Page.OperArea.名称);
            Assert.Equal(cls > 0 ? cls : 1, Page.OperArea._Class);
        }
    }

    [Fact]
    public void AddPageRefusesAUsedNameAndStaysOpen()
    {
        using (Editor ed = new Editor())
        {
            ToolStripMenuItem menu = Get<ToolStripMenuItem>(ed.Form, "页面");
            string[] refused = null;
            int shown = 0;
            // The first round answers None: the used name p1 is refused and the dialog stays open
            // for a second round that gives OK.
            string[] dialogs = Ui.Answer(() => menu.PerformClick(), new[] { DialogResult.None, DialogResult.OK }, f =>
            {
                // shown counts the rounds; round one types the taken name p1, round two a new
                // name.
                f.Controls.Find("textPageName", true)[0].Text = ++shown == 1 ? "p1" : "new";
                Button ok = (Button)f.Controls.Find("btnOK", true)[0];
                // The refusal comes as a message box of its own, whose text is captured in
                // refused.
                if (shown == 1)
                    refused = Ui.Answer(() => ok.PerformClick(), new[] { DialogResult.OK });
                else
                    ok.PerformClick();
            });
            Assert.Contains("页名名称已经使用", refused.Single());
            // Two dialog rounds were shown before the page was added.
            Assert.Equal(2, dialogs.Length);
            Assert.Equal("new", Page.OperArea.名称);
        }
    }

    [Fact]
    public void SystemWindowAndTreeOpenTheirPage()
    {
        using (Editor ed = new Editor())
        {
            PageWindow page = Page;
            // The system window's page, ID 0, becomes current and visible.
            ed.Menu("系统窗口_Click");
            Assert.Equal(0, Page.ID);
            Assert.True(Page.Visible);
            // A double-click on the page's node in the tree brings it back as the current page.
            TreeView tree = Get<TreeView>(StaticVar.solutionView, "prjTree");
            // Page nodes sit two levels below the root nodes, so two SelectMany steps reach p1.
            TreeNode node = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).SelectMany(n => n.Nodes.Cast<TreeNode>())
                .First(n => n.Text == "p1");
            // The handler is called with left double-click arguments, as the tree would raise it.
            Call(StaticVar.solutionView, "prjTree_NodeMouseDoubleClick", tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0));
            Assert.Same(page, Page);
        }
    }

    [Fact]
    public void DeletePageThenUndoAndRedo()
    {
        using (Editor ed = new Editor())
        {
            ControlBase button = Place(16, 40, 50);
            // Deleting the current page p1 removes it from the page list and the tree.
            ed.Menu("删除页面_Click");
            Assert.DoesNotContain(P.pageList, p => p.ID == 1);
            Assert.Empty(ed.TreeNodes("p1"));
            ed.Menu("撤销_Click");
            Assert.Single(ed.TreeNodes("p1"));
            PageWindow back = P.pageList.Single(p => p.ID == 1);
            Assert.Same(back, Page);
            Assert.Equal("p1", back.OperArea.名称);
            // Undo rebuilds the page with its button at the same place and docks it again.
            Assert.Equal(new Point(40, 50), back.ControlList.Single().pControl.Location);
            Assert.Same(ed.Form.dockPanel, back.DockPanel);
            ed.Menu("重做_Click");
            Assert.DoesNotContain(P.pageList, p => p.ID == 1);
            Assert.Empty(ed.TreeNodes("p1"));
        }
    }

    /// <summary>Classes 4-32 go on pages only, 201-206 on the system page only; the toolbox returns to the pointer.</summary>
    [Theory]
    [InlineData(4, typeof(ECPanel), "页容器1", false)]
    [InlineData(10, typeof(ECGButton), "图形按钮1", false)]
    [InlineData(11, typeof(ECGSwitch), "开关按钮1", false)]
    [InlineData(12, typeof(ECImage), "图片1", false)]
    [InlineData(13, typeof(ECLabel), "标签1", false)]
    [InlineData(14, typeof(ECText), "输入框1", false)]
    [InlineData(15, typeof(ECTrackbar), "滑动条1", false)]
    [InlineData(16, typeof(ECButton), "普通按钮1", false)]
    [InlineData(17, typeof(ECCheckBox), "选择开关1", false)]
    [InlineData(18, typeof(ECListBox), "列表框1", false)]
    [InlineData(19, typeof(ECComboBox), "下拉框1", false)]
    [InlineData(20, typeof(ECRadio), "单选开关1", false)]
    [InlineData(21, typeof(ECNText), "数字输入1", false)]
    [InlineData(31, typeof(ECMedia), "媒体1", false)]
    [InlineData(32, typeof(ECBrowser), "网页1", false)]
    [InlineData(201, typeof(ECTimer), "定时1", true)]
    [InlineData(202, typeof(ECImageList), "图集1", true)]
    [InlineData(203, typeof(ECNumber), "数字1", true)]
    [InlineData(204, typeof(ECString), "文本1", true)]
    [InlineData(205, typeof(ECFunction), "事件1", true)]
    [InlineData(206, typeof(ECTask), "任务1", true)]
    public void PlaceFromToolboxOnTheRightPageKind(int code, Type type, string name, bool system)
    {
        using (Editor ed = new Editor())
        {
            // A system class placed on an ordinary page gives null, so that is tried before the
            // system window is opened.
            if (system)
            {
                Assert.Null(Place(code, 30, 40));
                ed.Menu("系统窗口_Click");
            }
            else
            {
                // A page class is refused on the system page; then the menu item is used again and
                // page 1 is opened through a tree node tagged 1.
                ed.Menu("系统窗口_Click");
                Assert.Null(Place(code, 30, 40));
                ed.Menu("系统窗口_Click");
                Call(StaticVar.solutionView, "prjTree_NodeMouseDoubleClick", null,
                    new TreeNodeMouseClickEventArgs(new TreeNode { Tag = (byte)1 }, MouseButtons.Left, 2, 0, 0));
            }
            ControlBase c = Place(code, 30, 40);
            Assert.IsType(type, c);
            Assert.Equal(name, c.名称);
            Assert.Equal(new Point(30, 40), c.pControl.Location);
            Assert.Same(Page.OperArea.OperPanel, c.pControl.Parent);
            Assert.Equal(-1, StaticVar.controlView.siSelected);
            // Undo and redo copy the element through its class's Clone.
            ed.Menu("撤销_Click");
            Assert.Empty(Page.ControlList);
            ed.Menu("重做_Click");
            Assert.IsType(type, Page.ControlList.Single());
            Assert.Equal(new Point(30, 40), Page.ControlList.Single().pControl.Location);
            // A plain click adds no step; a drag of the right edge adds one, which gives the old bounds back.
            c = Page.ControlList.Single();
            Rectangle bounds = c.pControl.Bounds;
            // The undo stack size is read before the click, to show the click adds no step.
            int steps = P.pageOperate.UndoStack.Count;
            Click(c);
            Assert.Equal(steps, P.pageOperate.UndoStack.Count);
            // The drag starts at the element's right edge, halfway down.
            Drag(c, 21, 0, c.pControl.Width - 1, c.pControl.Height / 2);
            ed.Menu("撤销_Click");
            // One undo restores the bounds from before the drag.
            Assert.Equal(bounds, Page.ControlList.Single().pControl.Bounds);
        }
    }

    [Fact]
    public void SelectByClickCtrlClickBandAllAndEscape()
    {
        using (Editor ed = new Editor())
        {
            ControlBase a = Place(16, 10, 10), b = Place(16, 100, 10), c = Place(16, 200, 200);
            Click(a);
            Assert.Same(a, StaticVar.propertyView.propertyGrid1.SelectedObject);
            // The second click passes true, so a stays selected and b is added; the grid then
            // shows both.
            Click(b, true);
            Assert.Equal(new[] { a, b }, P.SelectList);
            Assert.Equal(new object[] { a, b }, StaticVar.propertyView.propertyGrid1.SelectedObjects);
            // The band selects what has its top-left corner inside it.
            Call(Page.OperArea, "OperPanel_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 150, 150, 0));
            Call(Page.OperArea, "OperPanel_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 300, 300, 0));
            Assert.Equal(new[] { c }, P.SelectList);
            Assert.False(a.bSelected);
            // Ctrl+A selects all three; Esc then clears the list and each element's flag.
            Key(Keys.Control | Keys.A);
            Assert.Equal(3, P.SelectList.Count);
            Key(Keys.Escape);
            Assert.Empty(P.SelectList);
            Assert.False(c.bSelected);
            // Another page made current takes no selection over; 删除 there leaves this page's elements.
            PageWindow first = Page;
            Key(Keys.Control | Keys.A);
            // Making p2 current clears the selection taken on page 1.
            P.CreateNewPage(2, "p2", 1, 800, 480);
            Page.Show(ed.Form.dockPanel);
            Assert.Empty(P.SelectList);
            Assert.False(c.bSelected);
            // Nothing is selected on p2, so 删除 leaves page 1's three elements in their order.
            ed.Menu("删除_Click");
            Assert.Equal(new[] { a, b, c }, first.ControlList);
            // Esc in a tool window while no page is current (a project just opened) does nothing.
            P.currPage = null;
            StaticVar.solutionView.ProcessCmdKey(new Message(), Keys.Escape);
        }
    }

    [Fact]
    public void MoveAndResizeWithMouseAndKeys()
    {
        using (Editor ed = new Editor())
        {
            ControlBase a = Place(16, 10, 10);
            Size size = a.pControl.Size;
            Click(a);
            // A drag of (20, 30) from (10, 10) moves the button to (30, 40).
            Drag(a, 20, 30);
            Assert.Equal(new Point(30, 40), a.pControl.Location);
            // Ctrl with an arrow moves by one pixel: right then up gives (31, 39).
            Key(Keys.Control | Keys.Right);
            Key(Keys.Control | Keys.Up);
            Assert.Equal(new Point(31, 39), a.pControl.Location);
            // Shift with an arrow resizes by one pixel: right and down each add 1 to the size.
            Key(Keys.Shift | Keys.Right);
            Key(Keys.Shift | Keys.Down);
            Assert.Equal(size + new Size(1, 1), a.pControl.Size);
        }
    }

    /// <summary>A key pressed in a control as the message loop hands it on: to the command keys of the control's windows, then, unless one took it, to the control.</summary>
    static void Press(Control c, Keys key)
    {
        Message msg = Message.Create(c.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
        // PreProcessMessage returns true when a command-key handler took the key; only otherwise
        // is the protected WndProc invoked through reflection.
        if (!c.PreProcessMessage(ref msg))
            typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(c, new object[] { msg });
    }

    [Fact]
    public void ToolWindowsLeaveTheirKeysToTheirControls()
    {
        using (Editor ed = new Editor())
        {
            Click(Place(16, 10, 10));
            TreeView tree = Get<TreeView>(StaticVar.solutionView, "prjTree");
            tree.SelectedNode = ed.TreeNodes("项目信息").Single();
            // Down moves the selection from 项目信息 to the next node, 页面数据, so the arrow reached the
            // tree.
            Press(tree, Keys.Down);
            Assert.Equal("页面数据", tree.SelectedNode.Text);
            // The page's own keys still act from a tool window.
            Press(tree, Keys.Escape);
            Assert.Empty(P.SelectList);
        }
    }

    [Theory]
    [InlineData(10)]
    public void PropertyGridShowsAndEditsTheSelection(int code)
    {
        using (Editor ed = new Editor())
        {
            ControlBase a = Place(code, 10, 10);
            Click(a);
            PropertyGrid grid = StaticVar.propertyView.propertyGrid1;
            GridItem root = grid.SelectedGridItem;
            while (root.Parent != null) root = root.Parent;
            var items = root.GridItems.Cast<GridItem>().SelectMany(g => g.GridItems.Cast<GridItem>()).ToList();
            // The width is set through the grid item's property descriptor, the path a grid edit
            // takes, and reaches the control's Width.
            items.First(g => g.Label == "宽度").PropertyDescriptor.SetValue(grid.SelectedObject, 123);
            Assert.Equal(123, a.pControl.Width);
            // Mono's grid drops a category named as one of its properties; the picture must still be there.
            Assert.Contains(items, g => g.Label == "图片");
            // Keys reach the grid's editors: the window is not a ToolWindow, which takes every key.
            Assert.IsNotType<ZenviTo.浮动窗体.ToolWindow>(StaticVar.propertyView);
        }
    }

    [Fact]
    public void LockAndShowIdFlagTheSelection()
    {
        using (Editor ed = new Editor())
        {
            ECButton a = (ECButton)Place(16, 10, 10), b = (ECButton)Place(16, 100, 10);
            Key(Keys.Control | Keys.A);
            // Both menu items act on the whole selection made by Ctrl+A.
            ed.Menu("锁定_Click");
            ed.Menu("显示标号_Click");
            Assert.True(a.bLocked && b.bLocked && a.bShowID && b.bShowID);
            // A locked element keeps its place when the group is dragged.
            Drag(a, 20, 20);
            Assert.Equal(new Point(100, 10), b.pControl.Location);
        }
    }

    [Fact]
    public void CutCopyPasteAndDelete()
    {
        using (Editor ed = new Editor())
        {
            ControlBase a = Place(16, 10, 10);
            Click(a);
            // Copy and paste on the same page give the copy ID 2.
            Key(Keys.Control | Keys.C);
            Key(Keys.Control | Keys.V);
            Assert.Equal(2, Page.ControlList.Count);
            Assert.Equal(2, Page.ControlList[1]._ID);
            // Delete key, then Ctrl+D, then the menu: each removes the selection.
            Key(Keys.Delete);
            Assert.Single(Page.ControlList);
            Click(a);
            ed.Menu("剪切_Click");
            Assert.Empty(Page.ControlList);
            // Pasted on another page, the cut element leaves its own.
            P.CreateNewPage(2, "p2", 1, 800, 480);
            Page.Show(ed.Form.dockPanel);
            // The cut element is pasted on p2 under its old name, while the original's control is
            // disposed and gone from page 1.
            ed.Menu("粘贴_Click");
            Assert.Equal("普通按钮1", Page.ControlList.Single().名称);
            Assert.True(a.pControl.IsDisposed);
            Assert.DoesNotContain(a, P.pageList.Single(pg => pg.OperArea.ID == 1).ControlList);
            // A second paste copies the first one's copy.
            Assert.DoesNotContain(P.CopyList, c => c.pControl.IsDisposed);
            ed.Menu("粘贴_Click");
            Assert.Equal(2, Page.ControlList.Count);
            Key(Keys.Control | Keys.A);
            // Ctrl+A then Ctrl+D deletes both pasted buttons.
            Key(Keys.Control | Keys.D);
            Assert.Empty(Page.ControlList);
            // The page menu: a cut element waits while a page takes none of its kind, then pastes twice.
            ControlBase b = Place(16, 10, 10);
            Click(b);
            // CutItems_Click is the page menu's cut, called on the operating area.
            Ui.Click(Page.OperArea, "CutItems_Click");
            ed.Menu("系统窗口_Click");
            // The system page takes no class 16, so this paste does nothing and the cut element's
            // control is kept.
            Ui.Click(Page.OperArea, "PasteItems_Click");
            Assert.False(b.pControl.IsDisposed);
            // Page 2 is opened through a tree node tagged 2, where both pastes succeed; only after
            // them is the original disposed.
            Call(StaticVar.solutionView, "prjTree_NodeMouseDoubleClick", null,
                new TreeNodeMouseClickEventArgs(new TreeNode { Tag = (byte)2 }, MouseButtons.Left, 2, 0, 0));
            Ui.Click(Page.OperArea, "PasteItems_Click");
            Ui.Click(Page.OperArea, "PasteItems_Click");
            Assert.Equal(2, Page.ControlList.Count);
            Assert.True(b.pControl.IsDisposed);
            Assert.DoesNotContain(P.CopyList, c => c.pControl.IsDisposed);
        }
    }

    /// <summary>A switch pasted on another page stays in its interlock group; a pasted 图集 has a list of its own.</summary>
    [Fact]
    public void PastedSwitchKeepsItsGroupAndPastedImageListItsOwnList()
    {
        using (Editor ed = new Editor())
        {
            ECGSwitch s = (ECGSwitch)Place(11, 10, 10);
            // The group is set before copying, so the paste on p2 can be checked against g1.
            s.组名 = "g1";
            Click(s);
            Key(Keys.Control | Keys.C);
            P.CreateNewPage(2, "p2", 1, 800, 480);
            Page.Show(ed.Form.dockPanel);
            Key(Keys.Control | Keys.V);
            Assert.Equal("g1", ((ECGSwitch)Page.ControlList.Single()).组名);
            ed.Menu("系统窗口_Click");
            ECImageList list = (ECImageList)Place(202, 10, 10);
            // A picture is set on the source list and then on the pasted list; the source's 图集
            // still has one entry, so the lists are not shared.
            list.图片 = new Bitmap(4, 4);
            Click(list);
            Key(Keys.Control | Keys.C);
            Key(Keys.Control | Keys.V);
            ((ECImageList)Page.ControlList.Last()).图片 = new Bitmap(4, 4);
            Assert.Single(list.图集);
        }
    }

    /// <summary>The page menu offers 清除图像 for a focused graphic button or switch until it loses the focus.</summary>
    [Theory]
    [InlineData(10)]
    [InlineData(11)]
    public void ClearImageItemLeavesThePageMenuWithTheFocus(int code)
    {
        using (Editor ed = new Editor())
        {
            ControlBase a = Place(code, 10, 10);
            int items = Page.OperArea.ppMenu.Items.Count;
            // The element takes the focus before the right-click, which adds one item to the page
            // menu.
            a.pControl.Focus();
            Call(a, "ppControl_MouseDown", a.pControl, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
            Assert.Equal(items + 1, Page.OperArea.ppMenu.Items.Count);
            // Leaving the element takes that item off again.
            Call(a, "ppControl_Leave", a.pControl, EventArgs.Empty);
            Assert.Equal(items, Page.OperArea.ppMenu.Items.Count);
        }
    }

    [Fact]
    public void SaveAndReopenBringsEveryElementBack()
    {
        using (Editor ed = new Editor())
        {
            // Each page class is placed at five and three times its code, so class 16 lands at
            // (80, 48) and no two share a spot.
            foreach (int code in new[] { 4, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 31, 32 })
                Place(code, code * 5, code * 3);
            ((ECGButton)Page.ControlList[1]).标题 = "Hello";
            Page.OperArea.背景色 = Color.Yellow;
            ed.Menu("系统窗口_Click");
            // System classes 201 to 206 go on the system page at x 60 to 360, y 20.
            foreach (int code in new[] { 201, 202, 203, 204, 205, 206 })
                Place(code, (code - 200) * 60, 20);
            // Each element becomes one string of page ID, name, class and location, for comparison
            // before and after.
            Func<string[]> elements = () => P.pageList.SelectMany(p => p.ControlList.Select(c => p.ID + c.名称 + c._Class + c.pControl.Location)).ToArray();
            string[] before = elements();
            // Saving shows a message box containing 保存成功.
            Assert.Contains("保存成功", Ui.Answer(() => ed.Menu("保存项目_Click"), new[] { DialogResult.OK })[0]);
            string folder = Folder;
            // Closing empties the page list, so the reopen has to rebuild every page.
            ed.Menu("关闭项目_Click");
            Assert.Empty(P.pageList);
            Ui.Answer(() => ed.Menu("开启项目_Click"), new[] { DialogResult.OK }, f =>
            {
                // The project is opened through the dialog with the saved folder typed in.
                f.Controls.Find("textPath", true)[0].Text = folder;
                ((Button)f.Controls.Find("btnOK", true)[0]).PerformClick();
            });
            // Both lists are sorted, so load order does not matter.
            Assert.Equal(before.OrderBy(x => x), elements().OrderBy(x => x));
            PageWindow main = P.pageList.Single(p => p.ID == 1);
            // ControlList[1] is the class-10 graphic button, the second one placed.
            Assert.Equal("Hello", ((ECGButton)main.ControlList[1]).标题);
            Assert.Equal(Color.Yellow.ToArgb(), main.OperArea.背景色.ToArgb());
        }
    }

    [Fact]
    public void OrderToFrontAndBack()
    {
        using (Editor ed = new Editor())
        {
            ControlBase a = Place(16, 10, 10), b = Place(16, 20, 20), c = Place(16, 30, 30);
            Click(a);
            // 置于顶层 moves a to the end of ControlList and to child index 0 of the panel, the front
            // of the WinForms z-order.
            ed.Menu("置于顶层_Click");
            Assert.Equal(new[] { b, c, a }, Page.ControlList);
            Assert.Equal(0, Page.OperArea.OperPanel.Controls.GetChildIndex(a.pControl));
            Click(c);
            // 置于底层 moves c to the start of the list.
            ed.Menu("置于底层_Click");
            Assert.Equal(new[] { c, b, a }, Page.ControlList);
            // One undo takes back only the last step, giving b, c, a again, named 普通按钮2, 普通按钮3 and
            // 普通按钮1.
            ed.Menu("撤销_Click");
            Assert.Equal(new[] { "普通按钮2", "普通按钮3", "普通按钮1" }, Page.ControlList.Select(x => x.名称));
        }
    }
}
