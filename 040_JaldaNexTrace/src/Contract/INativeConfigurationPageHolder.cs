using System.Windows.Forms;

namespace JaldaNex.Trace
{
    /// <summary>
    /// A configuration page of the native trace window, shown on the configuration dialog:
    /// the native page is placed on (and taken from) a control of the dialog.
    /// </summary>
    public interface INativeConfigurationPageHolder
    {
        void AttachToParent(Control parent);
        void DetachFromParent();
        bool SavePageData();
        void CancelPageData();
        /// <summary>
        /// Shows the page's own help; false when it has none.
        /// </summary>
        bool ShowHelp();
    }
}
