/*
 * A picture box of the given size and location that shows a fixed webview image from the startup
 * folder, stretched to fit.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ZenviTo.页面快照
{
    class WebView : PictureBox
    {
        public WebView(Size size, Point point)
        {
            this.Size = size;
            this.SizeMode = PictureBoxSizeMode.StretchImage;
            this.Image = Image.FromFile(Application.StartupPath + "/RES/Android_Image/webview.jpg");
            this.Location = point;
        }

    }
}
