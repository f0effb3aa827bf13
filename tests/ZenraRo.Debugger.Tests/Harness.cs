using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using HostStart.Debugger024;
using ZenraRo.Debugger;

/// <summary>
/// The debugger as the host stand-in starts it, on the node program in Data (Node1.can with Node1Utils.cin).
/// </summary>
internal sealed class Harness : IDisposable
{
    public static readonly string DataDir = Path.Combine(Path.GetDirectoryName(typeof(Harness).Assembly.Location), "Data");

    public DebuggerHostApplication App = new DebuggerHostApplication();
    public NodeProgram Program;
    public DebuggerComponent Component;
    public DebuggerControl Control;
    private readonly Form mWindow;

    public Harness(string dataDir = null)
    {
        // Windows paths as the host hands them (MONO_IOMAP=all maps the backslashes)
        dataDir = dataDir ?? DataDir;
        Program = new NodeProgram("Node1", new[] { dataDir + "\\Node1.can", dataDir + "\\Node1Utils.cin" });
        Component = new DebuggerComponent(App);
        Component.Program = Program;
        Control = (DebuggerControl)Component.Control;
        Control.Dock = DockStyle.Fill;
        mWindow = new Form { Width = 1000, Height = 700 };
        mWindow.Controls.Add(Control);
        mWindow.Show();
        Pump();
    }

    public DebuggerModel Model { get { return Component.Model; } }

    public IFile File(int index) { return Program.GetAllFiles()[index]; }

    public SyntaxEditor Editor { get { return Control.GetCurrentEditor(); } }

    public static void Pump()
    {
        for (int i = 0; i < 5; i++)
            Application.DoEvents();
    }

    /// <summary>The value of a node's cell in the column that the window's field names.</summary>
    public static object Cell(object window, DevExpress.XtraTreeList.Nodes.TreeListNode node, string column)
    {
        return node.GetValue(Reflect.Get<DevExpress.XtraTreeList.Columns.TreeListColumn>(window, column));
    }

    public static object Call(object target, string name, params object[] args)
    {
        MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
            .First(m => m.Name == name && m.GetParameters().Length == args.Length);
        object result = method.Invoke(target, args);
        Pump();
        return result;
    }

    /// <summary>Clicks a toolbar button or menu item of the debugger window.</summary>
    public void Click(string item)
    {
        Reflect.Get<ToolStripItem>(Control, item).PerformClick();
        Pump();
    }

    /// <summary>Runs the program tick by tick until it stops at a break.</summary>
    public void RunToBreak()
    {
        for (int i = 0; i < 100 && Program.State == ProgramState.eRunning; i++)
            Program.Tick();
        Pump();
    }

    /// <summary>The offset of the text in the current editor.</summary>
    public int OffsetOf(string text)
    {
        return Editor.Document.Text.IndexOf(text, StringComparison.Ordinal);
    }

    public void Dispose()
    {
        Program.StopMeasurement();
        mWindow.Close();
        mWindow.Dispose();
    }
}
