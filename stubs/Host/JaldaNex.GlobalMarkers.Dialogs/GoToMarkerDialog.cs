// Stand-in for the host's global marker dialogs (namespace JaldaNex.GlobalMarkers.Dialogs): picks a marker to go to.
using System.Collections.ObjectModel;
using System.Windows.Forms;
using JaldaNex.SharedUtilsNET;

namespace JaldaNex.GlobalMarkers.Dialogs
{
    /// <summary>
    /// Lists the markers; OK selects the chosen one.
    /// </summary>
    public class GoToMarkerDialog : Form
    {
        private readonly ListBox mList = new ListBox() { Dock = DockStyle.Fill };

        public GoToMarkerDialog(ReadOnlyCollection<IMarker> markers, IApplication app, XAxisMode mode, bool showAbsolute, VAbsoluteTime absTime)
        {
            Text = "Go to Marker";
            foreach (IMarker marker in markers)
            {
                mList.Items.Add(marker.DisplayName ?? "");
            }
            mList.SelectedIndexChanged += (s, e) => SelectedMarker = mList.SelectedIndex < 0 ? null : markers[mList.SelectedIndex];
            Controls.Add(mList);
            Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(ok);
            AcceptButton = ok;
        }

        public IMarker SelectedMarker { get; set; }
    }
}
