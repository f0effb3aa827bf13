// Stand-in for the host's global marker dialogs (namespace JaldaNex.GlobalMarkers.Dialogs): the interval measurements of a marker.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JaldaNex.SharedUtilsNET;

namespace JaldaNex.GlobalMarkers.Dialogs
{
    /// <summary>
    /// Shows the interval measurements of a marker; OK hands them back.
    /// </summary>
    public class IntervalMeasurementDialog : Form
    {
        private List<ConfiguredInterval> mIntervals = new List<ConfiguredInterval>();

        public IntervalMeasurementDialog(XAxisMode mode, bool showAbsolute, VAbsoluteTime absTime)
        {
            Text = "Interval Measurement";
            Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(ok);
            AcceptButton = ok;
        }

        public void Initialize(IEnumerable<ConfiguredInterval> intervals, IMarker marker, IEnumerable<IMarker> possibleMarkers, IApplication app)
        {
            mIntervals = intervals.ToList();
        }

        public IList<ConfiguredInterval> GetConfiguredIntervals()
        {
            return mIntervals;
        }
    }
}
