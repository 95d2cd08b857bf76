using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using ZenviTo;
using ZenviTo.Controls;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;

/// <summary>
/// 编译 (MainForm.threadSave: save, ActEditVal on every event, CreatPrjXml.createXml, the page images, XmlOperate.Zip).
/// </summary>
public class CompileTests
{
    public const string Send = "Page(\"通讯\").Control(\"常用\").Function(\"发送指令\")(ff fe 01)";

    /// <summary>
    /// A new project in a temporary folder with page 主页 (ID 1) holding 普通按钮1 (ID 1); its 按下 event gets code.
    /// </summary>
    public static ECButton NewProject(string code)
    {
        string dir = Path.Combine(Path.GetTempPath(), "cmp" + Guid.NewGuid().ToString("N").Substring(0, 8));
        StaticVar.PProject.InitProject("演示", dir, "dev", "me", "1.0", 800, 480);
        StaticVar.PProject.CreateNewProject();
        StaticVar.solutionView.CreateProjectTree();
        StaticVar.PProject.CreateNewPage(1, "主页", 1, 800, 480);
        PageWindow page = StaticVar.PProject.currPage;
        ECButton button = new ECButton();
        button.InitContorlAttr(page, 1, "普通按钮1", 16, 20, 30);
        button.InitEvent(16);
        page.ControlList.Add(button);
        button.eventList[0].eventData = code;
        return button;
    }

    static string Folder => Path.Combine(StaticVar.PProject.prjPosition, StaticVar.PProject.prjName);

    [Fact]
    public void GoodCodeBuildsTheDevicePackage()
    {
        using (MainForm form = Ui.Start())
        {
            NewProject(Send + "\r\nif(Page(\"主页\").Control(\"普通按钮1\").Property(\"宽度\")>10)\r\n{\r\nPage(\"系统\").Control(\"常用\").Function(\"跳页\")(2)\r\n}");
            form.threadSave();

            Assert.Empty(StaticVar.lbxError.Items);
            Assert.Contains("任务文件生成完毕", StaticVar.lbxInfo.Items.Cast<string>());
            Assert.Same(form.dockPanel, StaticVar.outputView.DockPanel);
            string comp = Path.Combine(Folder, "comp");
            XmlDocument tasks = new XmlDocument();
            tasks.Load(Path.Combine(comp, "Tasklib.xml"));
            XmlElement task = (XmlElement)tasks.SelectSingleNode("/Project/tasklib/task");
            Assert.Single(tasks.SelectNodes("/Project/tasklib/task"));
            Assert.Equal("0101按下", task["name"].InnerText);
            XmlElement send = (XmlElement)task["graphics"].ChildNodes[0];
            Assert.Equal("252 252 1 1 ff fe 01", string.Join(" ", send.GetAttribute("tid"), send.GetAttribute("pid"), send.GetAttribute("eid"), send.GetAttribute("cid"), send.InnerText));
            XmlElement ifs = (XmlElement)task["graphics"].ChildNodes[1];
            Assert.Equal("Page(1).Control(1).Property(3) 10 >", ifs.FirstChild.Value);
            Assert.Equal("2", ifs["exptrue"].InnerText);
            Assert.True(File.Exists(Path.Combine(comp, "Prjoect.ect")));
            Assert.True(File.Exists(Path.Combine(comp, "sound1.wav")));
            using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(Path.Combine(comp, "P1.jpg")))
            {
                Assert.Equal(255, image.GetPixel(40, 50).A);
                Assert.Equal(0, image.GetPixel(400, 300).A);
            }
            using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(Folder, "演示.zip")))
            {
                Assert.Equal(Directory.GetFiles(comp).Select(Path.GetFileName).OrderBy(n => n), zip.Entries.Select(en => en.FullName).OrderBy(n => n));
            }
            Ui.Answer(form.Close, new[] { DialogResult.No });
        }
    }

    [Fact]
    public void CodeWithAMistakeIsListedAndNothingIsZipped()
    {
        using (MainForm form = Ui.Start())
        {
            NewProject("Page(\"通讯\").Control(\"常用\").Function(\"无此指令\")(ff)");
            form.threadSave();

            Assert.Equal(new[] { "页：主页 控件：普通按钮1 按下 事件中“第1行语句中的参数不正确”" }, StaticVar.lbxError.Items.Cast<string>());
            Assert.False(File.Exists(Path.Combine(Folder, "演示.zip")));
            Assert.False(Directory.Exists(Path.Combine(Folder, "comp")));
            // The status bar and toolbar states go on being updated.
            Assert.True(((Timer)typeof(MainForm).GetField("timer1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Enabled);
            Ui.Answer(form.Close, new[] { DialogResult.No });
        }
    }

    [Fact]
    public void EventEditorCodeIsKeptThroughSaveAndReopen()
    {
        using (MainForm form = Ui.Start())
        {
            ECButton button = NewProject("");
            StaticVar.PProject.SelectList.Add(button);
            string down = Send + "\r\nif(Page(\"主页\").Control(\"普通按钮1\").Property(\"宽度\")>10)\r\n{\r\nPage(\"系统\").Control(\"常用\").Function(\"跳页\")(2)\r\n}";
            Ui.Answer(() => typeof(MainForm).GetMethod("事件编辑器_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty }),
                new[] { DialogResult.OK }, editor =>
                {
                    ComboBox events = (ComboBox)editor.Controls["cmbEvent"];
                    editor.Controls["txtCode"].Text = down.Replace("\r\n", "\n");
                    events.SelectedIndex = 1;
                    editor.Controls["txtCode"].Text = "goto(\"L1\")";
                    ((Button)editor.Controls["btnOK"]).PerformClick();
                });
            StaticVar.PProject.SaveProject();
            StaticVar.PProject.pageList.Clear();
            StaticVar.PProject.OpenExistProject(Folder);

            ControlBase reopened = StaticVar.PProject.pageList.Single(p => p.ID == 1).ControlList.Single();
            Assert.Equal(new[] { down, "goto(\"L1\")" }, reopened.eventList.Select(ev => ev.eventData));
            Ui.Answer(form.Close, new[] { DialogResult.No });
        }
    }
}
