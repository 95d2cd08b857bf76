using System.Windows.Forms;

namespace ZenviTo.控件
{
    /// <summary>
    /// The on-screen drop-down of ECComboBox: a padded wrapper whose combo box is public, so that
    /// the margin shows the frame and takes the clicks.
    /// </summary>
    public class ECKerlCombo : UserControl
    {
        public ComboBox comboBox1;

        public ECKerlCombo()
        {
            this.comboBox1 = new ComboBox();
            this.comboBox1.Dock = DockStyle.Fill;
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.Name = "comboBox1";
            this.Controls.Add(this.comboBox1);
            this.Name = "ECKerlCombo";
            this.Padding = new Padding(3);
            this.Size = new System.Drawing.Size(120, 45);
        }
    }
}
