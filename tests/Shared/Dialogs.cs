using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

/// <summary>Answers the dialogs a job opens the way a user would.</summary>
internal static class Dialogs
{
    /// <summary>Runs answer on the next visible form of type T, once the (modal) loop showing it is idle.</summary>
    public static void OnDialog<T>(Action<T> answer) where T : Form
    {
        EventHandler idle = null;
        idle = delegate
        {
            T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
            if (form != null)
            {
                Application.Idle -= idle;
                answer(form);
            }
        };
        Application.Idle += idle;
    }

    /// <summary>Answers the next file dialog (Mono's dialog form) with the path, as a user types it and presses Open or Save.</summary>
    public static void OnFileDialog(string path)
    {
        EventHandler idle = null;
        idle = delegate
        {
            FileDialog dialog = Application.OpenForms.Cast<Form>().Where(f => f.Visible)
                .Select(f => f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f) as FileDialog)
                .FirstOrDefault(d => d != null);
            // Mono's dialog reads its folder on a worker thread that posts to the dialog's view: a dialog closed before
            // it is done ends the process, so the answer waits for it (the worker's post brings the next idle)
            if (dialog != null && !(Reflect.Get<System.Threading.Thread>(Reflect.Get<object>(dialog, "vfs"), "worker")?.IsAlive ?? false))
            {
                Application.Idle -= idle;
                Reflect.Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Reflect.Get<Button>(dialog, "openSaveButton").PerformClick();
            }
        };
        Application.Idle += idle;
    }
}
