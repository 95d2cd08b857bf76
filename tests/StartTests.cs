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
}
