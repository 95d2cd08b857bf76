/*
 * Exercises the upload dialog against a local Python panel script, a bad address and a port with
 * no listener, then the panel server's restart and the feedback table with its add dialog, through
 * to the saved project and the compiled Tasklib.xml. Upload and Add wrap the dialog steps.
 * Ui.Answer catches the message boxes and dialogs that a handler opens and gives them the listed
 * results. StaticVar.datList is process-wide state shared by the feedback table, the project save
 * and open, and the build, so the tests clear it around their use.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using ZenviTo;
using ZenviTo.Dialog;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;
using static Editor;
using static Ui;

/// <summary>
/// 调试›上传 (UploadPrj against the panel stand-in stubs/panel.py on 127.0.0.1) and the feedback table
/// (the property window's 反馈事件 → FeedbackEventFrm, its 添加 column → AddEventFrm).
/// </summary>
public class UploadFeedbackTests
{
    /// <summary>
    /// Binding to port 0 lets the system pick a free loopback port. The listener is then stopped so
    /// the caller can bind that port itself.
    /// </summary>
    static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>调试›上传, then the address and 上传; returns the dialog once its answer (or message) is in.</summary>
    static UploadPrj Upload(Editor ed, string ip, string port)
    {
        ed.Menu("上传_Click");
        // The dialog is found by type among the open forms, and Last takes the newest one if an
        // earlier dialog is still open.
        UploadPrj upload = Application.OpenForms.OfType<UploadPrj>().Last();
        upload.Controls["txtIP"].Text = ip;
        upload.Controls["txtPort"].Text = port;
        Click(upload, "btnUpload_Click");
        // The wait ends only when btnUpload is enabled again and lblAnswer has left the
        // in-progress text, so the caller sees the final answer or message.
        Until(() => upload.Controls["btnUpload"].Enabled && upload.Controls["lblAnswer"].Text != "正在上传......");
        return upload;
    }

    [Fact]
    public void TheBuildIsUploadedToThePanel()
    {
        int port = FreePort();
        // This path is passed to the script and later compared byte for byte with prj.zip. The
        // port in the name keeps concurrent runs apart.
        string received = Path.Combine(Path.GetTempPath(), "panel" + port + ".zip");
        string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/panel.py"));
        using (Editor ed = new Editor("主页"))
        using (Process panel = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" " + port + " \"" + received + "\"") { UseShellExecute = false, RedirectStandardOutput = true }))
        {
            try
            {
                // One line of the script's output is awaited before anything is sent, so the
                // dialog does not connect before the script is ready.
                panel.StandardOutput.ReadLine();
                // The button gets event data from CompileTests.Send before threadSave builds
                // prj.zip in Folder, the file the upload sends.
                Place(16, 20, 30).eventList[0].eventData = CompileTests.Send;
                ed.Form.threadSave();
                UploadPrj upload = Upload(ed, "127.0.0.1", port.ToString());

                Assert.Equal(File.ReadAllBytes(Path.Combine(Folder, "prj.zip")), File.ReadAllBytes(received));
                Assert.StartsWith("面板回复：ok!", upload.Controls["lblAnswer"].Text);
                // A successful upload records the address it used in StaticVar.serverIP.
                Assert.Equal("127.0.0.1", StaticVar.serverIP);
                upload.Close();
            }
            finally
            {
                // These run even when an assert fails, so no panel process or received file is
                // left behind.
                panel.Kill();
                File.Delete(received);
            }
        }
    }

    /// <summary>Nothing is sent without a build, to a wrong address or port; a panel that does not answer gives a message.</summary>
    [Theory]
    [InlineData(false, "127.0.0.1", "6000", "请先编译项目")]
    [InlineData(true, "127.0.1", "6000", "IP地址不正确")]
    [InlineData(true, "127.0.0.1", "6o00", "端口不正确")]
    [InlineData(true, "127.0.0.1", "closed", "上传失败")]
    public void UploadRefusesOrReports(bool built, string ip, string port, string message)
    {
        // Editor(null) opens no page, and no prj.zip exists until the built rows write three
        // bytes, which is enough to get past the build check.
        using (Editor ed = new Editor(null))
        {
            if (built)
                File.WriteAllBytes(Path.Combine(Folder, "prj.zip"), new byte[] { 1, 2, 3 });
            UploadPrj upload = null;
            // The "closed" case becomes a fresh free port with no listener, so the connection
            // fails. Each case must raise exactly one message box, answered OK.
            string[] boxes = Ui.Answer(() => upload = Upload(ed, ip, port == "closed" ? FreePort().ToString() : port), new[] { DialogResult.OK });

            Assert.Contains(message, Assert.Single(boxes));
            upload.Close();
        }
    }

    /// <summary>The panel server (SocketServer) listens again after an earlier one has stopped; each is stopped by closing its socket.</summary>
    [Fact]
    public void ThePanelServerListensAgainAfterItStopped()
    {
        // Two rounds: the second proves that a new SocketServer can listen after the first one's
        // socket was closed.
        for (int n = 0; n < 2; n++)
        {
            Socket before = SocketServer.serverSocket;
            // The constructor keeps the thread busy while it serves. Closing the socket ends it
            // with SocketException or ObjectDisposedException, which the thread swallows so it
            // exits quietly.
            Thread server = new Thread(() => { try { new SocketServer(FreePort()); } catch (SocketException) { } catch (ObjectDisposedException) { } });
            server.Start();
            // The previous socket lets the wait tell when the new server has replaced
            // SocketServer.serverSocket and bound it.
            Until(() => !server.IsAlive || (SocketServer.serverSocket != before && SocketServer.serverSocket.IsBound));
            Thread.Sleep(100);
            // After the pause, a thread that is still alive is listening, not one that has already
            // failed.
            bool listening = server.IsAlive;
            SocketServer.serverSocket.Close();
            // Closing the socket must end the server thread within five seconds.
            Assert.True(server.Join(5000));
            Assert.True(listening);
        }
    }

    /// <summary>添加 in row rowIndex: 主页's 普通按钮1, its property 宽度 = value, feedback code code.</summary>
    static void Add(FeedbackEventFrm table, int rowIndex, string value, string code)
    {
        // Column 2 of dataGridView2 is the 添加 cell. The callback fills the AddEventFrm that opens
        // and presses OK, and its page, control and item choices give the display text
        // 页(1)控件(1)属性(3).
        Ui.Answer(() => Call(table, "dataGridView2_CellClick", null, new DataGridViewCellEventArgs(2, rowIndex)), new[] { DialogResult.OK }, add =>
        {
            ComboBox page = (ComboBox)add.Controls["cmbPage"];
            page.SelectedIndex = page.Items.IndexOf("1:主页");
            ((ComboBox)add.Controls["cmbControl"]).SelectedIndex = 0;
            ComboBox item = (ComboBox)add.Controls["cmbItem"];
            item.SelectedIndex = item.Items.IndexOf("3:宽度");
            add.Controls["txtValue"].Text = value;
            add.Controls["txtCode"].Text = code;
            ((Button)add.Controls["btnOK"]).PerformClick();
        });
    }

    [Fact]
    public void AFeedbackEntryIsSavedWithTheProjectAndCompiled()
    {
        using (Editor ed = new Editor("主页"))
        {
            Place(16, 20, 30);
            StaticVar.datList.Clear();
            Button opener = StaticVar.propertyView.Controls.OfType<Button>().Single(b => b.Text == "反馈事件");
            Form opened = null;
            // save() first: closing unsaved asks, and a box inside the answer would wait for ever.
            Ui.Answer(() => Call(opener, "OnClick", EventArgs.Empty), new[] { DialogResult.Cancel }, f => ((FeedbackEventFrm)(opened = f)).save());
            Assert.IsType<FeedbackEventFrm>(opened);

            FeedbackEventFrm table = new FeedbackEventFrm();
            table.Show();
            // Both adds click row 0, yet the rows come out in the order added, 20 before 30.
            Add(table, 0, "20", "ff fe 03 00 01 00");
            Add(table, 0, "30", "ff fe 03 00 02 00");
            Assert.Equal(new[] { "页(1)控件(1)属性(3)值=20", "页(1)控件(1)属性(3)值=30" }, table.dataGridView2.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
            // Column 3 of row 1 asks for confirmation, and Yes removes the 30 entry, which leaves
            // only the first.
            Ui.Answer(() => Call(table, "dataGridView2_CellClick", null, new DataGridViewCellEventArgs(3, 1)), new[] { DialogResult.Yes });
            Click(table, "button1_Click");
            StaticVar.PProject.SaveProject();
            // Pages and datList are emptied before reopening, so the entry checked below can only
            // come from the saved files.
            StaticVar.PProject.pageList.Clear();
            StaticVar.datList.Clear();
            StaticVar.PProject.OpenExistProject(Folder);

            ResProperty entry = Assert.Single(StaticVar.datList);
            // The display text 页(1)控件(1)属性(3)值=20 is stored as Page(1).Control(1).Property(3)=20;
            // while the code bytes are kept in name exactly as typed.
            Assert.Equal("Page(1).Control(1).Property(3)=20;", entry.img1);
            Assert.Equal("ff fe 03 00 01 00", entry.name);
            ed.Form.threadSave();
            XmlDocument tasks = new XmlDocument();
            tasks.Load(Path.Combine(Folder, "comp", "Tasklib.xml"));
            XmlElement statement = (XmlElement)tasks.SelectSingleNode("/Project/tasklib/task[name='_0']/graphics/statement");
            // The build writes the entry as task _0, with page, element and property ids 1, 1 and
            // 3 as attributes and the value 20 as the text.
            Assert.Equal("1 1 3 20", string.Join(" ", statement.GetAttribute("pid"), statement.GetAttribute("eid"), statement.GetAttribute("cid"), statement.InnerText));
            // datList is static, so it is emptied here to keep later tests from seeing this entry.
            StaticVar.datList.Clear();
        }
    }

    /// <summary>A stored entry is shown in display form and saved back to the same code; other text stays as typed.</summary>
    [Theory]
    [InlineData("Page(1).Control(2).Property(3)=5;", "页(1)控件(2)属性(3)值=5")]
    [InlineData("Page(1).Control(2).Function(3)(5);", "页(1)控件(2)函数(3)值=5")]
    [InlineData("open(0003任务)", "open(0003任务)")]
    public void AnEntryRoundTripsThroughTheTable(string code, string display)
    {
        using (MainForm form = Ui.Start())
        {
            // The code goes in img1 and the table shows it converted. save must write back the
            // exact original, so both the Property and the Function form come back unchanged.
            StaticVar.datList = new System.Collections.Generic.List<ResProperty> { new ResProperty { name = "ff fe 03", img1 = code } };
            using (FeedbackEventFrm table = new FeedbackEventFrm())
            {
                Assert.Equal(display, table.dataGridView2.Rows[0].Cells[0].Value);
                table.save();
            }
            Assert.Equal(code, Assert.Single(StaticVar.datList).img1);
            StaticVar.datList.Clear();
            form.Close();
        }
    }
}
