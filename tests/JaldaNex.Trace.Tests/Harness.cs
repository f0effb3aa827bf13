using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HostStart;
using HostStart.Trace040;
using JaldaNex.Trace;

/// <summary>
/// The trace window as the host stand-in opens it (HostStart 040), in a shown form.
/// </summary>
internal sealed class Harness : IDisposable
{
    private const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    private readonly Form mWindow;

    public Harness(GUIConfiguration configuration = null)
    {
        mWindow = new Form { Width = 1100, Height = 700 };
        Host = Part040.Open(configuration, mWindow);
        mWindow.Show();
        Pump();
    }

    public NativeTraceControl040 Host { get; }

    public TraceViewController Controller { get { return Host.Controller; } }

    public TraceView View { get { return (TraceView)Controller.View; } }

    public static void Pump()
    {
        for (int i = 0; i < 10; i++)
        {
            Application.DoEvents();
        }
    }

    /// <summary>A click on a toolbar or menu item as its tool strip (or the menu it drops down from) reports it.</summary>
    public static void Click(ToolStripItem item)
    {
        var args = new ToolStripItemClickedEventArgs(item);
        if (item.OwnerItem is ToolStripDropDownItem menu)
        {
            typeof(ToolStripDropDownItem).GetMethod("OnDropDownItemClicked", All).Invoke(menu, new object[] { args });
        }
        else
        {
            typeof(ToolStrip).GetMethod("OnItemClicked", All).Invoke(item.Owner, new object[] { args });
        }
        Pump();
    }

    public static T Find<T>(Control parent) where T : Control
    {
        foreach (Control child in parent.Controls)
        {
            T found = child as T ?? Find<T>(child);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>Runs the action on the next modal dialog of the type, once it shows.</summary>
    public static void OnDialog<T>(Action<T> action) where T : Form
    {
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
            if (dialog != null)
            {
                timer.Stop();
                timer.Dispose();
                action(dialog);
            }
        };
        timer.Start();
    }

    public void Dispose()
    {
        mWindow.Dispose();
    }
}
