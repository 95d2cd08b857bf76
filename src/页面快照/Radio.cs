/*
 * A Label that mimics a radio button: the text is right-aligned and a 32×30 image sits on the
 * left, loaded from RES/Android_Image/radio1.jpg when checked and radio2.jpg otherwise.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ZenviTo.页面快照
{
    class Radio : Label
    {
        public Radio(Size size, Point point, string text,bool check,Font font,int foreColor)
        {
            // -1 keeps the inherited colour; any other value is read as packed ARGB.
            if (foreColor!=-1)
            {
                this.ForeColor = Color.FromArgb(foreColor);
            }
            this.Font = font;
            this.Text = text;
            this.Size = size;
            this.Location = point;
            this.TextAlign =  ContentAlignment.MiddleRight;
            this.ImageAlign = ContentAlignment.MiddleLeft;
            if (check)
            {
                // A resized Bitmap copy is kept and the file image disposed, so the file is not
                // held open.
                using (Image img = Image.FromFile(Application.StartupPath + "/RES/Android_Image/radio1.jpg"))
                {
                    this.Image = new Bitmap(img, new Size(32, 30));
                }
            }
            else
            {
                using (Image img = Image.FromFile(Application.StartupPath + "/RES/Android_Image/radio2.jpg"))
                {
                    this.Image = new Bitmap(img, new Size(32, 30));
                }
            }
        }
    }
}
