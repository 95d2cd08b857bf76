using System.Windows.Forms;

namespace ZenviTo.控件
{
    /// <summary>
    /// The on-screen list of ECListBox: a padded wrapper whose list box is public.
    /// </summary>
    public class ECKerlList : UserControl
    {
        public ListBox listBox1;

        public ECKerlList()
        {
            this.listBox1 = new ListBox();
            this.listBox1.Dock = DockStyle.Fill;
            this.listBox1.IntegralHeight = false;
            this.listBox1.Name = "listBox1";
            this.Controls.Add(this.listBox1);
            this.Name = "ECKerlList";
            this.Padding = new Padding(3);
            this.Size = new System.Drawing.Size(120, 122);
        }
    }
}
