/*
 * A property-grid editor that drops a 3×3 panel of nine buttons under the row and highlights the
 * one whose text equals the current value. A click stores that button's text and closes the
 * drop-down, and EditValue returns it once the blocking DropDownControl call ends.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ZenviTo.全局和基类
{
    /// <summary>
    /// Picks the caption position from a 3×3 grid dropped under the grid row; the value is the
    /// name of the chosen cell.
    /// </summary>
    public class myeditor : UITypeEditor
    {
        static readonly string[] cells = { "左上", "中上", "右上", "左中", "居中", "右中", "左下", "中下", "右下" };

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService editorServices = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (editorServices == null)
            {
                return value;
            }
            // result starts as the old value, so closing the drop-down without a click leaves the
            // property unchanged.
            object result = value;
            Panel grid = new Panel();
            grid.Size = new Size(3 * 40, 3 * 28);
            for (int i = 0; i < cells.Length; i++)
            {
                Button cell = new Button();
                cell.Text = cells[i];
                // i % 3 gives the column and i / 3 the row; for example, i = 5 ("右中") sits at x
                // 80, y 28.
                cell.Bounds = new Rectangle(i % 3 * 40, i / 3 * 28, 40, 28);
                cell.BackColor = cells[i] == value as string ? SystemColors.Highlight : SystemColors.Control;
                // The handler writes the captured result before CloseDropDown, which ends the wait
                // in DropDownControl.
                cell.Click += (s, e) => { result = ((Button)s).Text; editorServices.CloseDropDown(); };
                grid.Controls.Add(cell);
            }
            editorServices.DropDownControl(grid);
            return result;
        }
    }
}
