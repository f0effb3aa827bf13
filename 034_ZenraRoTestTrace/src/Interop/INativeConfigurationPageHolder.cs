using System.Windows.Forms;

namespace ZenraRo.TestTrace
{
    /// <summary>
    /// A configuration page that the native side supplies. Implemented by the host.
    /// </summary>
    public interface INativeConfigurationPageHolder
    {
        /// <summary>
        /// The page's control.
        /// </summary>
        Control PageControl { get; }

        /// <summary>
        /// Takes over the page's values; true when something changed.
        /// </summary>
        bool SavePageData();

        void CancelPageData();

        /// <summary>
        /// Shows the page's own help; false when it has none.
        /// </summary>
        bool ShowHelp();
    }
}
