// Stand-in for the host's control provider interface (namespace JaldaNex).
using System.Windows.Forms;

namespace JaldaNex
{
    /// <summary>
    /// A component that shows a control in a host window.
    /// </summary>
    public interface IControlProvider
    {
        /// <summary>
        /// The control the host shows.
        /// </summary>
        Control Control { get; }
    }
}
