using System;
using System.Windows.Forms;

namespace ZenviTo.Controls
{
    /// <summary>
    /// The on-screen browser of ECBrowser: a padded wrapper whose web browser is public.
    /// </summary>
    public class ECkerlBrowser : UserControl
    {
        public KeptUrlBrowser webBrowser1;

        public ECkerlBrowser()
        {
            this.webBrowser1 = new KeptUrlBrowser();
            this.webBrowser1.Dock = DockStyle.Fill;
            ((Control)this.webBrowser1).Enabled = false;
            this.webBrowser1.Name = "webBrowser1";
            this.Controls.Add(this.webBrowser1);
            this.Name = "ECkerlBrowser";
            this.Padding = new Padding(10);
            this.Size = new System.Drawing.Size(320, 240);
        }
    }

    /// <summary>
    /// A WebBrowser that reads back the address it was given: Mono's WebBrowser forgets it,
    /// and ECBrowser saves what it reads back.
    /// </summary>
    public class KeptUrlBrowser : WebBrowser
    {
        private Uri _Url;

        public new Uri Url
        {
            get { return _Url; }
            set
            {
                _Url = value;
                // Mono's WebBrowser throws on a null address (a new or cloned element has none).
                if (value != null)
                    base.Url = value;
            }
        }
    }
}
