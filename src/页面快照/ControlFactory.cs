/*
 * Builds a preview control for one designer control, choosing its type from the numeric _Class of
 * the ControlBase. Each case casts cBase to the matching EC class to read title, font, colors and
 * state. Size and location come from the designer's pControl, except for media and browser, which
 * use their own 宽度 and 高度. Colors are passed as ARGB integers. A class number with no case yields
 * null.
 */
using System.Windows.Forms;
using System.Drawing;
using ZenviTo.Controls;
using ZenviTo.页面快照;
using ZenviTo.控件;

namespace ZenviTo.页面快照
{
    public class ControlFactory
    {
        /// <summary>
        /// Returns null for any _Class outside 10–20, 31 and 32.
        /// </summary>
        public static Control CreateControl(ControlBase cBase)
        {
            Control c = null;
            switch (cBase._Class)
            {
                case 10:
                    ECGButton ecgB = cBase as ECGButton;
                    // ECGButton and ECGSwitch both become a SwitchButton; the title position comes
                    // from 标题横坐标 and 标题纵坐标.
                    c = new SwitchButton(ecgB.图片, ecgB.字体, cBase.pControl.Size, cBase.pControl.Location,
                        ecgB.标题, ecgB.前景色.ToArgb(), ecgB.背景色.ToArgb(), new PointF(ecgB.标题横坐标, ecgB.标题纵坐标));
                    break;
                case 11:
                    ECGSwitch ecgSw = cBase as ECGSwitch;
                    // A switch is previewed with its 开的图片.
                    c = new SwitchButton(ecgSw.开的图片, ecgSw.字体, cBase.pControl.Size, cBase.pControl.Location,
                        ecgSw.标题, ecgSw.前景色.ToArgb(), ecgSw.背景色.ToArgb(), new PointF(ecgSw.标题横坐标, ecgSw.标题纵坐标));
                    break;
                case 12:
                    ECImage ecgI = cBase as ECImage;
                    // An image has no font or title: -1 is passed for both colors, and the title
                    // offset is fixed at (1, 1).
                    c = new SwitchButton(ecgI.图片, null, cBase.pControl.Size, cBase.pControl.Location,
                        null, -1, -1, new PointF(0 + 1, 0 + 1));
                    break;
                case 13:
                    ECLabel ecgL = cBase as ECLabel;
                    c = new Label();
                    Label lab = c as Label;
                    lab.Font = ecgL.字体;
                    // A transparent background lets only the text in its foreground color show.
                    lab.BackColor = Color.Transparent;
                    lab.ForeColor = ecgL.前景色;
                    lab.Size = cBase.pControl.Size;
                    lab.Location = cBase.pControl.Location;
                    lab.Text = ecgL.标题;
                    break;
                case 14:
                    ECText ecgText = cBase as ECText;
                    // Text is read from the live designer text box, so pControl must be an
                    // FensaToText.
                    FensaToText ecgKText = cBase.pControl as FensaToText;
                    c = new EditText(cBase.pControl.Size, cBase.pControl.Location, ecgKText.textBox1.Text, ecgText.字体, ecgText.前景色.ToArgb(), ecgText.背景色.ToArgb());
                    break;
                case 15:
                    ECTrackbar ecgTrac = cBase as ECTrackbar;
                    // Only size, location and 方向 are passed.
                    c = new VSeekBar(cBase.pControl.Size, cBase.pControl.Location, ecgTrac.方向);
                    break;
                case 16:
                    ECButton ecgBut = cBase as ECButton;
                    c = new CommonButton(cBase.pControl.Size, cBase.pControl.Location, ecgBut.标题, ecgBut.字体, ecgBut.前景色.ToArgb(), ecgBut.背景色.ToArgb());
                    break;
                case 17:
                    ECCheckBox ecgCh = cBase as ECCheckBox;
                    c = new CheckBox(cBase.pControl.Size, cBase.pControl.Location, ecgCh.标题, ecgCh.状态, ecgCh.字体, ecgCh.前景色.ToArgb());
                    break;
                case 18:
                    ECListBox ecgList = cBase as ECListBox;
                    string[] strList = ecgList.列表集合;
                    string str = "";
                    if (strList != null)
                    {
                        foreach (string st in strList)
                        {
                            // Each item is followed by \r\n, so {"a","b"} becomes "a\r\nb\r\n"; a
                            // null list gives an empty string.
                            str += st + "\r\n";
                        }
                    }
                    c = new ListView(cBase.pControl.Size, cBase.pControl.Location, str, ecgList.字体, ecgList.前景色.ToArgb(), ecgList.背景色.ToArgb());
                    break;
                case 19:
                    ECComboBox ecgCb = cBase as ECComboBox;
                    // Shows the fixed prompt 请选择 instead of any list item.
                    c = new Spinner(cBase.pControl.Size, cBase.pControl.Location, "请选择", ecgCb.字体);
                    break;
                case 20:
                    ECRadio ecgR = cBase as ECRadio;
                    c = new Radio(cBase.pControl.Size, cBase.pControl.Location, ecgR.标题, ecgR.状态, ecgR.字体, ecgR.前景色.ToArgb());
                    break;
                case 31:
                    ECMedia ecgMedia = cBase as ECMedia;
                    // Media and browser take their width and height from the EC object rather than
                    // from pControl.Size; location still comes from pControl.
                    c = new Media(new Size(ecgMedia.宽度,ecgMedia.高度), cBase.pControl.Location);
                    break;
                case 32:
                    ECBrowser ecgBro = cBase as ECBrowser;
                    c = new WebView(new Size(ecgBro.宽度, ecgBro.高度), cBase.pControl.Location);
                    break;
            }
            // c stays null for unmatched classes, so only a created control is named after
            // cBase._ID.
            if (c != null)
            {
                c.Name = cBase._ID.ToString();
            }
            return c;
        }
    }
}
