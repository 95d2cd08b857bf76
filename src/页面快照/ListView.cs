using System;
using System.Windows.Forms;
using System.Drawing;

namespace ZenviTo.页面快照
{
    /// <summary>
    /// Preview of a list box: one row per item over the back colour, each with a light divider
    /// under it. The items come as one text, each followed by "\r\n".
    /// </summary>
    class ListView : Label
    {
        public ListView(Size size, Point location, string text, Font font, int foreColor, int backColor)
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
            // The piece after the last "\r\n" is empty and gets no row.
            string[] items = this.Text.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            int rowHeight = this.Font.Height + 8;
            using (Brush brush = new SolidBrush(this.ForeColor))
            {
                for (int i = 0; i < items.Length - 1; i++)
                {
                    int y = i * rowHeight;
                    e.Graphics.DrawString(items[i], this.Font, brush, 4, y + 4);
                    e.Graphics.DrawLine(Pens.LightGray, 0, y + rowHeight - 1, this.Width, y + rowHeight - 1);
                }
            }
        }
    }
}
