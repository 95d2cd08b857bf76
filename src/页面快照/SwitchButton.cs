using System.Windows.Forms;
using System.Drawing;

namespace ZenviTo.页面快照
{
    /// <summary>
    /// Preview of an image button, a switch or an image: the image stretched over the back colour
    /// and the caption at its place, as the designer's FensaToImage shows them.
    /// </summary>
    class SwitchButton : Label
    {
        private PointF textLocation;

        public SwitchButton(Image image, Font font, Size size, Point location, string text, int foreColor, int backColor, PointF textLocation)
        {
            // -1 keeps the default (a transparent back, the inherited text colour); any other value
            // is a packed ARGB colour. Opaque white is -1 too, so it falls back to the default.
            this.BackColor = Color.Transparent;
            if (backColor != -1)
            {
                this.BackColor = Color.FromArgb(backColor);
            }
            if (foreColor != -1)
            {
                this.ForeColor = Color.FromArgb(foreColor);
            }
            this.BackgroundImage = image;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.Font = font;
            this.Text = text;
            this.Size = size;
            this.Location = location;
            this.textLocation = textLocation;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Brush brush = new SolidBrush(this.ForeColor))
            {
                e.Graphics.DrawString(this.Text, this.Font, brush, textLocation);
            }
        }
    }
}
