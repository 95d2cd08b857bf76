/*
 * Edits a container's sub-page list, held as a string of page IDs separated by spaces. The
 * constructor reads that string from the object shown in the property grid, lists every class-2
 * page of the project on the left and the current IDs on the right. Add and remove change only the
 * right list; nothing is written to the container here. Closing without 确定 restores the right list
 * from the old string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZenviTo.Controls;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;

namespace ZenviTo.对话窗体
{
    /// <summary>
    /// Picks the sub pages (子页, page class 2) of a page container. listAdd holds the chosen
    /// pages, each with its page ID as Tag; ChildListEdid reads them when the dialog closes.
    /// </summary>
    public class AddChildsFrm : Form
    {
        private ListView listPages;
        public ListView listAdd;
        private Button btnAdd;
        private Button btnRemove;
        private Button btnOK;
        private Button btnCancel;
        private Label label1;
        private Label label2;

        /// <summary>
        /// 子页集合 of the container the grid shows when the dialog opens.
        /// </summary>
        private string oldList = "";

        public AddChildsFrm()
        {
            InitializeComponent();
            ECPanel panel = StaticVar.propertyView.propertyGrid1.SelectedObject as ECPanel;
            if (panel != null && panel.子页集合 != null)
            {
                // When the grid shows no ECPanel, or its list is null, oldList stays empty and the
                // right list starts empty.
                oldList = panel.子页集合;
            }
            foreach (PageWindow page in StaticVar.PProject.pageList)
            {
                if (page.OperArea._Class == 2)
                {
                    listPages.Items.Add(PageItem(page.ID));
                }
            }
            FillAdd(oldList);
        }

        private ListViewItem PageItem(byte id)
        {
            ListViewItem item = new ListViewItem(id.ToString());
            foreach (PageWindow page in StaticVar.PProject.pageList)
            {
                if (page.ID == id)
                {
                    // Pages are searched by ID. An ID with no page keeps the bare number as its
                    // text, and if several pages share the ID, the last one's name wins.
                    item.Text = id.ToString() + " " + page.OperArea.名称;
                }
            }
            item.Tag = id;
            return item;
        }

        private void FillAdd(string ids)
        {
            listAdd.Items.Clear();
            foreach (string id in ids.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                byte b;
                // Tokens that do not parse as byte are skipped: "3 x 300 5" yields pages 3 and 5.
                if (byte.TryParse(id, out b))
                {
                    listAdd.Items.Add(PageItem(b));
                }
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listPages.SelectedItems)
            {
                bool have = false;
                foreach (ListViewItem added in listAdd.Items)
                {
                    // Tags are boxed byte values, so Equals compares the IDs by value, and an ID
                    // already on the right is not added twice.
                    have |= added.Tag.Equals(item.Tag);
                }
                if (!have)
                {
                    listAdd.Items.Add(PageItem((byte)item.Tag));
                }
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listAdd.SelectedItems)
            {
                listAdd.Items.Remove(item);
            }
        }

        // Closed any other way than by 确定, the container keeps its old list.
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                FillAdd(oldList);
            }
            base.OnFormClosed(e);
        }

        private void InitializeComponent()
        {
            this.listPages = new ListView();
            this.listAdd = new ListView();
            this.btnAdd = new Button();
            this.btnRemove = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.SuspendLayout();
            this.label1.Location = new Point(12, 9);
            this.label1.Size = new Size(150, 18);
            this.label1.Text = "项目中的子页";
            this.label2.Location = new Point(250, 9);
            this.label2.Size = new Size(150, 18);
            this.label2.Text = "容器的子页集合";
            this.listPages.Location = new Point(12, 30);
            this.listPages.Name = "listPages";
            this.listPages.Size = new Size(150, 200);
            this.listPages.View = View.List;
            this.listAdd.Location = new Point(250, 30);
            this.listAdd.Name = "listAdd";
            this.listAdd.Size = new Size(150, 200);
            this.listAdd.View = View.List;
            this.btnAdd.Location = new Point(170, 80);
            this.btnAdd.Size = new Size(72, 26);
            this.btnAdd.Text = "添加 >";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnRemove.Location = new Point(170, 120);
            this.btnRemove.Size = new Size(72, 26);
            this.btnRemove.Text = "< 删除";
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(244, 240);
            this.btnOK.Size = new Size(75, 26);
            this.btnOK.Text = "确定";
            this.btnCancel.Location = new Point(325, 240);
            this.btnCancel.Size = new Size(75, 26);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(412, 276);
            this.Controls.AddRange(new Control[] { this.label1, this.label2, this.listPages, this.listAdd, this.btnAdd, this.btnRemove, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddChildsFrm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "子页集合";
            this.ResumeLayout(false);
        }
    }
}
