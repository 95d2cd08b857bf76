/*
 * Checks XmlOperate's string helpers that rewrite, take apart and evaluate Page/Control reference
 * text, and checks that StaticVar.addFeedBacks and XmlOperate.getFeedBackFunct round-trip a
 * feedback list through an XmlDocument.
 */
using System.Xml;
using Xunit;
using ZenviTo.SystemPara;

public class XmlOperateTests
{
    [Theory]
    [InlineData("Page(\"主页\").Control(\"按钮1\").Property(\"值\")", "Page(1).Control(3).Property(15)")]
    [InlineData("Page(\"主页\").Control(\"按钮1\").Property(\"值\")==1&&Page(2).Control(4).Function(\"a b\")", "Page(1).Control(3).Property(15)==1&&Page(1).Control(3).Function(15)")]
    [InlineData("'abc'", "'abc'")]
    public void TrimSignPutsTheIDsIntoEveryReference(string text, string expected)
    {
        // Every Page, Control, Property and Function argument, whether quoted name or number,
        // becomes 1, 3 or 15. Function takes the property id, as Function("a b") becoming
        // Function(15) shows, and quoted text outside references is kept.
        Assert.Equal(expected, XmlOperate.trimSign(text, "1", "3", "15"));
    }

    [Theory]
    [InlineData("Page(\"通讯\").Control(\"常用\").Function(\"发送指令\")(ff fe 01)", "ff fe 01")]
    [InlineData("Page(253).Control(0).Function(202)(Page(\"1\").Control(\"a\").Property(\"b\")+'-'+2)", "Page(\"1\").Control(\"a\").Property(\"b\")+'-'+2")]
    [InlineData("Page(253).Control(0).Function(200)()", "")]
    [InlineData("Page(1).Control(2).Property(3)=5;", "")]
    public void GetFunctionParaTakesTheBracketsAfterTheFunction(string line, string expected)
    {
        // The result is the text inside the brackets after Function(...), with nested brackets
        // included. Empty brackets and a line without a function both give an empty string.
        Assert.Equal(expected, XmlOperate.getFunctionPara(line));
    }

    [Theory]
    [InlineData("(3>2)", "true")]
    [InlineData("(1=2)", "false")]
    [InlineData("(Page(1).Control(3).Property(15)=1)", "(Page(1).Control(3).Property(15)=1)")]
    public void ValueOfDecidesOnlyConstantComparisons(string exp, string expected)
    {
        Assert.Equal(expected, XmlOperate.valueOf(exp));
    }

    [Fact]
    public void FeedBacksReadBackAsTheyAreWritten()
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml("<Project/>");
        var list = new System.Collections.Generic.List<ZenviTo.DockWindow.ResProperty> {
            new ZenviTo.DockWindow.ResProperty { name = "ff fe 03", img1 = "Page(1).Control(2).Property(3)=5;", img2 = "1" } };
        StaticVar.addFeedBacks(doc, doc.DocumentElement, list, 0);
        var back = XmlOperate.getFeedBackFunct(doc);
        Assert.Equal("ff fe 03", back[0].name);
        Assert.Equal("Page(1).Control(2).Property(3)=5;", back[0].img1);
        Assert.Equal("1", back[0].img2);
        // getDataRowText takes the value between = and ;, so Property(3)=5; gives 5.
        Assert.Equal("5", XmlOperate.getDataRowText(back[0].img1));
    }
}
