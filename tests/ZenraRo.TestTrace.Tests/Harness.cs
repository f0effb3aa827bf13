using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HostStart.Parts;
using HostStart.TestTrace034;
using ZenraRo.TestTrace;

/// <summary>
/// The test trace window as the host stand-in opens it, shown, with the view's controls at hand.
/// </summary>
internal sealed class Harness : IDisposable
{
    public readonly Form Window;
    public readonly NativeTestTraceControl Native;
    public readonly TestTraceComponent Component;

    public Harness()
    {
        Window = Part034.CreateWindow(out Native, out Component);
        Window.Show();
        Pump();
    }

    public TestTraceViewController Controller
    {
        get { return Native.Controller; }
    }

    public Control View
    {
        get { return Controller.View; }
    }

    /// <summary>
    /// The explorer panel of the view (null until it is first opened) and what it shows.
    /// </summary>
    public Control ExplorerPanel
    {
        get { return (Control)View.GetType().GetProperty("TestTraceExplorerPanel").GetValue(View, null); }
    }

    public Control ExplorerContent
    {
        get { return (Control)ExplorerPanel.GetType().GetProperty("NestedControl").GetValue(ExplorerPanel, null); }
    }

    public static void Pump()
    {
        for (int i = 0; i < 5; i++)
            Application.DoEvents();
    }

    /// <summary>
    /// A designer field of the view (toolbar buttons and menu items are components, not child controls).
    /// </summary>
    public T Field<T>(string name) where T : class
    {
        return (T)View.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(View);
    }

    public T Find<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true).First();
    }

    /// <summary>
    /// Clicks a toolbar button or drop-down entry as the user does.
    /// </summary>
    public void Click(string toolStripItem)
    {
        ToolStripItem item = Field<ToolStripItem>(toolStripItem);
        // Mono's PerformClick raises only the item's Click; a mouse click on a tool strip button raises the strip's ItemClicked
        if (item.Owner is ToolStripDropDown)
            item.PerformClick();
        else
            typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(item.Owner, new object[] { new ToolStripItemClickedEventArgs(item) });
        Pump();
    }

    /// <summary>
    /// Chooses an entry of the view's context menu as the user does.
    /// </summary>
    public void Menu(string menuItem)
    {
        ToolStripItem item = Field<ToolStripItem>(menuItem);
        View.GetType().GetMethod("DispatchMenuItemCommand", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(View, new object[] { item });
        Pump();
    }

    public void Select(TraceRow row)
    {
        Native.MainView.SelectRow(row);
        Pump();
    }

    public void Dispose()
    {
        Window.Close();
        Window.Dispose();
        Pump();
    }
}
