using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZenviTo;
using ZenviTo.SystemPara;

public class StartTests
{
    [Fact]
    public void MainWindowStartsAsMainDoes()
    {
        using (MainForm form = new MainForm())
        {
            form.Show();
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
        MethodInfo main = Type.GetType("ZenviTo.Program, ZenviTo").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
        string[] seen = Ui.Answer(() => { timer.Start(); main.Invoke(null, null); }, new[] { DialogResult.Ignore });
        Assert.Contains("处理失败", Assert.Single(seen));
        Assert.Equal(2, ticks);
    }
}
