// Host stand-in (part 017): the host's side of the system viewer (JaldaNex.MOST.SystemViewer.ISystemViewerHost).
// The host's node windows and help are not here: each call opens an empty window that names it.
using System.Windows.Forms;
using JaldaNex.MOST.SystemViewer;
using Vector.MOST;

namespace HostStart.Most017
{
    /// <summary>
    /// Hands the system viewer the catalogue and the configuration folder, and stands in for the
    /// host's node windows and help.
    /// </summary>
    public class SystemViewerHost : ISystemViewerHost
    {
        public SystemViewerHost(IFCatManager fCatDatabase, string ringInfoFolder)
        {
            FCatDatabase = fCatDatabase;
            RingInfoFolder = ringInfoFolder;
        }

        public IFCatManager FCatDatabase { get; private set; }

        public string RingInfoFolder { get; private set; }

        /// <summary>
        /// The title of the last window the viewer asked for.
        /// </summary>
        public string LastWindow { get; private set; }

        public void OpenFBlockMonitor(uint channel, uint nodeAddress)
        {
            ShowWindow(string.Format("FBlock monitor: MOST {0}, node 0x{1:X}", channel, nodeAddress));
        }

        public void OpenStressWindow(uint channel, uint nodePosition)
        {
            ShowWindow(string.Format("Stress window: MOST {0}, position {1}", channel, nodePosition));
        }

        public void OpenNodeRegisterEditor(uint channel, uint nodePosition)
        {
            ShowWindow(string.Format("Register editor: MOST {0}, position {1}", channel, nodePosition));
        }

        public void ShowHelp()
        {
            ShowWindow("Help: system viewer");
        }

        private void ShowWindow(string title)
        {
            LastWindow = title;
            Form window = new Form();
            window.Text = title;
            window.Size = new System.Drawing.Size(360, 160);
            window.Show();
        }
    }
}
