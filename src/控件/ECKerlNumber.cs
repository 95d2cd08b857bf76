using System.Windows.Forms;

namespace ZenviTo.控件
{
    /// <summary>
    /// The on-screen number box of ECNText: a padded wrapper whose NumericUpDown is public.
    /// </summary>
    public class ECKerlNumber : UserControl
    {
        public NumericUpDown numericUpDown1;

        public ECKerlNumber()
        {
            this.numericUpDown1 = new NumericUpDown();
            this.numericUpDown1.Dock = DockStyle.Fill;
            this.numericUpDown1.Name = "numericUpDown1";
            this.Controls.Add(this.numericUpDown1);
            this.Name = "ECKerlNumber";
            this.Padding = new Padding(3);
            this.Size = new System.Drawing.Size(80, 26);
        }
    }
}
