using System;
using System.Reflection;
using System.Windows.Forms;

// Windows Forms and GDI+ under Mono are not thread-safe: the test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Reaches the controls a user would click (the designers keep them in private fields) and raises their events.
/// </summary>
internal static class Ui
{
    public static void Raise(Control control, string onEvent, EventArgs e)
    {
        control.GetType().GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null)
            .Invoke(control, new object[] { e });
    }

    /// <summary>
    /// Clicks a tool strip button kept in a private field: the button's own click, then the strip's ItemClicked.
    /// </summary>
    public static void Click(object owner, string buttonField)
    {
        var button = Reflect.Get<ToolStripItem>(owner, buttonField);
        button.PerformClick();
        Raise(button.Owner, "OnItemClicked", new ToolStripItemClickedEventArgs(button));
    }

    /// <summary>
    /// Types the text into the focused text box, key by key as the keyboard does: each key goes through the box's
    /// KeyPress handlers and, where none takes it, replaces the box's selection.
    /// </summary>
    public static void Type(Form form, string text)
    {
        foreach (char key in text)
        {
            Control focused = form;
            while (focused is ContainerControl && ((ContainerControl)focused).ActiveControl != null)
            {
                focused = ((ContainerControl)focused).ActiveControl;
            }
            var press = new KeyPressEventArgs(key);
            Raise(focused, "OnKeyPress", press);
            if (!press.Handled)
            {
                ((TextBox)focused).SelectedText = key.ToString();
            }
        }
    }

    public static Form Show(params Control[] controls)
    {
        var form = new Form { Width = 800, Height = 600, ShowInTaskbar = false };
        form.Controls.AddRange(controls);
        form.Show();
        Application.DoEvents();
        return form;
    }
}
