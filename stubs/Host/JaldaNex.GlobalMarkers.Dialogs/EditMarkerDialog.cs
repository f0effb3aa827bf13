// Stand-in for the host's global marker dialogs (namespace JaldaNex.GlobalMarkers.Dialogs): edits a marker group.
using System.Collections.ObjectModel;
using System.Windows.Forms;
using JaldaNex.SharedUtilsNET;

namespace JaldaNex.GlobalMarkers.Dialogs
{
    /// <summary>
    /// Shows the group of a marker.
    /// </summary>
    public class EditMarkerDialog : Form
    {
        public EditMarkerDialog(ReadOnlyCollection<IMarkerGroup> groups, IMarkerGroup group, IApplication app, XAxisMode mode, bool showAbsolute, VAbsoluteTime absTime)
        {
            Text = group == null ? "Edit Marker" : group.Name;
            Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
