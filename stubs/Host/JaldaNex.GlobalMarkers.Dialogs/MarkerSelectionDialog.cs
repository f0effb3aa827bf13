// Stand-in for the host's global marker dialogs (namespace JaldaNex.GlobalMarkers.Dialogs): picks a hidden marker group.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace JaldaNex.GlobalMarkers.Dialogs
{
    /// <summary>
    /// Lists marker groups; OK selects the chosen one.
    /// </summary>
    public class MarkerSelectionDialog : Form
    {
        private readonly ListBox mList = new ListBox() { Dock = DockStyle.Fill };

        public MarkerSelectionDialog(IEnumerable<IMarkerGroup> groups, IApplication app)
        {
            Text = "Select Marker Group";
            List<IMarkerGroup> list = groups.ToList();
            foreach (IMarkerGroup group in list)
            {
                mList.Items.Add(group.Name ?? "");
            }
            mList.SelectedIndexChanged += (s, e) => SelectedGroup = mList.SelectedIndex < 0 ? null : list[mList.SelectedIndex];
            Controls.Add(mList);
            Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(ok);
            AcceptButton = ok;
        }

        public IMarkerGroup SelectedGroup { get; set; }
    }
}
