/*
 * Checks the markup and CSS that HtmlFactory.GetHtmlCode makes for one element on layer 7 with two
 * actions. Element builds a press action and a release action holding sample commands, so each
 * class case shows which commands that kind turns into script calls and which it drops. The
 * culture test checks that colour and font come out the same under a culture with a decimal comma.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using Xunit;
using ZenviTo.SystemPara.HTMLConvert;

/// <summary>The HTML export: what HtmlFactory makes of each element class.</summary>
public class HtmlTests
{
    static HtmlElementStru Element(byte cls, string label)
    {
        // Every element sits at left 1, top 2, with size 3 by 4, which the CSS prefix check relies
        // on.
        HtmlElementStru e = new HtmlElementStru { LayerID = 7, LayerClass = cls, LayerLeft = 1, LayerTop = 2, LayerWidth = 3, LayerHeight = 4, LabelText = label };
        // Classes 4 and 13 get no pictures; every other class gets the normal and pressed images.
        if (cls != 4 && cls != 13)
        {
            e.Pic1 = "Images/1_7_1.png";
            e.Pic2 = "Images/1_7_2.png";
        }
        HtmlActionStru down = new HtmlActionStru { ActionID = 0 }, up = new HtmlActionStru { ActionID = 1 };
        // The expected markup sends command 3's text with its trailing space trimmed, while
        // command 255 and command 2 without a layer leave no call.
        down.Commands.Add(new HtmlCommandStru { CommandID = 3, ActionText = "FE 05 00 01 00 00 FE " });
        down.Commands.Add(new HtmlCommandStru { CommandID = 255, ActionText = "127.0.0.1:8000" });
        down.Commands.Add(new HtmlCommandStru { CommandID = 2 });
        up.Commands.Add(new HtmlCommandStru { CommandID = 1, ActionText = "index.html" });
        // Command 2 with layer 4 loads 5.html into frame L4, command 1 goes to index.html, and the
        // empty command adds nothing.
        up.Commands.Add(new HtmlCommandStru { CommandID = 2, LayerID = 4, ActionText = "5.html" });
        up.Commands.Add(new HtmlCommandStru());
        e.Actions.Add(down);
        e.Actions.Add(up);
        return e;
    }

    [Theory]
    [InlineData(4, "5.html", "<iframe id=\"L7\" name=\"L7\" src=\"5.html\" frameborder=\"0\" scrolling=\"no\"></iframe>")]
    [InlineData(10, "开", "<div id=\"L7\" onmousedown=\"zvImg(this,'Images/1_7_2.png');zvSend('FE 05 00 01 00 00 FE');\" onmouseup=\"zvImg(this,'Images/1_7_1.png');zvGoto('index.html');zvFrame('L4','5.html');\" onmouseout=\"zvImg(this,'Images/1_7_1.png');\"><img src=\"Images/1_7_1.png\" alt=\"\" /><span>开</span></div>")]
    [InlineData(11, "开", "<div id=\"L7\" onmousedown=\"zvSend('FE 05 00 01 00 00 FE');\" onmouseup=\"zvGoto('index.html');zvFrame('L4','5.html');\" onclick=\"zvToggle(this,'Images/1_7_1.png','Images/1_7_2.png');\"><img src=\"Images/1_7_1.png\" alt=\"\" /><span>开</span></div>")]
    [InlineData(12, null, "<div id=\"L7\"><img src=\"Images/1_7_1.png\" alt=\"\" /></div>")]
    [InlineData(13, "a<b & \"c\"\r\nd", "<div id=\"L7\"><span>a&lt;b &amp; &quot;c&quot;<br/>d</span></div>")]
    [InlineData(14, "x", "")]
    public void EachClassGetsItsMarkup(byte cls, string label, string body)
    {
        // Class 14 gives no markup, and class 13 escapes <, & and quotes and turns CRLF into
        // <br/>.
        HtmlResult hr = new HtmlFactory().GetHtmlCode(Element(cls, label));
        Assert.Equal(body, hr.HtmlBody);
        // The CSS is empty exactly when the body is empty.
        Assert.Equal(body == "", hr.LayerCSS == "");
        if (body != "")
            Assert.StartsWith("#L7 { position:absolute; left:1px; top:2px; width:3px; height:4px;", hr.LayerCSS);
    }

    [Fact]
    public void ColourAndFontBecomeCssWhateverTheCulture()
    {
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        // German culture writes a decimal comma, yet 9.75 must still come out with a point.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            HtmlElementStru e = Element(13, "x");
            // The alpha is dropped; the RGB parts give #12ab0f in lower case.
            e.LayerColor = Color.FromArgb(255, 0x12, 0xab, 0x0f);
            e.LayerFont = new Font(FontFamily.GenericSansSerif, 9.75f, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline);
            string css = new HtmlFactory().GetHtmlCode(e).LayerCSS;
            Assert.Contains(" color:#12ab0f;", css);
            Assert.Contains(" font-size:9.75pt; font-weight:bold; font-style:italic; text-decoration:underline ;", css);
            // An element with no colour set writes no color rule.
            Assert.DoesNotContain("color", new HtmlFactory().GetHtmlCode(Element(13, "x")).LayerCSS);
        }
        finally { Thread.CurrentThread.CurrentCulture = culture; }
    }
}
