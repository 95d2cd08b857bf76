/*
 * Tests the compiler from the outside: CPolanCode.codeExp on single expressions, ActEditVal's
 * check of event code through its static listMessage, and a full build through Compile, which
 * reads the Tasklib.xml written under Folder. The build tests share static state
 * (StaticVar.PProject, StaticVar.datList, ActEditVal.listMessage) set up by an Editor in a using
 * block, so whatever a test changes must be put back before the next test.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ExpCheck;
using Xunit;
using ZenviTo;
using ZenviTo.Controls;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;
using static Editor;

/// <summary>
/// The rules 编译 rests on: the expression check and its reverse-Polish output, the task names, the statement each kind
/// of line compiles to.
/// </summary>
public class CompileRuleTests
{
    /// <summary>
    /// In the output, == becomes =, a unary plus is dropped, outer parentheses and a closing
    /// semicolon vanish, strings keep their quotes, and a function called with () loses the
    /// brackets. A function given an argument, a bare name or unbalanced brackets is rejected.
    /// </summary>
    [Theory]
    [InlineData("Page(1).Control(2).Property(3)=1", "Page(1).Control(2).Property(3) 1 =")]
    [InlineData("(Page(1).Control(3).Property(15)>=10&&Page(1).Control(4).Property(15)!=0)", "Page(1).Control(3).Property(15) 10 >= Page(1).Control(4).Property(15) 0 != &&")]
    [InlineData("(Page(\"主页\").Control(\"按钮1\").Property(\"值\")<5);", "Page(\"主页\").Control(\"按钮1\").Property(\"值\") 5 <")]
    [InlineData("Page(1).Control(3).Property(15)*2+1", "Page(1).Control(3).Property(15) 2 * 1 +")]
    [InlineData("Page(1).Control(3).Property(15)+'-'+1", "Page(1).Control(3).Property(15) '-' + 1 +")]
    [InlineData("Page(253).Control(0).Function(202)()", "Page(253).Control(0).Function(202)")]
    [InlineData("(2+3)*4 || 1==+1", "2 3 + 4 * 1 1 = ||")]
    [InlineData("false", "false")]
    [InlineData("", null)]
    [InlineData("Page(1).Control(2).Property(3)>", null)]
    [InlineData("(1+2", null)]
    [InlineData("1+2)", null)]
    [InlineData("1 2", null)]
    [InlineData("x=1", null)]
    [InlineData("Page(1).Control(2).Function(3)(5)", null)]
    [InlineData("Page(1).Control(x).Property(3)", null)]
    public void CodeExpChecksAndWritesReversePolish(string exp, string rpn)
    {
        CPolanCode code = new CPolanCode();
        // A rejected expression must also leave the output empty.
        Assert.Equal(rpn != null, code.codeExp(exp));
        Assert.Equal(rpn ?? "", code.codeStack.GetOutputResult());
    }

    [Theory]
    [InlineData("Page(\"通讯\").Control(\"常用\").Function(\"修改目标机IP\")(127.0.0.1:8000)\r\nPage(\"系统\").Control(\"常用\").Function(\"跳页\")(2)", null)]
    [InlineData("Page(253).Control(0).Function(202)(1)\r\nPage(250).Control(0).Function(0)(100)\r\nPage(\"系统\").Control(\"常用\").Function(\"播放音效一\")()", null)]
    [InlineData("Page(\"通讯\").Control(\"常用\").Function(\"无此指令\")(ff)", "第1行语句中的参数不正确")]
    [InlineData("if(Page(\"主页\").Control(\"按钮\").Property(\"宽度\")>1)\r\nbreak;", "第1行有语法错误,表达式后面缺少{")]
    [InlineData("if(Page(1).Control(1).Property(3)>)\r\n{\r\n}", "第1行表达式不正确")]
    [InlineData("{\r\nbreak;", "第1行缺少对应的{或者}符号")]
    [InlineData("x=1;", "第1行不可识别的语句")]
    public void TheCheckKnowsTheCommandsAndTheMistakes(string code, string message)
    {
        // The object is discarded because the check runs in the constructor and its messages land
        // in the static list, which must then hold only this check's messages.
        new ActEditVal(code);
        Assert.Equal(message == null ? new string[0] : new[] { message }, ActEditVal.listMessage);
    }

    /// <summary>The lists the check reads: a command set's actions by the set's name, and the functions of no known class.</summary>
    [Fact]
    public void TheCheckReadsTheListsOfACommandSetAndOfAnUnknownClass()
    {
        // Empty code gives a check object with no messages. Set "系统" with "1" lists actions 1 and
        // 2, and class -1 lists no functions.
        ActEditVal check = new ActEditVal("");
        Assert.Equal(new[] { "1 跳页", "2 播放音效一" }, check.getActionList("系统", "1").Select(a => a.id + " " + a.name));
        Assert.Empty(check.getFunctionList(-1));
    }

    /// <summary>Builds the project as 编译 does after the check (save, then createXml) and returns Tasklib.xml.</summary>
    static XmlDocument Compile()
    {
        // Folder comes from the static import of Editor, and the build is read from its comp
        // subfolder.
        StaticVar.PProject.SaveProject();
        new CreatPrjXml().createXml();
        XmlDocument tasks = new XmlDocument();
        tasks.Load(Path.Combine(Folder, "comp", "Tasklib.xml"));
        return tasks;
    }

    [Fact]
    public void TaskNamesArePageControlAndEventInHexOrUnderscoreAndFeedback()
    {
        using (Editor ed = new Editor(null))
        {
            // Page 10 and control 26 give the hex prefixes 0a and 1a, so the page's event 1 yields
            // "0a离开", the button's event 0 yields "0a1a按下", and the single feedback entry yields
            // "_0".
            StaticVar.PProject.CreateNewPage(10, "主页", 1, 800, 480);
            PageWindow page = StaticVar.PProject.currPage;
            page.OperArea.eventList[1].eventData = "break;";
            ECButton button = new ECButton();
            button.InitContorlAttr(page, 26, "普通按钮26", 16, 20, 30);
            button.InitEvent(16);
            page.ControlList.Add(button);
            button.eventList[0].eventData = "break;";
            StaticVar.datList = new List<ResProperty> { new ResProperty { name = "ff fe 03", img1 = "Page(10).Control(26).Property(3)=5;", img2 = "" } };

            XmlDocument tasks = Compile();
            // datList is cleared before the assertion, so a failure does not leave the feedback
            // entry behind for the next test.
            StaticVar.datList = new List<ResProperty>();
            Assert.Equal(new[] { "0a离开", "0a1a按下", "_0" }, tasks.SelectNodes("//task/name").Cast<XmlNode>().Select(n => n.InnerText));
        }
    }

    /// <summary>
    /// Writes each statement as "name tid pid eid cid [text]", where the text is only its own text
    /// nodes, followed by each child element as name{...} rendered the same way. A statement with
    /// no name starts with a space, as in " 16 1 1 3 [300]".
    /// </summary>
    static string Render(XmlElement graphics)
    {
        List<string> lines = new List<string>();
        foreach (XmlElement st in graphics.ChildNodes)
        {
            string text = string.Concat(st.ChildNodes.Cast<XmlNode>().Where(n => !(n is XmlElement)).Select(n => n.Value));
            lines.Add(string.Join(" ", st.GetAttribute("name"), st.GetAttribute("tid"), st.GetAttribute("pid"), st.GetAttribute("eid"), st.GetAttribute("cid")) + " [" + text + "]");
            foreach (XmlElement branch in st.ChildNodes.OfType<XmlElement>())
                lines.Add(branch.Name + "{" + Render(branch) + "}");
        }
        return string.Join("\n", lines);
    }

    [Fact]
    public void EachKindOfLineCompilesToItsStatement()
    {
        using (Editor ed = new Editor("主页"))
        {
            string width = "Page(\"主页\").Control(\"普通按钮1\").Property(\"宽度\")";
            ControlBase button = Place(16, 20, 30);
            Place(13, 200, 30);
            button.eventList[0].eventData = string.Join("\r\n",
                "for(i=0;i<10;i++)", "{", "break;", "}",
                "while(" + width + "<100)", "{", "continue;", "}",
                "do", "{", "delay(100)", "}", "while(" + width + "<5);",
                "if(" + width + ">2)", "{", "break;", "}",
                "if(Page(\"主页\").Control(2).Property(\"标题\")==1)", "{", "label(\"L1\")", "}", "else // otherwise", "{", "goto(\"L1\")", "}",
                "open(\"t1\")", "close(\"t1\")", "enable(\"t1\")", "disable(\"t1\")", "suspend(\"t1\")", "resume(\"t1\")", "call(\"t1\")",
                width + "=Page(\"主页\").Control(\"普通按钮1\").Property(\"高度\")*2+1;",
                width + "=300;",
                width + "=(2+3)*Page(\"主页\").Control(\"普通按钮1\").Property(\"高度\");",
                "Page(\"主页\").Control(\"普通按钮1\").Property(\"标题\")=\"abc\";",
                "Page(\"系统功能\").Control(\"功能\").Function(\"播报声音\")(1)",
                CompileTests.Send);

            // The code must pass the check with no message before it is compiled.
            new ActEditVal(button.eventList[0].eventData);
            Assert.Empty(ActEditVal.listMessage);
            XmlElement graphics = (XmlElement)Compile().SelectSingleNode("//task/graphics");
            // Names become numbers (宽度 is Property(3), 高度 is Property(4)), and a for loop keeps
            // only its count 10. The // comment after else is dropped, label loses its quotes
            // while goto keeps them, and an if with no else still gets an empty expfalse.
            Assert.Equal(string.Join("\n",
                "for 255 0 0 2 [10]", "exptrue{break 255 0 0 7 []}",
                "while 255 0 0 3 [Page(1).Control(1).Property(3) 100 <]", "exptrue{continue 255 0 0 8 []}",
                "dowhile 255 0 0 4 [Page(1).Control(1).Property(3) 5 <]", "exptrue{delay 255 0 0 9 [100]}",
                "if 255 0 0 1 [Page(1).Control(1).Property(3) 2 >]", "exptrue{break 255 0 0 7 []}", "expfalse{}",
                "if 255 0 0 1 [Page(1).Control(2).Property(10) 1 =]", "exptrue{label 255 0 0 5 [L1]}", "expfalse{goto 255 0 0 6 [\"L1\"]}",
                "open 255 0 1 0 [t1]", "close 255 0 1 1 [t1]", "enable 255 0 1 2 [t1]", "disable 255 0 1 3 [t1]",
                "suspend 255 0 1 4 [t1]", "resume 255 0 1 5 [t1]", "call 255 0 1 11 [t1]",
                " 16 1 1 3 [Page(1).Control(1).Property(4) 2 * 1 +]", " 16 1 1 3 [300]", " 16 1 1 3 [2 3 + Page(1).Control(1).Property(4) *]", " 16 1 1 12 [abc]",
                " 253 253 0 203 []", " 253 253 0 203 [Page(253).Control(0).Function(203)]", " 252 252 1 1 [ff fe 01]"), Render(graphics));
        }
    }
}
