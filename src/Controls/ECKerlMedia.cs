/*
 * Hosts one media player that fills the control inside a 5-pixel padding, so the UserControl's own
 * surface shows as a frame around it.
 */
using System.Windows.Forms;
using AxWMPLib;

namespace ZenviTo.Controls
{
    /// <summary>
    /// The on-screen player of ECMedia: a padded wrapper around the media player.
    /// </summary>
    public class ECKerlMedia : UserControl
    {
        public AxWindowsMediaPlayer axWindowsMediaPlayer1;

        public ECKerlMedia()
        {
            this.axWindowsMediaPlayer1 = new AxWindowsMediaPlayer();
            this.axWindowsMediaPlayer1.Dock = DockStyle.Fill;
            // Created disabled, so the player takes no mouse or keyboard input.
            this.axWindowsMediaPlayer1.Enabled = false;
            this.axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
            this.Controls.Add(this.axWindowsMediaPlayer1);
            this.Name = "ECKerlMedia";
            this.Padding = new Padding(5);
            this.Size = new System.Drawing.Size(320, 240);
        }
    }
}
