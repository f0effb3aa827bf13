using System.Windows.Forms;

namespace JaldaNex.OfflineMode.GUI.Controls
{
    /// <summary>
    /// A table layout panel that paints through a buffer, so it does not flicker when resized.
    /// </summary>
    internal class DoubleBufferedTableLayoutPanel : TableLayoutPanel
    {
        public DoubleBufferedTableLayoutPanel()
        {
            DoubleBuffered = true;
        }
    }
}
