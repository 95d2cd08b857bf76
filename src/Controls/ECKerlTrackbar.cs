/*
 * Wraps a single TrackBar in a padded, auto-sizing user control; the TrackBar fills it, starts
 * disabled and ignores Scroll.
 */
using System;
using System.Windows.Forms;
using ZenviTo.DockWindow;
using System.Drawing.Design;

namespace ZenviTo.Controls
{
    public partial class ECKerlTrackbar : UserControl
    {
        public ECKerlTrackbar()
        {
            InitializeComponent();
        }

        private void trackBar1_Scroll(object sender, EventArgs e)
        {

        }
    }
}
