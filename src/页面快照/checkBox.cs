/*
 * A Label drawn as a checkbox, with its text on the right and a 32×32 image on the left picked
 * once by the check flag.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZenviTo.页面快照
{
    class CheckBox:Label
    {
        public CheckBox(Size size,Point point,string text,bool check,Font font,int foreColor)
        {
            // -1 keeps the inherited ForeColor; any other value is a packed ARGB with alpha in the
            // top byte.
            if (foreColor != -1)
            {
                this.ForeColor = Color.FromArgb(foreColor);
            }
            this.Font = font;
            this.Text = text;
            this.Size = size;
            this.Location = point;
            this.TextAlign = ContentAlignment.MiddleRight;
            this.ImageAlign = ContentAlignment.MiddleLeft;
            if (check)
            {
                // The image is copied into a new Bitmap so the file is released when img is
                // disposed.
                using (Image img = Image.FromFile(Application.StartupPath + "/RES/Android_Image/checkBox2.jpg"))
                {
                    this.Image = new Bitmap(img, new Size(32, 32));
                }
            }
            else
            { 
                 using (Image img = Image.FromFile(Application.StartupPath + "/RES/Android_Image/checkBox1.jpg"))
                 {
                     this.Image = new Bitmap(img, new Size(32, 32));
                 }
            }
        }
    }
}
