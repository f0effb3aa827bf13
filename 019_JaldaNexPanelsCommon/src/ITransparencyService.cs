using System.Drawing;
using System.Windows.Forms;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// This interface supports classes to draw graphics with alpha channel.
    /// </summary>
    public interface ITransparencyService
    {
        /// <summary>
        /// A panel must be registered before its controls can be drawn with alpha, and unregistered
        /// when it is removed.
        /// </summary>
        void RegisterPanel(Control panel);
        void UnregisterPanel(Control panel);
        /// <summary>
        /// Redraws the given control's semi-transparent graphics through the passed graphics
        /// object.
        /// </summary>
        void Update(ITransparencyControl drawCtrl, Graphics gr);
    }
}
