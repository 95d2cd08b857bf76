using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ZenviTo;
using ZenviTo.Controls;
using ZenviTo.DockWindow;
using ZenviTo.SystemPara;
using static Ui;

/// <summary>
/// The main window with a new project "prj" in a temporary folder and, unless page is null, the page of that name
/// (ID 1) shown, as 新建项目 and 添加页面 leave them; the user's handlers are called as the menus, keys and mouse
/// call them. The project folders it makes are deleted at the end.
/// </summary>
public sealed class Editor : IDisposable
{
    public readonly MainForm Form = Ui.Start();
    readonly List<string> folders = new List<string>();

    public Editor(string page = "p1")
    {
        NewProject("prj");
        StaticVar.solutionView.Show(Form.dockPanel);
        StaticVar.controlView.Show(Form.dockPanel);
        StaticVar.propertyView.Show(Form.dockPanel);
        if (page != null)
        {
            P.CreateNewPage(1, page, 1, 800, 480);
            P.currPage.Show(Form.dockPanel);
        }
        Application.DoEvents();
    }

    public static ECTProject P { get { return StaticVar.PProject; } }
    public static PageWindow Page { get { return P.currPage; } }
    /// <summary>The open project's folder.</summary>
    public static string Folder { get { return Path.Combine(P.prjPosition, P.prjName); } }

    /// <summary>A new project in a temporary folder of its own, made as 新建项目 makes it once its dialog has said OK; returns its folder.</summary>
    public string NewProject(string name)
    {
        string dir = Path.Combine(Path.GetTempPath(), "project" + Guid.NewGuid().ToString("N"));
        folders.Add(dir);
        P.CloseProject();
        P.HomePage = 1;
        StaticVar.datList = new List<ResProperty>();
        StaticVar.creatorValue = false;
        StaticVar.creatorIP = StaticVar.creatorPort = "";
        P.InitProject(name, dir, "800x480", "me", "1.0", 800, 480);
        P.CreateNewProject();
        Call(Form, "InitMenuToolbar");
        StaticVar.solutionView.CreateProjectTree();
        return Folder;
    }

    /// <summary>A menu or toolbar handler of the main window.</summary>
    public void Menu(string handler)
    {
        Ui.Click(Form, handler);
    }

    /// <summary>Toolbox button of the class, then a click on the page at (x, y).</summary>
    public static ControlBase Place(int code, int x, int y)
    {
        ToolButton(code).PerformClick();
        Call(Page.OperArea, "OperPanel_MouseDown", Page.OperArea.OperPanel, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        Call(Page.OperArea, "OperPanel_Click", Page.OperArea.OperPanel, EventArgs.Empty);
        return Page.ControlList.LastOrDefault();
    }

    /// <summary>The project tree's nodes with this text.</summary>
    public TreeNode[] TreeNodes(string text)
    {
        Func<TreeNodeCollection, IEnumerable<TreeNode>> all = null;
        all = nodes => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(all(n.Nodes)));
        return all(Get<TreeView>(StaticVar.solutionView, "prjTree").Nodes).Where(n => n.Text == text).ToArray();
    }

    public static Button ToolButton(int code)
    {
        return StaticVar.controlView.Controls[0].Controls.OfType<Button>().First(b => Convert.ToInt32(b.Tag) == code);
    }

    /// <summary>A key as the page window receives it (ToolWindow's and PageWindow's key handling).</summary>
    public static void Key(Keys keys)
    {
        Message msg = new Message();
        typeof(PageWindow).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance, null,
            new[] { typeof(Message).MakeByRefType(), typeof(Keys) }, null).Invoke(Page, new object[] { msg, keys });
    }

    /// <summary>A left click on an element (mouse down, up, click), with Ctrl held when ctrl is set.</summary>
    public static void Click(ControlBase c, bool ctrl = false)
    {
        c.OwverPage._Ctrl = ctrl;
        Drag(c, 0, 0);
        Call(c, "pControl_Click", c.pControl, EventArgs.Empty);
        c.OwverPage._Ctrl = false;
    }

    /// <summary>A left-button drag on an element from (x, y), (5, 5) unless given, by (dx, dy), as its mouse handlers get it.</summary>
    public static void Drag(ControlBase c, int dx, int dy, int x = 5, int y = 5)
    {
        Call(c, "pControl_MouseMove", c.pControl, new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
        Call(c, "ppControl_MouseDown", c.pControl, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        Call(c, "pControl_MouseMove", c.pControl, new MouseEventArgs(MouseButtons.Left, 0, x + dx, y + dy, 0));
        Call(c, "ppControl_MouseUp", c.pControl, new MouseEventArgs(MouseButtons.Left, 1, x + dx, y + dy, 0));
    }

    public void Dispose()
    {
        P.CloseProject();
        Form.Close();
        Form.Dispose();
        foreach (string dir in folders)
            try { Directory.Delete(dir, true); } catch (IOException) { }
    }
}
