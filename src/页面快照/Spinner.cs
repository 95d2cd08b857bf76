using System.Windows.Forms;
using System.Drawing;

namespace ZenviTo.页面快照
{
    /// <summary>
    /// Preview of a drop-down: its text vertically centred at the left and a small triangle in the
    /// bottom-right corner.
    /// </summary>
    class Spinner : Label
    {
        public Spinner(Size size, Point location, string text, Font font)
        {
            this.Font = font;
            this.Text = text;
            this.Size = size;
            this.Location = location;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Brush brush = new SolidBrush(this.ForeColor))
            using (StringFormat format = new StringFormat { LineAlignment = StringAlignment.Center })
            {
                int w = this.Width - 3, h = this.Height - 3;
                e.Graphics.DrawString(this.Text, this.Font, brush, new RectangleF(4, 0, this.Width - 4, this.Height), format);
                e.Graphics.FillPolygon(brush, new Point[] { new Point(w, h), new Point(w - 10, h), new Point(w, h - 10) });
            }
        }
    }
}
