using System;
using System.Collections.Generic;
using ZenviTo.Controls;
using ZenviTo.DockWindow;

namespace ZenviTo.SystemPara
{
    /// <summary>
    /// Undo and redo of page edits. Each step is a standalone copy of a whole page (attributes, events and
    /// a clone of every element in list order), owned by the stack that holds it; the elements pop the
    /// step they pushed when a mouse-down moved nothing.
    /// </summary>
    public class PageOperate
    {
        public Stack<PageWindow> UndoStack = new Stack<PageWindow>();
        public Stack<PageWindow> RedoStack = new Stack<PageWindow>();
        /// <summary>Steps that stand for "this page did not exist" (the inverse of undoing a page delete).</summary>
        private List<PageWindow> absent = new List<PageWindow>();
        /// <summary>The last step UndoAdd pushed: while it is still on UndoStack, an edit was kept and redo is stale.</summary>
        private PageWindow lastAdd;

        /// <summary>
        /// Pushes one copy of the current page; nothing when there is no current page.
        /// </summary>
        public void UndoAdd()
        {
            PageWindow page = StaticVar.PProject.currPage;
            if (page == null || page.IsDisposed)
                return;
            DropStaleRedo();
            lastAdd = Snapshot(page);
            // An element that pops its step disposes it; the buttons then follow the stack.
            lastAdd.Disposed += delegate { SetButtons(); };
            UndoStack.Push(lastAdd);
            SetButtons();
        }

        public void UndoOperate()
        {
            Step(UndoStack, RedoStack);
        }

        public void RedoOperate()
        {
            Step(RedoStack, UndoStack);
        }

        /// <summary>
        /// Empties both stacks (CloseProject).
        /// </summary>
        public void reInit()
        {
            Clear(UndoStack);
            Clear(RedoStack);
            absent.Clear();
            lastAdd = null;
            SetButtons();
        }

        /// <summary>
        /// Takes the top step of from, pushes the page's present state onto to, and puts the page back as
        /// the step holds it.
        /// </summary>
        private void Step(Stack<PageWindow> from, Stack<PageWindow> to)
        {
            DropStaleRedo();
            lastAdd = null;
            if (from.Count > 0)
            {
                PageWindow step = from.Pop();
                PageWindow live = StaticVar.PProject.pageList.Find(p => p.ID == step.ID);
                to.Push(live != null ? Snapshot(live) : Marker(step.ID));
                StaticVar.PProject.SelectList.Clear();
                if (absent.Remove(step))
                {
                    step.Dispose();
                    if (live != null)
                    {
                        StaticVar.PProject.currPage = live;
                        StaticVar.PProject.DeleCurrPage();
                    }
                }
                else if (live != null)
                {
                    Restore(live, step);
                }
                else
                {
                    StaticVar.PProject.pageList.Add(step);
                    StaticVar.solutionView.AddOnePage(step.ID, step.OperArea._Class, step.OperArea.名称);
                    StaticVar.PProject.currPage = step;
                    if (StaticVar.mianForm != null)
                        step.Show(StaticVar.mianForm.dockPanel);
                    StaticVar.propertyView.propertyGrid1.SelectedObject = step.OperArea;
                }
            }
            SetButtons();
        }

        /// <summary>
        /// A standalone copy of page: not in pageList, not shown, with its own element clones.
        /// </summary>
        private PageWindow Snapshot(PageWindow page)
        {
            PageWindow snap = new PageWindow();
            snap.Clone(page);
            snap.OperArea.图标 = page.OperArea.图标;
            snap.OperArea.特效方向 = page.OperArea.特效方向;
            foreach (ControlBase src in page.ControlList)
            {
                ControlBase copy = NewControl(src._Class);
                if (copy == null)
                    continue;
                copy.Clone(snap, src);
                // Set after Clone: the coordinate setters skip moves while bLocked is set.
                copy.bLocked = src.bLocked;
                copy.bShowID = src.bShowID;
                copy.bShowValue = src.bShowValue;
            }
            return snap;
        }

        private PageWindow Marker(byte id)
        {
            PageWindow marker = new PageWindow();
            marker.ID = id;
            absent.Add(marker);
            return marker;
        }

        /// <summary>
        /// Puts step's attributes and elements into the live page, in place (docking, tree and pageList
        /// stay), and disposes the emptied step.
        /// </summary>
        private void Restore(PageWindow live, PageWindow step)
        {
            foreach (ControlBase c in live.ControlList)
            {
                live.OperArea.OperPanel.Controls.Remove(c.pControl);
                // Paste still clones from what was copied.
                if (!StaticVar.PProject.CopyList.Contains(c))
                {
                    c.pControl.Dispose();
                    c.Dispose();
                }
            }
            live.ControlList.Clear();
            live.Clone(step);
            live.OperArea.图标 = step.OperArea.图标;
            live.OperArea.特效方向 = step.OperArea.特效方向;
            foreach (ControlBase c in step.ControlList)
            {
                c.OwverPage = live;
                // Mono scales a FensaToImage by its font as it joins the page; it keeps its saved size.
                System.Drawing.Size size = c.pControl.Size;
                c.pControl.Parent = live.OperArea.OperPanel;
                c.pControl.Size = size;
                c.pControl.ContextMenuStrip = live.OperArea.ppMenu;
                live.ControlList.Add(c);
                c.pControl.BringToFront();
            }
            step.ControlList.Clear();
            step.Dispose();
            StaticVar.propertyView.propertyGrid1.SelectedObject = live.OperArea;
            live.OperArea.OperPanel.Refresh();
            // The focused element may be gone; the page keeps the keys (Ctrl+Z/Y).
            live.OperArea.OperPanel.Focus();
        }

        /// <summary>
        /// A kept edit since the last undo or redo makes the redo steps stale.
        /// </summary>
        private void DropStaleRedo()
        {
            if (lastAdd != null && UndoStack.Contains(lastAdd))
            {
                Clear(RedoStack);
                lastAdd = null;
            }
        }

        private void Clear(Stack<PageWindow> stack)
        {
            while (stack.Count > 0)
            {
                PageWindow page = stack.Pop();
                absent.Remove(page);
                foreach (ControlBase c in page.ControlList)
                {
                    c.pControl.Dispose();
                    c.Dispose();
                }
                page.ControlList.Clear();
                page.Dispose();
            }
        }

        private void SetButtons()
        {
            if (StaticVar.repeal != null)
                StaticVar.repeal.Enabled = UndoStack.Count > 0;
            if (StaticVar.repeat != null)
                StaticVar.repeat.Enabled = RedoStack.Count > 0;
        }

        /// <summary>
        /// A new element of the class code, as Paste makes them.
        /// </summary>
        private static ControlBase NewControl(byte byClass)
        {
            switch (byClass)
            {
                case 4: return new ECPanel();
                case 10: return new ECGButton();
                case 11: return new ECGSwitch();
                case 12: return new ECImage();
                case 13: return new ECLabel();
                case 14: return new ECText();
                case 15: return new ECTrackbar();
                case 16: return new ECButton();
                case 17: return new ECCheckBox();
                case 18: return new ECListBox();
                case 19: return new ECComboBox();
                case 20: return new ECRadio();
                case 21: return new ECNText();
                case 31: return new ECMedia();
                case 32: return new ECBrowser();
                case 201: return new ECTimer();
                case 202: return new ECImageList();
                case 203: return new ECNumber();
                case 204: return new ECString();
                case 205: return new ECFunction();
                case 206: return new ECTask();
                default: return null;
            }
        }
    }
}
