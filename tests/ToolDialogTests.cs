/*
 * Checks the 工具 and 编辑 dialogs through their effects: StaticVar fields, XML and resource files,
 * and the project output written on save or compile. WithFolder points a StaticVar folder field at
 * a temporary copy for the length of one job and always puts the old value back. Dialogs that
 * write under XmlFolder, ResFolder or DevFolder then leave the folders beside the exe as they
 * were, and nesting it redirects two folders at once. Tests that need an open project run inside
 * Editor and add elements with Place.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using ZenviTo;
using ZenviTo.Controls;
using ZenviTo.Dialog;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;
using static Editor;
using static Ui;

/// <summary>The dialogs of the 工具 and 编辑 menus, through their effect on StaticVar and the files.</summary>
public class ToolDialogTests
{
    /// <summary>A temporary copy of the folder beside the exe; the field (XmlFolder, ResFolder, DevFolder) points at it while job runs.</summary>
    static void WithFolder(string field, string copyFrom, Action<string> job)
    {
        // Looked up by name, so field must name a public field of StaticVar; otherwise f is null
        // and the next line throws.
        FieldInfo f = typeof(StaticVar).GetField(field);
        string old = (string)f.GetValue(null);
        // Ends with a separator because the app appends file names straight onto these fields, as
        // StaticVar.XmlFolder + "SysPara.xml" in ProjectTests does.
        string dir = Path.Combine(Path.GetTempPath(), field + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(dir);
        // With copyFrom null the folder starts empty, so the dialog finds no existing files.
        if (copyFrom != null)
            foreach (string file in Directory.GetFiles(copyFrom, "*", SearchOption.AllDirectories))
            {
                // Drops copyFrom and one separator to get the relative path, so copyFrom/a/b.png
                // lands at dir/a/b.png; copyFrom must not end with a separator, which holds for
                // ExeDir.
                string to = Path.Combine(dir, file.Substring(copyFrom.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(file, to);
            }
        f.SetValue(null, dir);
        // The field is restored and the copy deleted even when the job fails.
        try { job(dir); }
        finally { f.SetValue(null, old); Directory.Delete(dir, true); }
    }

    static string ExeDir(string sub) => Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), sub);

    [Fact]
    public void StringToolsTurnsTextIntoHexAndBack()
    {
        using (StringTools frm = new StringTools())
        {
            Get<TextBox>(frm, "txtText").Text = "AB中";
            Click(frm, "btnToHex_Click");
            // Lowercase pairs, each followed by a single space except the last; 中 gives the two
            // pairs d6 d0.
            Assert.Equal("41 42 d6 d0", Get<TextBox>(frm, "txtHex").Text);
            Get<TextBox>(frm, "txtText").Text = "";
            Get<TextBox>(frm, "txtHex").Text = "d6 d0 41";
            Click(frm, "btnToText_Click");
            // The same pairs turn back into 中, and 41 into A.
            Assert.Equal("中A", Get<TextBox>(frm, "txtText").Text);
            Get<TextBox>(frm, "txtHex").Text = "ff zz";
            // Non-hex input brings up an error box instead of throwing.
            string[] boxes = Ui.Answer(() => Click(frm, "btnToText_Click"), new[] { DialogResult.OK });
            Assert.Contains("十六进制格式错误", boxes[0]);
        }
    }

    /// <summary>
    /// Accepted only as four dot-separated numbers from 0 to 255; an empty string, a part above
    /// 255, a fifth part, a letter and a host name all fail.
    /// </summary>
    [Theory]
    [InlineData("127.0.0.1", true)]
    [InlineData("", false)]
    [InlineData("256.0.0.1", false)]
    [InlineData("1.2.3.4.5", false)]
    [InlineData("a1.2.3.4", false)]
    [InlineData("host", false)]
    public void ValidateIP(string ip, bool ok)
    {
        Assert.Equal(ok, StaticVar.ValidateIP(ip));
    }

    /// <summary>
    /// Digits only; an empty string or a letter fails.
    /// </summary>
    [Theory]
    [InlineData("8080", true)]
    [InlineData("", false)]
    [InlineData("80a", false)]
    public void ValidatePort(string port, bool ok)
    {
        Assert.Equal(ok, StaticVar.ValidatePort(port));
    }

    [Fact]
    public void SetValueNumbersOnlyInTheModeAndStopsAt255()
    {
        // Trace: with setKey 0, 值 keeps its 9; from 254, a takes 254 and the key moves to 255, and
        // then b and c both take 255 because the key stops there.
        ControlBase a = new ControlBase(), b = new ControlBase(), c = new ControlBase();
        try
        {
            StaticVar.setKey = 0;
            a.值 = 9;
            a.SetValue();
            Assert.Equal(9, a.值);
            StaticVar.setKey = 254;
            a.SetValue(); b.SetValue(); c.SetValue();
            Assert.Equal(new short[] { 254, 255, 255 }, new[] { a.值, b.值, c.值 });
            Assert.Equal(255, StaticVar.setKey);
        }
        finally { StaticVar.setKey = 0; }
    }

    [Fact]
    public void SetCreatorRefusesABadAddressAndKeepsAGoodOne()
    {
        // The creator globals are saved so the finally block can put them back.
        bool value = StaticVar.creatorValue; string ip = StaticVar.creatorIP, port = StaticVar.creatorPort;
        try
        {
            StaticVar.creatorValue = false; StaticVar.creatorIP = ""; StaticVar.creatorPort = "";
            SetCreator frm = new SetCreator();
            frm.Show();
            Get<CheckBox>(frm, "chkCreator").Checked = true;
            Get<TextBox>(frm, "txtIP").Text = "300.1.1.1";
            Get<TextBox>(frm, "txtPort").Text = "9000";
            // A bad IP shows an error box and leaves the dialog open.
            string[] boxes = Ui.Answer(() => Click(frm, "btnOK_Click"), new[] { DialogResult.OK });
            Assert.Contains("IP地址格式不正确", boxes[0]);
            Get<TextBox>(frm, "txtIP").Text = "127.0.0.1";
            Get<TextBox>(frm, "txtPort").Text = "90x";
            boxes = Ui.Answer(() => Click(frm, "btnOK_Click"), new[] { DialogResult.OK });
            Assert.Contains("端口", boxes[0]);
            // After two refusals nothing is stored and the form is still alive.
            Assert.False(StaticVar.creatorValue);
            Assert.False(frm.IsDisposed);
            Get<TextBox>(frm, "txtPort").Text = "9000";
            // Valid input shows no box; OK stores all three values and closes the form.
            Click(frm, "btnOK_Click");
            Assert.True(frm.IsDisposed);
            Assert.True(StaticVar.creatorValue);
            Assert.Equal("127.0.0.1", StaticVar.creatorIP);
            Assert.Equal("9000", StaticVar.creatorPort);
        }
        finally { StaticVar.creatorValue = value; StaticVar.creatorIP = ip; StaticVar.creatorPort = port; }
    }

    [Fact]
    public void DeviceManagerKeepsTheDeviceListInDev()
    {
        WithFolder("DevFolder", null, dir =>
        {
            using (DeviceManager frm = new DeviceManager())
            {
                DataGridView grid = Get<DataGridView>(frm, "dgvDevice");
                // Even with no DeviceList.xml, the grid starts with one row.
                Assert.Equal(1, grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
                grid.Rows.Add("T7", "1024", "600");
                grid.Rows.Add("bad", "0", "600");
                string[] boxes = Ui.Answer(() => Click(frm, "btnSave_Click"), new[] { DialogResult.OK });
                // The rows are the starting row, T7 and bad, so the zero width is reported on 第3行.
                Assert.Contains("第3行", boxes[0]);
                // A refused save writes nothing, not even the valid rows.
                Assert.False(File.Exists(Path.Combine(dir, "DeviceList.xml")));
                // Index 2 is the bad row.
                grid.Rows.RemoveAt(2);
                Ui.Answer(() => Click(frm, "btnSave_Click"), new[] { DialogResult.OK });
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(dir, "DeviceList.xml"));
            XmlElement dev = (XmlElement)doc.SelectSingleNode("/DeviceList/Device[@Name='T7']");
            Assert.Equal("1024", dev.GetAttribute("Width"));
            Assert.Equal("600", dev.GetAttribute("Height"));
        });
    }

    [Fact]
    public void ImageToolsGroupIsShownAndPlacedByTheResourcesWindow()
    {
        // Both folders are copies, so new groups and images never reach the real XML or RES.
        WithFolder("XmlFolder", ExeDir("XML"), xml => WithFolder("ResFolder", ExeDir("RES"), res =>
        {
            string up = Path.Combine(res, "up.png"), down = Path.Combine(res, "down.png");
            File.Copy(Path.Combine(res, "图形按钮", "1-up.png"), up);
            File.Copy(Path.Combine(res, "图形按钮", "1-down.png"), down);
            using (ImageTools frm = new ImageTools())
            {
                ListBox groups = Get<ListBox>(frm, "lbxGroup"), images = Get<ListBox>(frm, "lbxImage");
                // The copied XML lists seven groups.
                Assert.Equal(7, groups.Items.Count);
                groups.SelectedIndex = 0;
                // In group 0 a single file is refused with a message containing 两张.
                string[] boxes = Ui.Answer(() => Call(frm, "AddImage", (object)new[] { up }), new[] { DialogResult.OK });
                Assert.Contains("两张", boxes[0]);
                Get<TextBox>(frm, "txtGroup").Text = "蓝色图片";
                Get<ComboBox>(frm, "cmbClass").SelectedIndex = 2;
                Click(frm, "btnAddGroup_Click");
                Assert.Equal("蓝色图片", groups.SelectedItem);
                // The new group takes one file with no box, then a pair; numbering goes on in
                // order, so the pair is saved as 2-up and 2-down.
                Call(frm, "AddImage", (object)new[] { up });
                Call(frm, "AddImage", (object)new[] { up, down });
                Assert.Equal(2, images.Items.Count);
                Assert.True(File.Exists(Path.Combine(res, "蓝色图片", "2-down.png")));
            }
            using (Editor ed = new Editor())
            using (ResourcesWindow rw = new ResourcesWindow())
            {
                rw.Show(ed.Form.dockPanel);
                Get<ListBox>(rw, "groupList").SelectedItem = "蓝色图片";
                ListView list = Get<ListView>(rw, "imageListView");
                Assert.Equal(new[] { "1-up.png", "2-down.png" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
                // The second item shows 2-down.png and keeps 2-up.png in its Tag.
                Assert.Equal("2-up.png", list.Items[1].Tag);
                list.Items[0].Selected = true;
                Click(rw, "生成控件_Click");
                // The element generated from the first item holds a picture 100 wide.
                Assert.Equal(100, ((ECImage)Page.ControlList.Last()).图片.Width);
                // 从组中删除 with no picture selected deletes nothing.
                list.SelectedItems.Clear();
                Click(rw, "从组中删除_Click");
                Assert.Equal(2, list.Items.Count);
            }
        }));
    }

    [Fact]
    public void CommandToolsShowsTheSystemSetsAndAUserCommand()
    {
        WithFolder("XmlFolder", ExeDir("XML"), xml =>
        {
            using (UserCommands user = new UserCommands())
            {
                // Mono shows a text box's own menu, not the dialog's 添加/删除, unless it has none.
                Assert.Null(Get<TextBox>(user, "txtGroupName").ContextMenu);
                // Written to the temporary XmlFolder, which CommandTools reads next.
                user.addGroup("灯光");
                user.addComm("开灯", "灯光");
            }
            using (CommandTools frm = new CommandTools())
            {
                frm.Show();
                TreeView tree = Get<TreeView>(frm, "tvCommand");
                // Every label ends with a number in brackets; the first leaf under 通讯 (252) is
                // 发送指令 (1).
                TreeNode send = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "通讯 (252)").Nodes[0].Nodes[0];
                Assert.Equal("发送指令 (1)", send.Text);
                TreeNode own = tree.Nodes.Cast<TreeNode>().Single(n => n.Text.StartsWith("自定义")).Nodes.Cast<TreeNode>().Single(n => n.Text == "灯光 (1)").Nodes[0];
                Assert.Equal("开灯 (1)", own.Text);
                tree.SelectedNode = own;
                // Selecting a command fills txtCall with the Page/Control/Function form that
                // scripts use, here with empty arguments.
                Assert.Equal("Page(\"自定义\").Control(\"灯光\").Function(\"开灯\")()", Get<TextBox>(frm, "txtCall").Text);
            }
        });
    }

    [Fact]
    public void SetHomePageMakesThePageIndexHtmlOnSave()
    {
        using (Editor ed = new Editor())
        {
            StaticVar.PProject.CreateNewPage(2, "second", 1, 800, 480);
            // Page 3 is created with 2 as its third argument and is not offered below, while page
            // 2 is.
            StaticVar.PProject.CreateNewPage(3, "sub", 2, 400, 300);
            SetHomePage frm = new SetHomePage();
            frm.Show();
            ComboBox pages = Get<ComboBox>(frm, "cmbPage");
            // Items read ID:name; p1 is the page the project already had.
            Assert.Equal(new[] { "1:p1", "2:second" }, pages.Items.Cast<string>());
            Assert.Equal("1:p1", pages.SelectedItem);
            pages.SelectedIndex = 1;
            Click(frm, "btnOK_Click");
            Assert.True(frm.IsDisposed);
            Assert.Equal(2, StaticVar.PProject.HomePage);
            Ui.Answer(() => ed.Menu("保存项目_Click"), new[] { DialogResult.OK });
            // After the save, index.html carries page 2, and page 1, no longer the home page, gets
            // 1.html.
            Assert.Contains("<title>second</title>", File.ReadAllText(Path.Combine(Folder, "Web", "index.html")));
            Assert.True(File.Exists(Path.Combine(Folder, "Web", "1.html")));
            XmlDocument ect = new XmlDocument();
            ect.Load(Path.Combine(Folder, "Prjoect.ECT"));
            // The project file records the home page as HomeID.
            Assert.Equal("2", ((XmlElement)ect.SelectSingleNode("/Project")).GetAttribute("HomeID"));
        }
    }

    [Fact]
    public void SetKeyNumbersThreeElementsFromFiveUntilClosed()
    {
        using (Editor ed = new Editor())
        {
            ControlBase[] buttons = { Place(16, 10, 10), Place(16, 100, 10), Place(16, 200, 10) };
            SetKeyFrm frm = new SetKeyFrm();
            frm.Show();
            Get<NumericUpDown>(frm, "numKey").Value = 5;
            // Numbering starts from the value in numKey.
            Click(frm, "btnStart_Click");
            foreach (ControlBase b in buttons)
                Click(b);
            // Each click takes the next number: 5, 6, 7.
            Assert.Equal(new short[] { 5, 6, 7 }, buttons.Select(b => b.值));
            frm.Close();
            // Closing the form resets setKey to 0, so the later click leaves 值 at 5.
            Assert.Equal(0, StaticVar.setKey);
            Click(buttons[0]);
            Assert.Equal(5, buttons[0].值);
        }
    }

    [Fact]
    public void CreatorCommandsGoIntoTasklibOnCompile()
    {
        using (Editor ed = new Editor())
        {
            Place(16, 10, 10).值 = 3;
            SetCreator frm = new SetCreator();
            frm.Show();
            Get<CheckBox>(frm, "chkCreator").Checked = true;
            Get<TextBox>(frm, "txtIP").Text = "127.0.0.1";
            Get<TextBox>(frm, "txtPort").Text = "9000";
            Click(frm, "btnOK_Click");
            // Compiling writes comp/Tasklib.xml and the project file.
            ed.Menu("编译_Click");
            string tasklib = File.ReadAllText(Path.Combine(Folder, "comp", "Tasklib.xml"));
            // IP and port are joined with a colon.
            Assert.Contains("127.0.0.1:9000", tasklib);
            XmlDocument ect = new XmlDocument();
            ect.Load(Path.Combine(Folder, "Prjoect.ECT"));
            // The creator address is also stored on the Project element as CreatorIP.
            Assert.Equal("127.0.0.1", ((XmlElement)ect.SelectSingleNode("/Project")).GetAttribute("CreatorIP"));
        }
    }
}
