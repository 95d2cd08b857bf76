/*
 * Drives the compile path end to end: a button is placed with event code, the form's threadSave
 * runs the build, and each test reads back what was written under the project folder's comp
 * directory and the prj.zip beside it. A good build leaves the error box empty, writes Tasklib.xml
 * with the compiled statements, copies the sound and page images, and zips exactly the files of
 * comp. A bad statement is listed in the error box and the build stops before comp or the zip
 * exist. The last test checks that code typed in the event editor survives a save and a full
 * reopen.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using ZenviTo;
using ZenviTo.Controls;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;
using static Editor;

/// <summary>
/// 编译 (MainForm.threadSave: save, ActEditVal on every event, CreatPrjXml.createXml, the page images, XmlOperate.Zip).
/// </summary>
public class CompileTests
{
    /// <summary>
    /// A send call on the 常用 control of the 通讯 page; the build test expects its bytes ff fe 01 back
    /// as the text of the first graphics node, after the attribute values 252 252 1 1.
    /// </summary>
    public const string Send = "Page(\"通讯\").Control(\"常用\").Function(\"发送指令\")(ff fe 01)";

    [Fact]
    public void GoodCodeBuildsTheDevicePackage()
    {
        using (Editor ed = new Editor("主页"))
        {
            // Class 16 places the first button, 普通按钮1, whose first event is 按下; its code is a send
            // followed by an if block, so both statement kinds are compiled in one task.
            Place(16, 20, 30).eventList[0].eventData = Send + "\r\nif(Page(\"主页\").Control(\"普通按钮1\").Property(\"宽度\")>10)\r\n{\r\nPage(\"系统\").Control(\"常用\").Function(\"跳页\")(2)\r\n}";
            ed.Form.threadSave();

            Assert.Empty(StaticVar.lbxError.Items);
            Assert.Contains("任务文件生成完毕", StaticVar.lbxInfo.Items.Cast<string>());
            Assert.Same(ed.Form.dockPanel, StaticVar.outputView.DockPanel);
            string comp = Path.Combine(Folder, "comp");
            XmlDocument tasks = new XmlDocument();
            tasks.Load(Path.Combine(comp, "Tasklib.xml"));
            XmlElement task = (XmlElement)tasks.SelectSingleNode("/Project/tasklib/task");
            Assert.Single(tasks.SelectNodes("/Project/tasklib/task"));
            // Only the 按下 event has code, so exactly one task is written, and its name ends with
            // that event's name.
            Assert.Equal("0101按下", task["name"].InnerText);
            XmlElement send = (XmlElement)task["graphics"].ChildNodes[0];
            Assert.Equal("252 252 1 1 ff fe 01", string.Join(" ", send.GetAttribute("tid"), send.GetAttribute("pid"), send.GetAttribute("eid"), send.GetAttribute("cid"), send.InnerText));
            XmlElement ifs = (XmlElement)task["graphics"].ChildNodes[1];
            // The condition is stored in postfix order with names replaced by numbers: page 主页
            // becomes 1, the button 1 and 宽度 property 3, then the constant 10 and the operator.
            Assert.Equal("Page(1).Control(1).Property(3) 10 >", ifs.FirstChild.Value);
            // The jump-page call in the true branch keeps only its argument, 2.
            Assert.Equal("2", ifs["exptrue"].InnerText);
            Assert.True(File.Exists(Path.Combine(comp, "Prjoect.ect")));
            Assert.True(File.Exists(Path.Combine(comp, "sound1.wav")));
            using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(Path.Combine(comp, "P1.jpg")))
            {
                // Pixel (40, 50) lies inside the button placed at (20, 30) and must be opaque;
                // (400, 300) is expected to stay transparent.
                Assert.Equal(255, image.GetPixel(40, 50).A);
                Assert.Equal(0, image.GetPixel(400, 300).A);
            }
            using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(Folder, "prj.zip")))
            {
                // Both name lists are sorted before comparing, so the archive must hold exactly
                // the files of comp, no more and no fewer.
                Assert.Equal(Directory.GetFiles(comp).Select(Path.GetFileName).OrderBy(n => n), zip.Entries.Select(en => en.FullName).OrderBy(n => n));
            }
        }
    }

    [Fact]
    public void ImagesWithTheSameGifCopyItIntoThePackage()
    {
        using (Editor ed = new Editor("主页"))
        {
            // Two pictures are placed so that, once the saved XML is edited, both point at the
            // same file name.
            Place(12, 20, 30);
            Place(12, 200, 30);
            StaticVar.PProject.SaveProject();
            string project = Path.Combine(Folder, "Prjoect.ECT");
            XmlDocument doc = new XmlDocument();
            doc.Load(project);
            // Property 10 of every class-12 element is rewritten in the saved project; Compoenent
            // is spelled as the saved format spells it.
            foreach (XmlElement picture in doc.SelectNodes("//Compoenent[@类别='12']/PropertyList/Item[@PropertyID='10']"))
                picture.InnerText = "bg.gif";
            doc.Save(project);
            File.WriteAllBytes(Path.Combine(Folder, "Image", "bg.gif"), new byte[] { 71, 73, 70 });

            // createXml is run on its own, and the shared file must appear once in comp with the
            // bytes written to the Image folder.
            new CreatPrjXml().createXml();
            Assert.Equal(new byte[] { 71, 73, 70 }, File.ReadAllBytes(Path.Combine(Folder, "comp", "bg.gif")));
        }
    }

    [Fact]
    public void CodeWithAMistakeIsListedAndNothingIsZipped()
    {
        using (Editor ed = new Editor("主页"))
        {
            Place(16, 20, 30).eventList[0].eventData = "Page(\"通讯\").Control(\"常用\").Function(\"无此指令\")(ff)";
            ed.Form.threadSave();

            // The message names the page, the element, the event and the statement number, counted
            // from 1.
            Assert.Equal(new[] { "页：主页 控件：普通按钮1 按下 事件中“第1行语句中的参数不正确”" }, StaticVar.lbxError.Items.Cast<string>());
            Assert.False(File.Exists(Path.Combine(Folder, "prj.zip")));
            // Neither comp nor the zip exists, so a failed check stops before any output folder is
            // made.
            Assert.False(Directory.Exists(Path.Combine(Folder, "comp")));
            // The status bar and toolbar states go on being updated.
            Assert.True(Ui.Get<Timer>(ed.Form, "timer1").Enabled);
        }
    }

    [Fact]
    public void EventEditorCodeIsKeptThroughSaveAndReopen()
    {
        using (Editor ed = new Editor("主页"))
        {
            StaticVar.PProject.SelectList.Add(Place(16, 20, 30));
            string down = Send + "\r\nif(Page(\"主页\").Control(\"普通按钮1\").Property(\"宽度\")>10)\r\n{\r\nPage(\"系统\").Control(\"常用\").Function(\"跳页\")(2)\r\n}";
            Ui.Answer(() => ed.Menu("事件编辑器_Click"),
                new[] { DialogResult.OK }, editor =>
                {
                    ComboBox events = (ComboBox)editor.Controls["cmbEvent"];
                    // The code is typed with bare newlines but read back with \r\n, so the editor
                    // stores Windows line ends.
                    editor.Controls["txtCode"].Text = down.Replace("\r\n", "\n");
                    // Switching to the second event must keep the text typed for the first; the
                    // second then gets its own code before OK.
                    events.SelectedIndex = 1;
                    editor.Controls["txtCode"].Text = "goto(\"L1\")";
                    ((Button)editor.Controls["btnOK"]).PerformClick();
                });
            StaticVar.PProject.SaveProject();
            // Clearing the page list before reopening means the checked element can only come from
            // the saved files.
            StaticVar.PProject.pageList.Clear();
            StaticVar.PProject.OpenExistProject(Folder);

            ControlBase reopened = StaticVar.PProject.pageList.Single(p => p.ID == 1).ControlList.Single();
            Assert.Equal(new[] { down, "goto(\"L1\")" }, reopened.eventList.Select(ev => ev.eventData));
        }
    }
}
