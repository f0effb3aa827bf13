using System.Windows.Forms;

namespace Vector.Common.Forms
{
    /// <summary>
    /// A panel that scrolls when its controls do not fit (used by 040's filter and search views).
    /// </summary>
    public class AutoScrollPanel : Panel
    {
        public AutoScrollPanel()
        {
            AutoScroll = true;
        }
    }
}
