using System.Windows.Forms;

namespace JaldaNex.OfflineMode.GUI.Views
{
    /// <summary>
    /// A dialog form that paints through a buffer, so it does not flicker when resized.
    /// </summary>
    public class FlickerFreeDialogBaseForm : Form
    {
        public FlickerFreeDialogBaseForm()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        /// <summary>
        /// The name of the host command that opens this dialog.
        /// </summary>
        protected string DialogCommandName { get; set; }
    }
}
