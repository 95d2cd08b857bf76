/*
 * Lets a property be edited through a modal AddChildsFrm dialog opened from the "..." button. When
 * the dialog returns OK, the property's new value is the Tag of each item in its listAdd list,
 * joined with single spaces.
 */
using System;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using ZenviTo.对话窗体;

namespace ZenviTo.全局和基类.NewFolder1
{
    class ChildListEdid:UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            //返回编辑值样式为 UITypeEditorEditStyle.Modal 指示要编辑的属性显示应用于模式窗口的"..."按钮。
            return UITypeEditorEditStyle.Modal;
        }
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            //获取编辑服务
            IWindowsFormsEditorService editorServices =
  (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            //创建一个窗口对象
            AddChildsFrm myForm = new AddChildsFrm();
            // Cancelled, closed, or with no editor service to show it, the dialog leaves the value as it was.
            if (editorServices == null || editorServices.ShowDialog(myForm) != DialogResult.OK)
            {
                myForm.Dispose();
                return value;
            }
            // Items are read in list order. With tags 3 and 7 the loop builds "3 7 " and the trim
            // returns "3 7", while an empty list yields an empty string.
            string ids = "";
            foreach (ListViewItem lv in myForm.listAdd.Items)
            {
                ids += lv.Tag.ToString() + " ";
            }
            // The form is disposed only after its list has been read.
            myForm.Dispose();
            return ids.Trim();
        }
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            //一个指示GetPaintValue是否受支持的 。在这种情况下，返回设置为false
            return false;
        }
    }
}
