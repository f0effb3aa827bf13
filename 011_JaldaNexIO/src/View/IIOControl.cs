/*
 * A WinForms-backed config editor with validity, a help page and init/apply steps.
 */
using System.Windows.Forms;

namespace JaldaNex.IO.View
{
    internal interface IIOControl
    {
        Control ConfigControl { get; }
        IOHelpPages HelpPage { get; }
        bool IsValid { get; }
        bool SettingsAvailable { get; }

        void ApplyConfigChanges();
        void InitConfigControl();
    }
}
