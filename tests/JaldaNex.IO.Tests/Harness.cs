/*
 * Opens the I/O configuration dialog without blocking on a newly created service, so each test
 * starts from the same device list. The message loop is pumped after each step so load work and
 * click follow-ups run before the test asserts. Private fields, handlers and buttons of
 * IOConfigDialog are reached through reflection. Answer must be called before an action that shows
 * a modal message box, because the box's own loop is what fires the timer that answers it. Dispose
 * closes the dialog and pumps again, so no open forms carry over to the next test.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HostStart.IO011;
using JaldaNex.IO;
using JaldaNex.IO.View;

/// <summary>
/// The dialog as the host opens it, on the host stand-in's I/O service; the test's own call sets the licensed mode.
/// </summary>
public sealed class Harness : IDisposable
{
    public Harness(IOFeatureMode mode = IOFeatureMode.Full, bool importIni = false, string userDataDirectory = "")
    {
        Service = HostStart.Parts.Part011.CreateService();
        // The mode is set before the dialog is built; the licence test shows that a service left
        // in its starting mode makes the dialog refuse and close.
        Service.FeatureMode = mode;
        Dialog = new IOConfigDialog(Service, importIni, userDataDirectory);
        // Show rather than ShowDialog, so the constructor returns and the test can drive the
        // dialog; Pump then lets Load and layout run.
        Dialog.Show();
        Pump();
    }

    public IOService Service { get; }

    public IOConfigDialog Dialog { get; }

    /// <summary>The dialog's working copy.</summary>
    public IIOConfiguration Working
    {
        // The working copy is separate from Service.IOConfiguration, which the tests show changing
        // only on Apply or OK.
        get { return Dialog.GetCurrentConfig(); }
    }

    public T Field<T>(string name)
    {
        // An unknown name makes GetField return null and this line throw; a wrong T throws
        // InvalidCastException.
        return (T)typeof(IOConfigDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Dialog);
    }

    public object Call(string name, params object[] args)
    {
        // Takes the first non-public method with that name and parameter count, so overloads with
        // equal counts are not told apart by parameter type.
        MethodInfo method = typeof(IOConfigDialog).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
            .First(m => m.Name == name && m.GetParameters().Length == args.Length);
        return method.Invoke(Dialog, args);
    }

    public void Click(string itemField)
    {
        object item = typeof(IOConfigDialog).GetField(itemField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Dialog);
        // Menu items go through ToolStripItem; anything else is cast to Button, so any other
        // control type throws.
        if (item is ToolStripItem)
        {
            ((ToolStripItem)item).PerformClick();
        }
        else
        {
            ((Button)item).PerformClick();
        }
        Pump();
    }

    public TabControl Tabs
    {
        get { return Field<TabControl>("mTabControl"); }
    }

    public string[] TabTitles
    {
        get { return Tabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray(); }
    }

    /// <summary>
    /// Answers the next message box with the button of that text, as a person would.
    /// </summary>
    public static void Answer(string button)
    {
        // A Windows Forms timer ticks on the UI thread through the message loop, so it runs inside
        // the message box's modal loop; it checks every 50 ms and keeps ticking until a box is
        // visible.
        var timer = new Timer { Interval = 50 };
        timer.Tick += delegate
        {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name.Contains("MessageBox"));
            if (box == null)
            {
                return;
            }
            // Stopped before the click, so one call answers exactly one box.
            timer.Stop();
            timer.Dispose();
            // The ampersand mnemonic marker is stripped before comparing, so "&Yes" matches "Yes";
            // First throws if no button has that text.
            Button answer = AllControls(box).OfType<Button>().First(b => b.Text.Replace("&", "") == button);
            answer.PerformClick();
        };
        timer.Start();
    }

    private static System.Collections.Generic.IEnumerable<Control> AllControls(Control parent)
    {
        // Depth-first, yielding each control before its children.
        foreach (Control child in parent.Controls)
        {
            yield return child;
            foreach (Control grandChild in AllControls(child))
            {
                yield return grandChild;
            }
        }
    }

    public static void Pump()
    {
        // Several passes, because handling one message may post further ones.
        for (int i = 0; i < 5; i++)
        {
            Application.DoEvents();
        }
    }

    public void Dispose()
    {
        // Tests that press OK or Cancel may already have closed the dialog.
        if (!Dialog.IsDisposed)
        {
            Dialog.Close();
            Dialog.Dispose();
        }
        Pump();
    }
}
