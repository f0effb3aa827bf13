using System;
using System.Linq;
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
}
