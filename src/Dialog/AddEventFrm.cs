/*
 * Walks the user from page to element to one property or function, then writes the resulting task
 * line into editFrm1's feedback grid. Items in each drop-down read "ID:name" and are matched to
 * the project by index. So cmbPage order must follow pageList, and cmbControl order must follow
 * the page's ControlList. editFrm1 and rowIndex must be set before 确定 is pressed.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using ZenviTo.Controls;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;

namespace ZenviTo.Dialog
{
    /// <summary>
    /// Builds one task of the feedback table from a page, an element on it and one of the element's properties or
    /// functions (Components.xml), as "页(p)控件(c)属性(n)值=v" or "页(p)控件(c)函数(n)值=v", the form
    /// FeedbackEventFrm.save turns into code. The task fills row rowIndex when its task is blank, otherwise it is
    /// inserted before or after that row as editFrm1.cmbAddModel says.
    /// </summary>
    public partial class AddEventFrm : Form
    {
        public FeedbackEventFrm editFrm1;
        public int rowIndex;
        private XmlDocument xmlCompon = new XmlDocument();

        public AddEventFrm()
        {
            InitializeComponent();
            xmlCompon.Load(StaticVar.XmlFolder + "Components.xml");
            foreach (PageWindow page in StaticVar.PProject.pageList)
                cmbPage.Items.Add(page.OperArea._ID + ":" + page.OperArea.名称);
            // Setting the type fires cmbControl_SelectedIndexChanged, which returns at once
            // because no element is chosen yet.
            cmbType.SelectedIndex = 0;
        }

        private static string getID(ComboBox cmb)
        {
            // Returns the text before the first ':', e.g. "12:名称" gives "12".
            return cmb.Text.Split(':')[0];
        }

        private void cmbPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbControl.Items.Clear();
            cmbItem.Items.Clear();
            foreach (ControlBase control in StaticVar.PProject.pageList[cmbPage.SelectedIndex].ControlList)
                cmbControl.Items.Add(control._ID + ":" + control.名称);
        }

        private void cmbControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbItem.Items.Clear();
            if (cmbControl.SelectedIndex < 0)
                return;
            ControlBase control = StaticVar.PProject.pageList[cmbPage.SelectedIndex].ControlList[cmbControl.SelectedIndex];
            string list = cmbType.SelectedIndex == 0 ? "PropertyList" : "FunctionList";
            string id = cmbType.SelectedIndex == 0 ? "PropertyID" : "FunctionID";
            // Properties or functions come from the Component whose ClassID equals the element's
            // _Class. A class with no entry leaves cmbItem empty, which blocks 确定.
            foreach (XmlElement item in xmlCompon.SelectNodes("/ComponentList/Component[@ClassID='" + control._Class + "']/" + list + "/Item"))
                cmbItem.Items.Add(item.GetAttribute(id) + ":" + item.GetAttribute("Name"));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cmbPage.SelectedIndex < 0 || cmbControl.SelectedIndex < 0 || cmbItem.SelectedIndex < 0)
            {
                MessageBox.Show("请选择页、控件和" + cmbType.Text);
                return;
            }
            // Example: page 3, element 7, 属性 item 2 and value " 1 " give "页(3)控件(7)属性(2)值=1".
            string task = "页(" + getID(cmbPage) + ")控件(" + getID(cmbControl) + ")" + cmbType.Text + "(" + getID(cmbItem) + ")值=" + txtValue.Text.Trim();
            DataGridView grid = editFrm1.dataGridView2;
            object cell = grid.Rows[rowIndex].Cells[0].Value;
            if (cell == null || cell.ToString().Trim() == "")
            {
                grid.Rows[rowIndex].Cells[0].Value = task;
                // An empty feedback text leaves any existing second cell as it was.
                if (txtCode.Text.Trim() != "")
                    grid.Rows[rowIndex].Cells[1].Value = txtCode.Text.Trim();
            }
            else
            {
                // Index 0 of cmbAddModel inserts above rowIndex, and any other index inserts below
                // it.
                grid.Rows.Insert(editFrm1.cmbAddModel.SelectedIndex == 0 ? rowIndex : rowIndex + 1, task, txtCode.Text.Trim());
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
