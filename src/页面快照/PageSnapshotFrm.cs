using System.Drawing;
using System.Windows.Forms;
using ZenviTo.Controls;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;

namespace ZenviTo.页面快照
{
    /// <summary>
    /// A read-only window that shows a page as the panel would: its size, background colour and
    /// stretched picture, and its elements built anew by ControlFactory, laid out as the compile's
    /// page images lay them out (MainForm.LayoutControl). The page's own controls are never moved
    /// here. Hidden elements are shown, as in the page images.
    /// </summary>
    class PageSnapshotFrm : Form
    {
        public PageSnapshotFrm(PageWindow page)
        {
            Panel surface = new Panel();
            surface.Size = new Size(page.OperArea.宽度, page.OperArea.高度);
            surface.BackColor = page.OperArea.背景色;
            if (page.OperArea.背景图 != null)
            {
                surface.BackgroundImage = new Bitmap(page.OperArea.背景图);
                surface.BackgroundImageLayout = ImageLayout.Stretch;
            }
            foreach (ControlBase cb in page.ControlList)
            {
                StaticVar.mianForm.LayoutControl(cb, surface);
            }
            this.Controls.Add(surface);
            this.AutoScroll = true;
            this.ClientSize = surface.Size;
            this.Text = "页面快照 - " + page.OperArea.名称;
        }
    }
}
