/*
 * Drives the editor through placed elements, keys and menu handlers to check what one undo step
 * captures and brings back, and the results of the 格式 items. ThreeSelected places three elements
 * at known bounds and selects them all. Bounds flattens their geometry so that a whole layout
 * compares as one array. After an undo, the tests read the elements back from Page.ControlList
 * rather than from the array they placed. The undo and redo buttons, StaticVar.repeal and
 * StaticVar.repeat, are checked to follow the two stacks.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZenviTo.Controls;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;
using static Editor;
using static Ui;

/// <summary>The rules under the jobs: what one undo step holds and restores, and the 格式 arithmetic.</summary>
public class UndoAndFormatTests
{
    /// <summary>
    /// Code 16 places the elements that the step test later finds as 普通按钮1..3, and the sizes are
    /// set only after placing. The caller must already have an Editor open, since Place and Key act
    /// on its current page.
    /// </summary>
    static ControlBase[] ThreeSelected()
    {
        ControlBase[] all = { Place(16, 10, 10), Place(16, 100, 60), Place(16, 200, 150) };
        all[0].pControl.Size = new Size(50, 40);
        all[1].pControl.Size = new Size(80, 50);
        all[2].pControl.Size = new Size(60, 60);
        // Ctrl+A puts all three into P.SelectList, which is the list the 格式 handlers act on and
        // the one the backwards case reverses.
        Key(Keys.Control | Keys.A);
        return all;
    }

    static int[] Bounds(ControlBase[] all)
    {
        // Four numbers per element in Left, Top, Width, Height order, so a, b and c give the
        // twelve numbers laid out in each InlineData row.
        return all.SelectMany(c => new[] { c.pControl.Left, c.pControl.Top, c.pControl.Width, c.pControl.Height }).ToArray();
    }

    /// <summary>Each 格式 item on a,b,c (50x40 at 10,10; 80x50 at 100,60; 60x60 at 200,150), and its undo; the spacings
    /// keep the order on the page whatever the order of selection.</summary>
    [Theory]
    [InlineData("左对齐_Click", new[] { 10, 10, 50, 40, 10, 60, 80, 50, 10, 150, 60, 60 })]
    [InlineData("右对齐_Click", new[] { 210, 10, 50, 40, 180, 60, 80, 50, 200, 150, 60, 60 })]
    [InlineData("顶端对齐_Click", new[] { 10, 10, 50, 40, 100, 10, 80, 50, 200, 10, 60, 60 })]
    [InlineData("底端对齐_Click", new[] { 10, 170, 50, 40, 100, 160, 80, 50, 200, 150, 60, 60 })]
    [InlineData("宽度_Click", new[] { 10, 10, 50, 40, 100, 60, 50, 50, 200, 150, 50, 60 })]
    [InlineData("高度_Click", new[] { 10, 10, 50, 40, 100, 60, 80, 40, 200, 150, 60, 40 })]
    [InlineData("两者_Click", new[] { 10, 10, 50, 40, 100, 60, 50, 40, 200, 150, 50, 40 })]
    [InlineData("水平间距_Click", new[] { 10, 10, 50, 40, 90, 60, 80, 50, 200, 150, 60, 60 })]
    [InlineData("垂直间距_Click", new[] { 10, 10, 50, 40, 100, 75, 80, 50, 200, 150, 60, 60 })]
    [InlineData("水平间距_Click", new[] { 10, 10, 50, 40, 90, 60, 80, 50, 200, 150, 60, 60 }, true)]
    [InlineData("垂直间距_Click", new[] { 10, 10, 50, 40, 100, 75, 80, 50, 200, 150, 60, 60 }, true)]
    [InlineData("垂直对齐_Click", new[] { 375, 10, 50, 40, 360, 60, 80, 50, 370, 150, 60, 60 })]
    [InlineData("水平对齐_Click", new[] { 10, 220, 50, 40, 100, 215, 80, 50, 200, 210, 60, 60 })]
    [InlineData("垂直对齐2_Click", new[] { 10, 10, 50, 40, -5, 60, 80, 50, 5, 150, 60, 60 })]
    [InlineData("水平对齐2_Click", new[] { 10, 10, 50, 40, 100, 5, 80, 50, 200, 0, 60, 60 })]
    public void FormatMenuArithmeticAndItsUndo(string handler, int[] expected, bool selectedBackwards = false)
    {
        // Worked examples: 右对齐 moves every right edge to 260 (210+50, 180+80, 200+60). 水平间距 keeps
        // a and c and sets b to 90, so both gaps are 30 (60 to 90, 170 to 200). 垂直对齐 puts every
        // horizontal centre at 400 (375+25, 360+40, 370+30). 垂直对齐2 instead lines them up on a's
        // centre, 35 (-5+40, 5+30).
        using (Editor ed = new Editor())
        {
            ControlBase[] all = ThreeSelected();
            // The backwards rows expect the same bounds as the forward ones, so the spacing must
            // follow the positions on the page and not the selection order.
            if (selectedBackwards)
                P.SelectList.Reverse();
            int[] before = Bounds(all);
            ed.Menu(handler);
            Assert.Equal(expected, Bounds(all));
            // toolStripButton17 is the undo button, and one click must take back the whole 格式
            // action, so all twelve numbers return to before.
            Get<ToolStripButton>(ed.Form, "toolStripButton17").PerformClick();
            Assert.Equal(before, Bounds(Page.ControlList.ToArray()));
        }
    }

    /// <summary>Magnify and Reduce scale the font of a graphic button, a switch and a label in its own typeface.</summary>
    [Theory]
    [InlineData(10)]
    [InlineData(11)]
    [InlineData(13)]
    public void MagnifyAndReduceKeepTheTypeface(int code)
    {
        using (Editor ed = new Editor())
        {
            // Codes 10, 11 and 13 each place an element with a 字体 property, which is reached by
            // reflection because the test does not name the element's type.
            ControlBase c = Place(code, 10, 10);
            System.Reflection.PropertyInfo font = c.GetType().GetProperty("字体");
            font.SetValue(c, new Font("DejaVu Serif", 10));
            // Magnify(2) doubles and Reduce(4) quarters the size, 10 → 20 → 5, while the family
            // name must survive both.
            c.Magnify(2);
            Font f = (Font)font.GetValue(c);
            Assert.Equal("DejaVu Serif 20", f.Name + " " + f.Size);
            c.Reduce(4);
            f = (Font)font.GetValue(c);
            Assert.Equal("DejaVu Serif 5", f.Name + " " + f.Size);
        }
    }

    [Fact]
    public void StepRestoresPageElementsOrderFlagsAndEvents()
    {
        using (Editor ed = new Editor())
        {
            ControlBase[] all = ThreeSelected();
            // Flags, an event and a page colour are set before the step, so the restore shows that
            // they are copied along with the positions.
            all[0].bLocked = all[1].bShowID = true;
            all[2].eventList.Add(new EventBase { ID = 1, eventName = "按下", eventData = "a=1" });
            Page.OperArea.背景色 = Color.Red;
            P.pageOperate.UndoAdd();
            PageWindow step = P.pageOperate.UndoStack.Peek();
            // The step is its own page object, kept out of P.pageList, and its elements hang on
            // the step's own OperPanel rather than the live one.
            Assert.DoesNotContain(step, P.pageList);
            Assert.Same(step.OperArea.OperPanel, step.ControlList[0].pControl.Parent);
            Page.OperArea.背景色 = Color.Blue;
            // This change after the step must not reach it: the restore below still has to show
            // a=1.
            all[2].eventList[0].eventData = "changed";
            // Delete pushes a second step. The first Ctrl+Z undoes the delete and the second
            // brings back the explicit step with its red background.
            Key(Keys.Delete);
            Key(Keys.Control | Keys.Z);
            Key(Keys.Control | Keys.Z);
            Assert.Equal(Color.Red, Page.OperArea.背景色);
            ControlBase[] back = Page.ControlList.ToArray();
            Assert.Equal(new[] { "普通按钮1", "普通按钮2", "普通按钮3" }, back.Select(c => c.名称));
            Assert.Equal(new[] { 10, 10, 50, 40, 100, 60, 80, 50, 200, 150, 60, 60 }, Bounds(back));
            Assert.True(back[0].bLocked && back[1].bShowID);
            Assert.Equal("a=1", back[2].eventList.Last().eventData);
            Assert.All(back, c => Assert.Same(Page, c.OwverPage));
            Assert.Empty(P.SelectList);
            // Two redos walk forward again to the state after Delete: no elements and a blue
            // background.
            Key(Keys.Control | Keys.Y);
            Key(Keys.Control | Keys.Y);
            Assert.Empty(Page.ControlList);
            Assert.Equal(Color.Blue, Page.OperArea.背景色);
        }
    }

    [Fact]
    public void PlainClickKeepsRedoAKeptEditDropsItAndButtonsFollow()
    {
        using (Editor ed = new Editor())
        {
            // Placing pushes a step, so repeal turns on while repeat stays off until something is
            // undone.
            Place(16, 10, 10);
            Assert.True(StaticVar.repeal.Enabled);
            Assert.False(StaticVar.repeat.Enabled);
            Place(16, 100, 10);
            ed.Menu("撤销_Click");
            ControlBase a = Page.ControlList.Single();
            // A bare click that moves nothing records no step. The undo stack still holds only the
            // first placement, and redo stays available.
            Click(a);
            Assert.Single(P.pageOperate.UndoStack);
            Assert.True(StaticVar.repeat.Enabled);
            ed.Menu("重做_Click");
            Assert.Equal(2, Page.ControlList.Count);
            ed.Menu("撤销_Click");
            a = Page.ControlList.Single();
            Click(a);
            // Dragging by 10,10 is a kept edit, so it clears the redo stack. 重做 then changes
            // nothing and repeat turns off.
            Drag(a, 10, 10);
            ed.Menu("重做_Click");
            Assert.Single(Page.ControlList);
            Assert.False(StaticVar.repeat.Enabled);
            ed.Menu("撤销_Click");
            // These two undos take back the drag and the first placement, which empties the undo
            // stack and turns repeal off.
            ed.Menu("撤销_Click");
            Assert.Empty(Page.ControlList);
            Assert.False(StaticVar.repeal.Enabled);
            // An undo on an empty stack must return without throwing, since an exception would
            // fail the test.
            ed.Menu("撤销_Click");
        }
    }

    [Fact]
    public void UndoOfCutShowsTheElementsAgain()
    {
        using (Editor ed = new Editor())
        {
            ControlBase a = Place(16, 10, 10);
            Click(a);
            // MainForm.Clip cuts the selected element off the page. Undo must bring it back
            // visible, enabled and parented to the page's OperPanel.
            ZenviTo.MainForm.Clip();
            Assert.Empty(Page.ControlList);
            ed.Menu("撤销_Click");
            ControlBase back = Page.ControlList.Single();
            Assert.True(back.pControl.Visible && back.pControl.Enabled);
            Assert.Same(Page.OperArea.OperPanel, back.pControl.Parent);
        }
    }

    [Fact]
    public void UndoAndRedoKeepTheSizeOfSmallPicturesAndGraphicButtons()
    {
        using (Editor ed = new Editor())
        {
            // Code 12 and code 10 get sizes after placing. Undoing and redoing the third placement
            // must leave them at 50x40 and 44x42.
            Place(12, 10, 10).pControl.Size = new Size(50, 40);
            Place(10, 100, 10).pControl.Size = new Size(44, 42);
            Place(16, 200, 10);
            ed.Menu("撤销_Click");
            Assert.Equal(new[] { 10, 10, 50, 40, 100, 10, 44, 42 }, Bounds(Page.ControlList.ToArray()));
            ed.Menu("重做_Click");
            Assert.Equal(new[] { 10, 10, 50, 40, 100, 10, 44, 42 }, Bounds(Page.ControlList.Take(2).ToArray()));
        }
    }

    [Fact]
    public void CloseEmptiesBothStacks()
    {
        using (Editor ed = new Editor())
        {
            Place(16, 10, 10);
            ed.Menu("撤销_Click");
            Place(16, 10, 10);
            // 关闭项目 must clear both stacks and turn off both buttons, whatever earlier undos and
            // placements left in them.
            ed.Menu("关闭项目_Click");
            Assert.Empty(P.pageOperate.UndoStack);
            Assert.Empty(P.pageOperate.RedoStack);
            Assert.False(StaticVar.repeal.Enabled || StaticVar.repeat.Enabled);
            // No current page: nothing to copy.
            P.pageOperate.UndoAdd();
            Assert.Empty(P.pageOperate.UndoStack);
        }
    }
}
