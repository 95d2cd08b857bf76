/*
 * A property-grid editor for a string. The drop-down style gives the row an arrow, and EditValue
 * opens a multi-line text box holding the current value, then returns the box's text once the
 * drop-down closes.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ZenviTo.全局和基类.NewFolder1
{
    /// <summary>
    /// Edits a caption that may span several lines, in a multi-line box dropped under the grid row.
    /// </summary>
    public class myeditorTextBox : UITypeEditor
    {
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
            TextBox box = new TextBox();
            box.Multiline = true;
            box.AcceptsReturn = true;
            box.ScrollBars = ScrollBars.Vertical;
            box.Size = new System.Drawing.Size(200, 100);
            // A value that is not a string shows an empty box, and closing it returns "".
            box.Text = value as string;
            // DropDownControl blocks until the drop-down closes, so the text read next is the
            // edited one.
            editorServices.DropDownControl(box);
            return box.Text;
        }
    }
}
