/*
 * Checks how the main window starts and how its menus reach other windows. Construction sets the
 * StaticVar globals, Program.Main keeps running after an event handler throws, each 视图 item docks
 * its window again, and 使用说明 hands the manual's path to the xdg-open found first on PATH. The
 * exception test and the manual test change process-wide state, a running timer and PATH, and both
 * end it before returning.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;
using ZenviTo;
using ZenviTo.SystemPara;
using static Ui;

/// <summary>The main window: its start, the 视图 items and 帮助›使用说明.</summary>
public class StartTests
{
    [Fact]
    public void MainWindowStartsAsMainDoes()
    {
        using (MainForm form = new MainForm())
        {
            form.Show();
            // Pumps pending messages so work queued by Show has run before the globals are
            // checked.
            Application.DoEvents();
            Assert.Same(form, StaticVar.mianForm);
            Assert.NotNull(StaticVar.controlView);
            Assert.NotNull(StaticVar.PProject);
            form.Close();
        }
    }

    [Fact]
    public void AnExceptionInAHandlerIsShownAndTheProgramGoesOn()
    {
        // The main window's first paint after a tick throws, the next tick closes it.
        int ticks = 0, paints = 0;
        // A WinForms timer ticks on the UI thread inside Main's message loop; once Main is
        // running, that is the test's only way in.
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            if (++ticks == 1)
            {
                StaticVar.mianForm.Paint += (ps, pe) => { if (++paints == 1) throw new InvalidOperationException("处理失败"); };
                StaticVar.mianForm.Invalidate();
                return;
            }
            timer.Stop();
            StaticVar.mianForm.Close();
        };
        // Main is static and non-public, so it is reached through reflection.
        MethodInfo main = Type.GetType("ZenviTo.Program, ZenviTo").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
        // Ignore answers the error box; the loop goes on to the second tick, which closes the
        // window and lets Main return.
        string[] seen = Ui.Answer(() => { timer.Start(); main.Invoke(null, null); }, new[] { DialogResult.Ignore });
        Assert.Contains("处理失败", Assert.Single(seen));
        // A second tick shows the program kept running after the error.
        Assert.Equal(2, ticks);
    }

    [Fact]
    public void EachViewItemDocksItsWindowInTheMainWindow()
    {
        using (Editor ed = new Editor())
        {
            string[] items = { "项目窗口", "属性窗口", "控件窗口", "资源窗口", "系统窗口", "输出窗口" };
            // Windows line up with items by index; 系统窗口 pairs with the first page of the project.
            DockContent[] windows = { StaticVar.solutionView, StaticVar.propertyView, StaticVar.controlView, StaticVar.resourcesView, Editor.P.pageList[0], StaticVar.outputView };
            for (int i = 0; i < items.Length; i++)
            {
                // Hidden first, so the click has to show and dock it again.
                windows[i].Hide();
                Get<ToolStripMenuItem>(ed.Form, items[i]).PerformClick();
                Assert.Same(ed.Form.dockPanel, windows[i].DockPanel);
                Assert.False(windows[i].IsHidden, items[i]);
            }
        }
    }

    [Fact]
    public void TheManualIsOpenedWithXdgOpen()
    {
        // A stand-in xdg-open, first on PATH, records the file it is given.
        string bin = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "xdg-open" + Guid.NewGuid().ToString("N"))).FullName;
        string given = Path.Combine(bin, "given");
        // The script writes a .part file and then renames it, so the wait below never reads a
        // partly written path.
        File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\nprintf '%s' \"$1\" > \"" + given + ".part\" && mv \"" + given + ".part\" \"" + given + "\"\n");
        Process.Start("chmod", "+x \"" + Path.Combine(bin, "xdg-open") + "\"").WaitForExit();
        string path = Environment.GetEnvironmentVariable("PATH");
        // Prepended, so this script is found before any other xdg-open.
        Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + path);
        try
        {
            using (MainForm form = Ui.Start())
            {
                Get<ToolStripMenuItem>(form, "使用说明").PerformClick();
                Until(() => File.Exists(given));
                form.Close();
            }
            string manual = Path.Combine(Application.StartupPath, "doc", "触屏界面编辑软件使用说明书.pdf");
            // The path given is the PDF under doc beside the exe, and that file must exist.
            Assert.Equal(manual, File.ReadAllText(given));
            Assert.True(File.Exists(manual));
        }
        finally
        {
            Environment.SetEnvironmentVariable("PATH", path);
            Directory.Delete(bin, true);
        }
    }
}
