using System;
using System.Windows.Forms;
using System.Drawing;

namespace ZenviTo.页面快照
{
    /// <summary>
    /// Preview of a slider in either orientation: a thin track along the long axis and a round thumb
    /// at the minimum (left when horizontal, bottom when vertical, as a TrackBar has it), since the
    /// value is not passed.
    /// </summary>
    class VSeekBar : Label
    {
        private Orientation orientation;

        public VSeekBar(Size size, Point location, Orientation orientation)
        {
            this.BackColor = Color.Transparent;
            this.Size = size;
            this.Location = location;
            this.orientation = orientation;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            bool horizontal = orientation == Orientation.Horizontal;
            int d = Math.Min(horizontal ? this.Height : this.Width, 20);
            Rectangle track = horizontal ? new Rectangle(d / 2, this.Height / 2 - 1, this.Width - d, 3)
                                         : new Rectangle(this.Width / 2 - 1, d / 2, 3, this.Height - d);
            Rectangle thumb = horizontal ? new Rectangle(0, (this.Height - d) / 2, d, d)
                                         : new Rectangle((this.Width - d) / 2, this.Height - d, d, d);
            e.Graphics.FillRectangle(Brushes.Gray, track);
            using (Brush brush = new SolidBrush(Color.FromArgb(51, 181, 229)))
            {
                e.Graphics.FillEllipse(brush, thumb);
            }
        }
    }
}
