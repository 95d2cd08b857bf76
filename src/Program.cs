using System;
using System.Windows.Forms;

namespace ZenviTo
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += Application_ThreadException;
            Application.Run(new MainForm());
        }

        /// <summary>
        /// An exception in an event handler is shown, as .NET does it; the program ends only on Abort.
        /// </summary>
        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            if (new ThreadExceptionDialog(e.Exception).ShowDialog() == DialogResult.Abort)
            {
                Application.Exit();
            }
        }
    }
}
