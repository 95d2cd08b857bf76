/*
 * A dialog that collects a new page's name, class, ID and size and asks the project to create the
 * page. Width and height default to the project's device size. On load the ID is filled in with a
 * free page ID, and it is reset to a free one whenever the user picks a used ID. OK checks the
 * input before it creates the page and closes the dialog.
 */
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;
using System;
using System.Windows.Forms;

namespace ZenviTo.Dialog
{
    public partial class NewPage : System.Windows.Forms.Form
    {
        public NewPage()
        {
            InitializeComponent();
            this.numericWidth.Value = StaticVar.PProject.DevWidth;
            this.numericHeight.Value = StaticVar.PProject.DevHeight;
        }
        /// <summary>
        /// 新建页传参，1：页面；2：子页；3：弹出页
        /// </summary>
        public NewPage(byte byClass)
        {
            InitializeComponent();
            this.numericWidth.Value = StaticVar.PProject.DevWidth;
            this.numericHeight.Value = StaticVar.PProject.DevHeight;
            // Classes 1, 2 and 3 preselect the matching entry; any other value leaves the class
            // empty, and OK then rejects it.
            switch (byClass)
            {
                case 1:
                    this.textPageClass.Text = "页面";
                    break;
                case 2:
                    this.textPageClass.Text = "子页";
                    break;
                case 3:
                    this.textPageClass.Text = "弹出页";
                    break;
                default:
                    break;
            }
        }

        private void NewPage_FormClosing(object sender, FormClosingEventArgs e)
        {
            if((this.DialogResult != DialogResult.OK) ||(this.DialogResult != DialogResult.Cancel))
                e.Cancel=false;
            else
                e.Cancel=true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The class and the name must both be filled in, and a class-1 page (页面) must be at
            // least as large as the device in both directions; sub-pages and pop-ups may be
            // smaller.
            if ((textPageClass.Text == "") || (textPageName.Text == "") || ((this.textPageClass.Text == "页面") && ((this.numericHeight.Value < StaticVar.PProject.DevHeight) || (this.numericWidth.Value < StaticVar.PProject.DevWidth))))
            {
                MessageBox.Show("页名称必须输入，类别必须选择，页宽高必须大于等于屏幕宽高");
                // Setting DialogResult to None keeps the dialog open so the user can correct the
                // input.
                this.DialogResult = DialogResult.None;
            }
            else if (!StaticVar.PProject.FindPageName(textPageName.Text))
            {
                // FindPageName returning false means the name is free; the chosen class text maps
                // back to page class 1, 2 or 3.
                switch (this.textPageClass.Text)
                {
                    case "页面":
                        StaticVar.PProject.CreateNewPage(Convert.ToByte(numericID.Value), textPageName.Text, 1, Convert.ToInt16(numericWidth.Value), Convert.ToInt16(numericHeight.Value));
                        break;
                    case "子页":
                        StaticVar.PProject.CreateNewPage(Convert.ToByte(numericID.Value), textPageName.Text, 2, Convert.ToInt16(numericWidth.Value), Convert.ToInt16(numericHeight.Value));
                        break;
                    case "弹出页":
                        StaticVar.PProject.CreateNewPage(Convert.ToByte(numericID.Value), textPageName.Text, 3, Convert.ToInt16(numericWidth.Value), Convert.ToInt16(numericHeight.Value));
                        break;
                    default:
                        break;
                }
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("页名名称已经使用，请重新输入没有使用的名称。");
                textPageName.Text = "";
                textPageName.Focus();
                this.DialogResult = DialogResult.None;
            }
        }

        private void NewPage_Load(object sender, EventArgs e)
        {
            // A result of -1 means every page ID is taken, and the dialog then closes as cancelled
            // before the user can enter anything.
            short sID = StaticVar.PProject.GetVaildPageID();

            if (sID==-1)
            {
                MessageBox.Show("页ID已经使用完毕，工程项目太大！");
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }
            numericID.Value=sID;
        }

        private void numericID_ValueChanged(object sender, EventArgs e)
        {
            if (StaticVar.PProject.CheckVaildPageID(Convert.ToInt16(numericID.Value)) == false)
            {
                MessageBox.Show("页ID已经使用！");
                // Assigning Value raises this handler again, this time for the replacement ID.
                numericID.Value= StaticVar.PProject.GetVaildPageID();
            }
        }
    }
}
