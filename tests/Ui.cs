using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ZenviTo;
using ZenviTo.SystemPara;

/// <summary>
/// Test helpers: the main window as Program.Main makes it, answers to the modal boxes a job shows, and the
/// handlers and fields (private ones too) the user reaches through the windows.
/// </summary>
public static class Ui
{
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

    /// <summary>A fresh main window, shown, with Load run (StaticVar then points at it and its windows).</summary>
    public static MainForm Start()
    {
        MainForm form = new MainForm();
        form.Show();
        Application.DoEvents();
        return form;
    }

    /// <summary>
    /// Runs <paramref name="job"/>; each modal form it opens (a MessageBox or a dialog) gets the next of
    /// <paramref name="answers"/> as its DialogResult, after <paramref name="onShown"/> has had a look at it.
    /// Returns the texts of the boxes that were answered.
    /// </summary>
    public static string[] Answer(Action job, DialogResult[] answers, Action<Form> onShown = null)
    {
        var seen = new System.Collections.Generic.List<string>();
        var before = Application.OpenForms.Cast<Form>().ToList();
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && !before.Contains(f) && f.Visible);
            if (modal == null) return;
            if (seen.Count >= answers.Length) throw new InvalidOperationException("unexpected box: " + modal.Text);
            // Mono's MessageBox paints its text, which it keeps in a private field.
            var text = modal.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            seen.Add(modal.Text + "|" + (text != null ? text.GetValue(modal) + "|" : "") + string.Join("|", modal.Controls.Cast<Control>().Select(c => c.Text)));
            onShown?.Invoke(modal);
            modal.DialogResult = answers[seen.Count - 1];
        };
        timer.Start();
        try { job(); }
        finally { timer.Stop(); timer.Dispose(); }
        return seen.ToArray();
    }

    /// <summary>Calls a method (private ones too) with the given arguments; a null argument stands for an object.</summary>
    public static object Call(object target, string name, params object[] args)
    {
        return target.GetType().GetMethod(name, Any, null, args.Select(a => a == null ? typeof(object) : a.GetType()).ToArray(), null).Invoke(target, args);
    }

    /// <summary>A handler as its menu item or button calls it.</summary>
    public static void Click(object target, string handler)
    {
        Call(target, handler, null, EventArgs.Empty);
    }

    public static T Get<T>(object target, string field)
    {
        return (T)target.GetType().GetField(field, Any).GetValue(target);
    }

    /// <summary>Lets the window work until done holds, 15 s at most.</summary>
    public static void Until(Func<bool> done)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done() && watch.ElapsedMilliseconds < 15000)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(20);
        }
    }
}
