/*
 * Edits the feedback events held in StaticVar.datList as grid rows, with the task in the first
 * cell and the feedback name in the second. The constructor turns each entry's Property or
 * Function string into readable 页/控件/属性 or 函数 text and inserts one row per entry, plus a blank row
 * at the end. Clicking the 添加 image column opens AddEventFrm modally for that row. The 删除 column
 * removes checked rows or the clicked row, and the last column's header toggles every check box.
 * save turns readable rows back into Page(...).Control(...) strings and replaces
 * StaticVar.datList; closing any other way asks for confirmation first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenviTo.对话窗体;
using ZenviTo.Controls;
using System.Xml;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;

namespace ZenviTo.Dialog
{
    public partial class FeedbackEventFrm : Form
    {
        public FeedbackEventFrm()
        {
            InitializeComponent();
            // Index 1 is 向后, and the label shows the chosen add mode as text.
            cmbAddModel.SelectedIndex = 1;
            lblAddModel.Text = cmbAddModel.SelectedItem.ToString();
            // XmlDocument.Load throws if a file is missing or malformed, so both documents must
            // load or the form is not built.
            xmlCompon.Load(StaticVar.XmlFolder + "Components.xml");
            xmlCommands.Load(StaticVar.XmlFolder + "Commands.xml");

            DataGridViewComboBoxColumn col = new DataGridViewComboBoxColumn();
            col.HeaderText = "任务控件";
            col.Width = 200;

            // ii is the insert position, so rows keep the order of StaticVar.datList.
            int ii = 0;
            //插入数据

            foreach (ResProperty res in StaticVar.datList)
            {
                // IndexOf > 0 needs "Property" to appear after the first character; a string that
                // begins with it falls through to the raw branch.
                if (res.img1.Trim() != "" && res.img1.Trim().IndexOf("Property") > 0)
                {
                    string[] strArray = getDataRowID(res.img1.Trim());
                    string task = "页(" + strArray[0] + ")" + "控件(" + strArray[1] + ")" + "属性(" + strArray[2] + ")" + "值=" + strArray[3];
                    string[] row = new string[] { task, res.name };
                    dataGridView2.Rows.Insert(ii, row);
                    ii++;
                }
                else if (res.img1.Trim() != "" && res.img1.Trim().IndexOf("Function") > 0)
                {
                    // The Function text is passed untrimmed because getDataRowID2 trims it itself.
                    // Its fourth part comes from getProperID position 4, not from XML row text.
                    string[] strArray = getDataRowID2(res.img1);
                    string task = "页(" + strArray[0] + ")" + "控件(" + strArray[1] + ")" + "函数(" + strArray[2] + ")" + "值=" + strArray[3];
                    string[] row = new string[] { task, res.name };
                    dataGridView2.Rows.Insert(ii, row);
                    ii++;
                }
                else
                {
                    // Any other entry, including an empty img1, is shown unchanged.
                    string[] row = new string[] { res.img1, res.name };
                    dataGridView2.Rows.Insert(ii, row);
                    ii++;
                }
            }
            // save skips this row because both cells trim to empty.
            string[] empRow = new string[] { " ", " " };
            dataGridView2.Rows.Add(empRow);
        }

        private void cmb_Temp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes a task reference into the first selected cell, padding the combo text to two
            // digits: text "5" gives open(0005任务).
            dataGridView2.SelectedCells[0].Value = "open(00" + cmb_Temp.Text.PadLeft(2, '0') + "任务)";
        }

        private void dataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with RowIndex -1 and are ignored here; the select-all header is
            // handled in dataGridView2_ColumnHeaderMouseClick.
            if (e.RowIndex >= 0)
            {
                // Column 2 is the 添加 image column. AddEventFrm receives this form and the clicked
                // row index, and the null/IsDisposed check allows only one add dialog at a time.
                if (e.ColumnIndex == 2)
                {
                    if (addFrm == null || addFrm.IsDisposed)
                    {
                        addFrm = new AddEventFrm();
                        addFrm.editFrm1 = this;
                        addFrm.rowIndex = e.RowIndex;

                        addFrm.ShowDialog();
                        // A closed modal form is only hidden; disposed, the next 添加 opens a new one.
                        addFrm.Dispose();
                    }
                }

                //删除
                if (e.ColumnIndex == 3)
                {
                    // If any row is checked, every checked row is deleted, whichever row was
                    // clicked; otherwise only the clicked row is deleted.
                    if (isDataGridSelectCount() == true)
                    {
                        DialogResult msg;
                        msg = MessageBox.Show("确认要删除选中的事件吗？", "删除", MessageBoxButtons.YesNo);
                        if (msg == DialogResult.OK || msg == DialogResult.Yes)
                        {
                            // Walks from the last row upward, so RemoveAt cannot shift rows that
                            // are still to be visited.
                            for (int ii = dataGridView2.Rows.Count - 1; ii >= 0; ii--)
                            {
                                if (dataGridView2.Rows[ii].Cells[4].Value != null)
                                {
                                    // Only a boxed true counts as checked; null, which the header
                                    // toggle sets, and false both count as unchecked.
                                    if (dataGridView2.Rows[ii].Cells[4].Value.Equals(true))
                                    {
                                        dataGridView2.Rows.RemoveAt(ii);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        DialogResult msg;
                        // The prompt uses a 1-based number: RowIndex 2 reads 第3条.
                        msg = MessageBox.Show("确认要删除第" + (e.RowIndex + 1) + "条事件吗？", "删除", MessageBoxButtons.YesNo);
                        if (msg == DialogResult.OK || msg == DialogResult.Yes)
                        {
                            dataGridView2.Rows.RemoveAt(e.RowIndex);
                        }
                    }

                    // Keeps at least one row in the grid. The new row has an empty first cell, so
                    // save ignores it.
                    if (dataGridView2.Rows.Count <= 0)
                    {
                        string[] emp = new string[] { "" };
                        dataGridView2.Rows.Add(emp);
                    }
                }
            }
        }
        /// <summary>
        /// allSelect holds the next action of the header toggle. It flips on each header click and
        /// does not follow boxes checked by hand.
        /// </summary>
        bool allSelect = true;
        //全选反选
        private void dataGridView2_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only the last column reacts: 选择, at index 4.
            if (e.ColumnIndex == dataGridView2.Columns.Count - 1)
            {
                if (allSelect)//选中
                {
                    allSelect = false;
                    for (int i = 0; i < dataGridView2.Rows.Count; i++)
                    {
                        dataGridView2.Rows[i].Cells[dataGridView2.Columns.Count - 1].Value = true;
                    }
                }
                else//反选
                {
                    allSelect = true;
                    for (int i = 0; i < dataGridView2.Rows.Count; i++)
                    {
                        // Clears with null rather than false; isDataGridSelectCount and the delete
                        // loop treat both as unchecked.
                        dataGridView2.Rows[i].Cells[dataGridView2.Columns.Count - 1].Value = null;
                    }

                }
            }

        }

        /// <summary>
        /// save sets this to false so that the Close in button1_Click skips the discard prompt.
        /// </summary>
        bool closeState = true;
        private void FeedbackEventFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (closeState == true)
            {
                DialogResult msg = MessageBox.Show("此操作讲不做任何保存,是否要关闭", "警告", MessageBoxButtons.OKCancel);
                // OKCancel returns OK or Cancel. Anything but OK cancels the close and keeps the
                // form open.
                if (msg == DialogResult.OK || msg == DialogResult.Yes)
                {
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }
        
        /// <summary>
        /// Returns, as strings, the _ID of each control whose 类别 is "206" on the first page named
        /// 系统页. Later pages are not searched, and the list is empty if there is no such page or
        /// control.
        /// </summary>
        public List<string> getTaskControl()
        {
            List<string> list = new List<string>();

            foreach (PageWindow page in StaticVar.PProject.pageList)
            {
                if (page.OperArea.名称 == "系统页")
                {
                    foreach (ControlBase control in page.ControlList)
                    {
                        if (control.类别 == "206")
                        {
                            list.Add(control._ID.ToString());
                        }
                    }
                    break;
                }
            }

            return list;
        }
        /// <summary>
        /// Null or disposed means the next 添加 click creates a new dialog.
        /// </summary>
        AddEventFrm addFrm;
        private void dataGridView2_CurrentCellChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 判断是否有选中的行
        /// </summary>
        /// <returns></returns>
        public bool isDataGridSelectCount()
        {
            // Scans column 4 and returns true at the first checked row.
            for (int ii = 0; ii < dataGridView2.Rows.Count; ii++)
            {
                if (dataGridView2.Rows[ii].Cells[4].Value != null)
                {
                    if (dataGridView2.Rows[ii].Cells[4].Value.Equals(true))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 返回页、控件、属性、值
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public string[] getDataRowID(string s)
        {
            // Positions 1 to 3 come from getProperID on the trimmed text, while the value comes
            // from XmlOperate.getDataRowText on the original s.
            string s1 = s.Trim();
            string s2 = CreatPrjXml.getProperID(s1, 1);
            string s3 = CreatPrjXml.getProperID(s1, 2);
            string s4 = CreatPrjXml.getProperID(s1, 3);
            string s5 = XmlOperate.getDataRowText(s);
            return new string[] { s2, s3, s4, s5 };
        }
        public string[] getDataRowID2(string s)
        {
            string s1 = s.Trim();
            string s2 = CreatPrjXml.getProperID(s1, 1);
            string s3 = CreatPrjXml.getProperID(s1, 2);
            string s4 = CreatPrjXml.getProperID(s1, 3);
            string s5 = CreatPrjXml.getProperID(s1, 4);
            return new string[] { s2, s3, s4, s5 };

        }
        public string[] getDataRowID3(string s)
        {
            string s1 = s.Trim();
            string s2 = CreatPrjXml.getProperID(s1, 1);
            string s3 = CreatPrjXml.getProperID(s1, 2);
            string s4 = CreatPrjXml.getProperID(s1, 3);
            // The value starts just after the first '='. If s has no '=', IndexOf returns -1 and
            // the start becomes 0.
            string s5 = ActEditVal.SubString(s, s.IndexOf('=') + 1, s.Length - 1);
            return new string[] { s2, s3, s4, s5 };
        }


        /// <summary>
        /// Both documents are loaded from StaticVar.XmlFolder in the constructor.
        /// </summary>
        private XmlDocument xmlCompon = new XmlDocument();
        private XmlDocument xmlCommands = new XmlDocument();

        /// <summary>
        /// cmb_Temp_SelectedIndexChanged reads its Text.
        /// </summary>
        private ComboBox cmb_Temp = new ComboBox();

        private void button1_Click(object sender, EventArgs e)
        {
            // save must run before Close: it clears closeState, and without that
            // FeedbackEventFrm_FormClosing would ask whether to discard.
            save();
            this.Close();
        }

        public void save()
        {
            // Cleared first, so a later Close passes without the prompt even if no row is kept.
            closeState = false;

            List<ResProperty> list = new List<ResProperty>();

            for (int ii = 0; ii < dataGridView2.Rows.Count; ii++)
            {
                // Drops rows whose task or name is null or blank, which also removes the trailing
                // blank row.
                if ((dataGridView2.Rows[ii].Cells[1].Value != null) && dataGridView2.Rows[ii].Cells[1].Value.ToString().Trim() != "" &&
                    (dataGridView2.Rows[ii].Cells[0].Value != null) && dataGridView2.Rows[ii].Cells[0].Value.ToString().Trim() != "")
                {
                    string s = dataGridView2.Rows[ii].Cells[0].Value.ToString().Trim();
                    if (s != "")
                    {
                        // Display text built by the constructor is turned back into script form.
                        // Rows without 属性 or 函数 after the first character are stored trimmed, as
                        // they are.
                        if (s.IndexOf("属性") > 0)
                        {
                            string[] data = getDataRowID(dataGridView2.Rows[ii].Cells[0].Value.ToString());
                            s = "Page(" + data[0] + ").Control(" + data[1] + ").Property(" + data[2] + ")=" + data[3] + ";";
                        }
                        else if (s.IndexOf("函数") > 0)
                        {
                            string[] data = getDataRowID3(dataGridView2.Rows[ii].Cells[0].Value.ToString());
                            // Function rows use getDataRowID3, which reads the value after the '='
                            // of 值=, and are written as Function(...)(value);.
                            s = "Page(" + data[0] + ").Control(" + data[1] + ").Function(" + data[2] + ")(" + data[3] + ");";
                        }

                        ResProperty rp = new ResProperty();
                        rp.name = dataGridView2.Rows[ii].Cells[1].Value.ToString().Trim();
                        rp.img1 = s;
                        list.Add(rp);
                    }
                }
            }
            // Replaces the whole list, so deleted rows leave StaticVar.datList and the order
            // follows the grid.
            StaticVar.datList = list;
        }
    }
}
