using System.Windows.Forms;
using System.Drawing;

namespace ZenviTo.页面快照
{
    /// <summary>
    /// Preview of a text box: its lines from the top-left over the back colour, and an underline.
    /// </summary>
    class EditText : Label
    {
        public EditText(Size size, Point location, string text, Font font, int foreColor, int backColor)
        {
            // -1 keeps the default colour; any other value is a packed ARGB colour.
            if (foreColor != -1)
            {
                this.ForeColor = Color.FromArgb(foreColor);
            }
            if (backColor != -1)
            {
                this.BackColor = Color.FromArgb(backColor);
            }
            this.Font = font;
            this.Text = text;
            this.Size = size;
            this.Location = location;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Brush brush = new SolidBrush(this.ForeColor))
            using (Pen pen = new Pen(this.ForeColor))
            {
                e.Graphics.DrawString(this.Text, this.Font, brush, new RectangleF(2, 2, this.Width - 4, this.Height - 4));
                e.Graphics.DrawLine(pen, 2, this.Height - 3, this.Width - 3, this.Height - 3);
            }
        }
    }
}
