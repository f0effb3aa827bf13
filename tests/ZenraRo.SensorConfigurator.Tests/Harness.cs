using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HostStart.Sensor032;
using ZenraRo.SensorConfigurator.Source.Backend;
using ZenraRo.SensorConfigurator.Source.UI.Controllers;
using ZenraRo.SensorConfigurator.Source.UI.Forms;
using ZenraRo.SensorConfigurator.Source.UI.UserControls.Navigator;

/// <summary>
/// The dialog as the host opens it: the host's application and sensor service stand-ins, the
/// dialog created with them and shown.
/// </summary>
internal sealed class Harness : IDisposable
{
    public readonly SensorApplication032 App = new SensorApplication032();
    public readonly SensorService032 Service = new SensorService032();
    public readonly SensorConfigDialog Dialog;

    public Harness()
    {
        Dialog = new SensorConfigDialog(Service, new ApplicationHelpPresenter(App));
        Dialog.Show();
        Application.DoEvents();
    }

    public SensorConfigDialogController Controller
    {
        get { return (SensorConfigDialogController)Reflect.Get(Dialog, "mController"); }
    }

    public NavigationTree Tree
    {
        get { return (NavigationTree)Reflect.Get(Dialog, "mNavTreeList"); }
    }

    /// <summary>Clicks a button or tool strip item of the dialog.</summary>
    public void Click(string field)
    {
        object item = Reflect.Get(Dialog, field);
        if (item is ToolStripItem)
        {
            ((ToolStripItem)item).PerformClick();
        }
        else
        {
            ((Button)item).PerformClick();
        }
        Application.DoEvents();
    }

    /// <summary>
    /// Answers the next modal window (message box, issue list, question) with the result; the
    /// inspect action sees it first.
    /// </summary>
    public static void AnswerModal(DialogResult result, Action<Form> inspect = null)
    {
        var timer = new Timer { Interval = 100 };
        sPending.Add(timer);
        timer.Tick += delegate
        {
            Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
            if (modal != null)
            {
                sPending.Remove(timer);
                timer.Stop();
                timer.Dispose();
                if (inspect != null)
                {
                    inspect(modal);
                }
                if (result != DialogResult.None)
                {
                    modal.DialogResult = result;
                }
            }
        };
        timer.Start();
    }

    private static readonly System.Collections.Generic.List<Timer> sPending = new System.Collections.Generic.List<Timer>();

    public void Dispose()
    {
        // answers that were not needed do not reach the next test's windows
        foreach (Timer timer in sPending)
        {
            timer.Stop();
            timer.Dispose();
        }
        sPending.Clear();
        if (!Dialog.IsDisposed)
        {
            Dialog.Close();
            Dialog.Dispose();
        }
    }
}
