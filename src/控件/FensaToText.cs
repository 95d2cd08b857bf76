using System.Windows.Forms;

namespace ZenviTo.控件
{
    /// <summary>
    /// The on-screen text box of ECText: a padded wrapper whose text box is public.
    /// </summary>
    public class FensaToText : UserControl
    {
        public TextBox textBox1;

        public FensaToText()
        {
            this.textBox1 = new TextBox();
            this.textBox1.Dock = DockStyle.Fill;
            this.textBox1.Name = "textBox1";
            this.Controls.Add(this.textBox1);
            this.Name = "FensaToText";
            this.Padding = new Padding(2);
            this.Size = new System.Drawing.Size(100, 25);
        }
    }
}
