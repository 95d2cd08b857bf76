using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZenviTo.页面快照
{
    /// <summary>
    /// Preview of a plain button: a slightly rounded face in the back colour, a darker border and the
    /// caption centred.
    /// </summary>
    class CommonButton : Label
    {
        private Color face = SystemColors.Control;

        public CommonButton(Size size, Point location, string text, Font font, int foreColor, int backColor)
        {
            // -1 keeps the default colour; any other value is a packed ARGB colour. The face is
            // painted rounded, so the control itself stays transparent.
            if (foreColor != -1)
            {
                this.ForeColor = Color.FromArgb(foreColor);
            }
            if (backColor != -1)
            {
                face = Color.FromArgb(backColor);
            }
            this.BackColor = Color.Transparent;
            this.Font = font;
            this.Text = text;
            this.Size = size;
            this.Location = location;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (GraphicsPath path = new GraphicsPath())
            using (Brush brush = new SolidBrush(face))
            using (Pen pen = new Pen(ControlPaint.Dark(face)))
            using (Brush text = new SolidBrush(this.ForeColor))
            using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                int w = this.Width - 1, h = this.Height - 1, r = 6;
                path.AddArc(0, 0, r, r, 180, 90);
                path.AddArc(w - r, 0, r, r, 270, 90);
                path.AddArc(w - r, h - r, r, r, 0, 90);
                path.AddArc(0, h - r, r, r, 90, 90);
                path.CloseFigure();
                e.Graphics.FillPath(brush, path);
                e.Graphics.DrawPath(pen, path);
                e.Graphics.DrawString(this.Text, this.Font, text, new RectangleF(0, 0, this.Width, this.Height), format);
            }
        }
    }
}
