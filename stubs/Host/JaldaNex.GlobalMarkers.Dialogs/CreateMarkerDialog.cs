// Stand-in for the host's global marker dialogs (namespace JaldaNex.GlobalMarkers.Dialogs): creates a marker with its group.
using System.Windows.Forms;
using JaldaNex.SharedUtilsNET;

namespace JaldaNex.GlobalMarkers.Dialogs
{
    /// <summary>
    /// Asks for the name and time of a new marker; OK keeps the given params.
    /// </summary>
    public class CreateMarkerDialog : Form
    {
        public CreateMarkerDialog(IApplication app, long time)
            : this(app, time, XAxisMode.XAxisModeTimeAbsolute, true, new VAbsoluteTime(), true)
        {
        }

        public CreateMarkerDialog(IApplication app, long time, XAxisMode mode, bool showAbsolute, VAbsoluteTime absTime, bool fromWindow)
        {
            MarkerParams = new MarkerParams() { Time = time };
            Text = "Create Marker";
            Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(ok);
            AcceptButton = ok;
        }

        public MarkerParams MarkerParams { get; set; }
    }
}
