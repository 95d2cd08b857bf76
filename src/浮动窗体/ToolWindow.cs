/*
 * Base dock window that turns key presses into edits of the current page in StaticVar.PProject.
 * Escape clears the selection. Shift with an arrow resizes each selected control by one pixel, and
 * Control with an arrow moves it by one pixel. Control with C, V, D, A, Z or Y calls MainForm
 * copy, paste, delete and select-all or the page's undo and redo. Every key is then passed on to
 * the base class.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;
using ZenviTo.SystemPara;
using ZenviTo.Controls;
namespace ZenviTo.浮动窗体
{
    public class ToolWindow : DockContent
    {
        public ToolWindow()
        {
        }
        /// <summary>
        /// Gates most Control shortcuts, but Control+D does not check it. It is private and never
        /// reassigned here, so those checks always pass.
        /// </summary>
        private string ctrlKey="yes";  //ctrl 键是否有效
        /// <summary>
        /// Every key goes to the overload below, which reports what the base class decided, so keys
        /// that no menu takes still reach the focused child control.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)  //重写MYWindow继承自DockContent中的处理键盘事件处理函数 
        {
            // Writes the name of every key combination to the console before it is handled.
            Console.WriteLine(keyData.ToString());
            return ProcessCmdKey(msg, keyData);
        }
        /// <summary>
        /// Matches on the text of keyData, where flag values print as "key, modifiers". Shift+Up is
        /// "Up, Shift", while Control+Shift+Up prints "Up, Shift, Control" and matches no branch.
        /// Only Escape checks that a current page exists, and the other branches assume
        /// StaticVar.PProject is set. A branch with an empty SelectList changes nothing.
        /// </summary>
        public bool ProcessCmdKey(Message msg, Keys keyData)
        {
            if (keyData.ToString().Equals("Escape") && StaticVar.PProject.currPage != null)
            {
                StaticVar.PProject.SelectList.Clear();
                foreach (ControlBase item in StaticVar.PProject.currPage.ControlList)//取消选择  时候 每个控件 bSelected 为false
                {
                    item.bSelected = false;
                }
                StaticVar.PProject.currPage.OperArea.OperPanel.Refresh();
            }
            else if (keyData.ToString().Equals("Up, Shift")) //如果按下 shift+向上键 则大小变小
            {
                foreach (ControlBase controlBase in StaticVar.PProject.SelectList)
                {
                    // Shrinks height by one pixel and keeps width, so a 100×40 control becomes
                    // 100×39. Repeated presses keep subtracting with no lower limit here.
                    controlBase.pControl.Size = new Size(controlBase.pControl.Size.Width, controlBase.pControl.Size.Height - 1);
                }
            }
            else if (keyData.ToString().Equals("Down, Shift"))//如果按下 shift+向下键 则大小变大
            {
                foreach (ControlBase controlBase in StaticVar.PProject.SelectList)
                {
                    controlBase.pControl.Size = new Size(controlBase.pControl.Size.Width, controlBase.pControl.Size.Height + 1);
                }
            }
            else if (keyData.ToString().Equals("Left, Shift")) //如果按下 shift+向左键 则大小变小
            {
                foreach (ControlBase controlBase in StaticVar.PProject.SelectList)
                {
                    controlBase.pControl.Size = new Size(controlBase.pControl.Size.Width - 1, controlBase.pControl.Size.Height);
                }
            }
            else if (keyData.ToString().Equals("Right, Shift"))//如果按下 shift+向右键 则大小变大
            {
                foreach (ControlBase controlBase in StaticVar.PProject.SelectList)
                {
                    controlBase.pControl.Size = new Size(controlBase.pControl.Size.Width + 1, controlBase.pControl.Size.Height);
                }
            }
            else if (keyData.ToString().Equals("Up, Control") && ctrlKey == "yes")
            {
                foreach (ControlBase controlBase in StaticVar.PProject.SelectList)
                {
                    // Moves up by lowering Y, since screen Y grows downward. A control at (10, 20)
                    // goes to (10, 19).
                    controlBase.pControl.Location = new Point(controlBase.pControl.Location.X, controlBase.pControl.Location.Y - 1);
                }
            }
            else if (keyData.ToString().Equals("Left, Control") && ctrlKey == "yes")
            {
                foreach (ControlBase controlBase in StaticVar.PProject.SelectList)
                {
                    controlBase.pControl.Location = new Point(controlBase.pControl.Location.X - 1, controlBase.pControl.Location.Y);
                }
            }
            else if (keyData.ToString().Equals("Right, Control") && ctrlKey == "yes")
            {
                foreach (ControlBase controlBase in StaticVar.PProject.SelectList)
                {
                    controlBase.pControl.Location = new Point(controlBase.pControl.Location.X + 1, controlBase.pControl.Location.Y);
                }
            }
            else if (keyData.ToString().Equals("Down, Control") && ctrlKey == "yes")
            {
                foreach (ControlBase controlBase in StaticVar.PProject.SelectList)
                {
                    controlBase.pControl.Location = new Point(controlBase.pControl.Location.X, controlBase.pControl.Location.Y + 1);
                }
            }
            else if (ctrlKey == "yes" && keyData.ToString().Equals("C, Control"))
            {
                MainForm.Copy();
            }
            else if (ctrlKey == "yes" && keyData.ToString().Equals("V, Control"))
            {
                MainForm.Paste();
            }
            else if (keyData.ToString().Equals("D, Control"))
            {
                MainForm.Delete();
            }
            else if (ctrlKey == "yes" && keyData.ToString().Equals("A, Control"))
            {
                MainForm.AllSelected();
            }
            else if (ctrlKey == "yes" && keyData.ToString().Equals("Z, Control"))
            {
                StaticVar.PProject.pageOperate.UndoOperate();
            }
            else if (ctrlKey == "yes" && keyData.ToString().Equals("Y, Control"))
            {
                StaticVar.PProject.pageOperate.RedoOperate();
            }
            // Runs after any shortcut action, so a key handled above is still offered to the base
            // class and may also trigger a menu shortcut or reach the focused control.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ToolWindow
            // 
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "ToolWindow";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ToolWindow_KeyUp);
            this.ResumeLayout(false);

        }

        private void ToolWindow_KeyUp(object sender, KeyEventArgs e)
        {

        }
    }
}
