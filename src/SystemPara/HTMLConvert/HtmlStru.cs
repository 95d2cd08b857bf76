using System.Collections.Generic;
using System.Drawing;

namespace ZenviTo.SystemPara.HTMLConvert
{
    /// <summary>
    /// 网页元素: one element of a page as the HTML export sees it.
    /// </summary>
    public class HtmlElementStru
    {
        public byte LayerID;
        public byte LayerClass;
        public int LayerTop;
        public int LayerLeft;
        public int LayerWidth;
        public int LayerHeight;
        public Color LayerColor = Color.Empty;
        public Font LayerFont;
        public string LabelText;
        public string Pic1;
        public string Pic2;
        public List<HtmlActionStru> Actions = new List<HtmlActionStru>();
    }

    /// <summary>
    /// 网页事件: the commands one event runs.
    /// </summary>
    public class HtmlActionStru
    {
        public byte ActionID;
        public List<HtmlCommandStru> Commands = new List<HtmlCommandStru>();
    }

    /// <summary>
    /// 网页命令: 1 jump, 2 switch frame, 3 send; 255 does nothing.
    /// </summary>
    public class HtmlCommandStru
    {
        public int CommandID = 255;
        public byte LayerID;
        public string ActionText;
    }

    /// <summary>
    /// 反馈码
    /// </summary>
    public class HtmlFeedbackStru
    {
        public string HexFeedBack;
    }

    /// <summary>
    /// 转换结果: the element's CSS rule and its body markup.
    /// </summary>
    public class HtmlResult
    {
        public string LayerCSS;
        public string HtmlBody;
    }
}
