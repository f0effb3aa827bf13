using System.Windows.Forms;

namespace JaldaNex.OfflineMode.GUI.Views
{
    /// <summary>
    /// A user control that paints through a buffer, so it does not flicker when resized.
    /// </summary>
    public class FlickerFreeUserControl : UserControl
    {
        public FlickerFreeUserControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }
    }
}
