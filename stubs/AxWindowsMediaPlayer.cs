// Stand-in for the Windows Media Player ActiveX control, which no registry serves and Mono cannot host:
// a plain dark box that shows the address of the media it is given, and plays nothing.
using System.Drawing;
using System.Windows.Forms;

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control
    {
        public AxWindowsMediaPlayer()
        {
            this.BackColor = Color.Black;
            this.ForeColor = Color.White;
        }

        public string URL
        {
            get { return this.Text; }
            set { this.Text = value; this.Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font, this.ClientRectangle, this.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}
