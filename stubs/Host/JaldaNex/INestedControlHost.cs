// Stand-in for the host's nested control interface (namespace JaldaNex): a window that takes a control the host creates.
using System.Windows.Forms;

namespace JaldaNex
{
    public interface INestedControlHost
    {
        /// <summary>
        /// Hands the host's control to the window, which shows it inside its own.
        /// </summary>
        void AdviseNestedControl(Control nestedControl);
    }
}
