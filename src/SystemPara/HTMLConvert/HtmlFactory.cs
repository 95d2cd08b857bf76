/*
 * Builds the web form of one page element: GetHtmlCode picks the markup by LayerClass, then writes
 * one CSS rule from the layer's box, colour and font, and GetFeedBackCode writes the feedback
 * codes as one script line. Commands turns the element's actions for one ID into script calls for
 * the event attributes. Text placed in a single-quoted script string goes through Js, and text
 * placed in markup or an attribute goes through Html, with Js applied first and Html second.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;

namespace ZenviTo.SystemPara.HTMLConvert
{
    /// <summary>
    /// 网页生成: turns one page element into its CSS rule and body markup. The markup calls the
    /// functions of func.js (zvGoto, zvFrame, zvSend, zvImg, zvToggle); every layer has the id
    /// L&lt;LayerID&gt;.
    /// </summary>
    public class HtmlFactory
    {
        public HtmlResult GetHtmlCode(HtmlElementStru element)
        {
            HtmlResult hr = new HtmlResult();
            string id = "L" + element.LayerID;
            // pic2 falls back to Pic1, so a button with only one picture keeps showing it while it
            // is pressed.
            string pic1 = Js(element.Pic1), pic2 = Js(element.Pic2 ?? element.Pic1);
            string img = element.Pic1 == null ? "" : "<img src=\"" + Html(element.Pic1) + "\" alt=\"\" />";
            // The caption is escaped before the breaks are inserted, so the <br/> tags survive.
            // "\r\n" is replaced first, so "a\r\nb" becomes "a<br/>b" rather than a break with a
            // stray carriage return.
            string label = element.LabelText == null ? "" : "<span>" + Html(element.LabelText).Replace("\r\n", "<br/>").Replace("\n", "<br/>") + "</span>";
            switch (element.LayerClass)
            {
                case 4:
                    hr.HtmlBody = "<iframe id=\"" + id + "\" name=\"" + id + "\" src=\"" + Html(element.LabelText) + "\" frameborder=\"0\" scrolling=\"no\"></iframe>";
                    break;
                case 10:
                    // Press shows pic2 and runs action 0, release shows pic1 and runs action 1,
                    // and mouse-out only restores pic1. Each script is Html-escaped after Js, so a
                    // \' stays intact and the browser decodes &amp; or &quot; before running it.
                    hr.HtmlBody = "<div id=\"" + id + "\" onmousedown=\"" + Html("zvImg(this,'" + pic2 + "');" + Commands(element, 0))
                        + "\" onmouseup=\"" + Html("zvImg(this,'" + pic1 + "');" + Commands(element, 1))
                        + "\" onmouseout=\"" + Html("zvImg(this,'" + pic1 + "');") + "\">" + img + label + "</div>";
                    break;
                case 11:
                    hr.HtmlBody = "<div id=\"" + id + "\" onmousedown=\"" + Html(Commands(element, 0))
                        + "\" onmouseup=\"" + Html(Commands(element, 1))
                        + "\" onclick=\"" + Html("zvToggle(this,'" + pic1 + "','" + pic2 + "');") + "\">" + img + label + "</div>";
                    break;
                case 12:
                    hr.HtmlBody = "<div id=\"" + id + "\">" + img + "</div>";
                    break;
                case 13:
                    hr.HtmlBody = "<div id=\"" + id + "\">" + label + "</div>";
                    break;
                default:
                    // The other classes have no web form.
                    hr.HtmlBody = "";
                    hr.LayerCSS = "";
                    return hr;
            }
            StringBuilder css = new StringBuilder();
            // Example: LayerID 5 at 10,20 with size 80×30 gives "#L5 { position:absolute;
            // left:10px; top:20px; width:80px; height:30px; overflow:hidden;".
            css.AppendFormat("#{0} {{ position:absolute; left:{1}px; top:{2}px; width:{3}px; height:{4}px; overflow:hidden;", id, element.LayerLeft, element.LayerTop, element.LayerWidth, element.LayerHeight);
            if (!element.LayerColor.IsEmpty)
                css.AppendFormat(" color:#{0:x2}{1:x2}{2:x2};", element.LayerColor.R, element.LayerColor.G, element.LayerColor.B);
            if (element.LayerFont != null)
            {
                Font f = element.LayerFont;
                // The invariant culture keeps 10.5 points as "10.5" under a decimal-comma culture.
                // Quotes are stripped from the family name because it sits inside single quotes.
                css.AppendFormat(CultureInfo.InvariantCulture, " font-family:'{0}'; font-size:{1}pt;", f.Name.Replace("'", ""), f.SizeInPoints);
                if (f.Bold) css.Append(" font-weight:bold;");
                if (f.Italic) css.Append(" font-style:italic;");
                if (f.Underline || f.Strikeout) css.Append(" text-decoration:" + (f.Underline ? "underline " : "") + (f.Strikeout ? "line-through" : "") + ";");
            }
            css.Append(" }");
            if (element.LayerClass == 10 || element.LayerClass == 11)
            {
                // The image fills the button; the caption is centred on it.
                css.AppendFormat("\r\n#{0} img {{ position:absolute; left:0; top:0; width:100%; height:100%; }}", id);
                css.AppendFormat("\r\n#{0} span {{ position:absolute; left:0; top:0; width:100%; height:100%; display:flex; align-items:center; justify-content:center; }}", id);
            }
            else if (element.LayerClass == 12)
                css.AppendFormat("\r\n#{0} img {{ width:100%; height:100%; }}", id);
            hr.LayerCSS = css.ToString();
            return hr;
        }

        /// <summary>
        /// The feedback codes as a script array (zvFeedBack), for a page that matches the answers
        /// in the postresult frame.
        /// </summary>
        public string GetFeedBackCode(List<HtmlFeedbackStru> feedbacks)
        {
            // A null code becomes '' and every code is trimmed, so ["ff 01 ", null] gives var
            // zvFeedBack = ['ff 01', '']; and an empty list gives an empty array.
            List<string> codes = new List<string>();
            foreach (HtmlFeedbackStru fb in feedbacks)
                codes.Add("'" + Js((fb.HexFeedBack ?? "").Trim()) + "'");
            return "var zvFeedBack = [" + string.Join(", ", codes) + "];";
        }

        /// <summary>
        /// The script of the action with this ID: 1 jump, 2 switch frame, 3 send; the others do
        /// nothing on the web.
        /// </summary>
        private static string Commands(HtmlElementStru element, byte actionID)
        {
            StringBuilder js = new StringBuilder();
            // Only actions whose ActionID matches are used, and their commands keep their order. A
            // command with no text or another CommandID adds nothing. Example: CommandID 2,
            // LayerID 7 and "p2.htm" add zvFrame('L7','p2.htm');.
            foreach (HtmlActionStru action in element.Actions)
            {
                if (action.ActionID != actionID)
                    continue;
                foreach (HtmlCommandStru cmd in action.Commands)
                {
                    if (cmd.ActionText == null)
                        continue;
                    if (cmd.CommandID == 1)
                        js.Append("zvGoto('" + Js(cmd.ActionText) + "');");
                    else if (cmd.CommandID == 2)
                        js.Append("zvFrame('L" + cmd.LayerID + "','" + Js(cmd.ActionText) + "');");
                    else if (cmd.CommandID == 3)
                        js.Append("zvSend('" + Js(cmd.ActionText.Trim()) + "');");
                }
            }
            return js.ToString();
        }

        private static string Js(string s)
        {
            // Backslashes are doubled first so the ones added before quotes are not doubled again;
            // "it's" becomes it\'s.
            return s == null ? "" : s.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "").Replace("\n", "\\n");
        }

        private static string Html(string s)
        {
            // & goes first so the entities made by the later replacements are not escaped twice.
            // Single quotes are left as they are.
            return s == null ? "" : s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }
    }
}
