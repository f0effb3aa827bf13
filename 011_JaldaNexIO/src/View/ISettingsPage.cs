/*
 * A tabbed settings page that refreshes from, or applies changes to, the model.
 */
using System.Windows.Forms;

namespace JaldaNex.IO.View
{
    internal interface ISettingsPage
    {
        Control PageControl { get; }
        string TabTitle { get; }

        void ApplyChanges();
        void RefreshUiFromModel();
        IOHelpPages HelpPage { get;}
    }
}
