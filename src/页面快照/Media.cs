using System;
using System.Windows.Forms;
using System.Drawing;

namespace ZenviTo.页面快照
{
    /// <summary>
    /// Preview of a media player: a black box with a white play triangle in its middle.
    /// </summary>
    class Media : Label
    {
        public Media(Size size, Point location)
        {
            this.BackColor = Color.Black;
            this.Size = size;
            this.Location = location;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int s = Math.Min(this.Width, this.Height) / 4, x = this.Width / 2, y = this.Height / 2;
            e.Graphics.FillPolygon(Brushes.White, new Point[] { new Point(x - s / 2, y - s / 2), new Point(x - s / 2, y + s / 2), new Point(x + s / 2, y) });
        }
    }
}
