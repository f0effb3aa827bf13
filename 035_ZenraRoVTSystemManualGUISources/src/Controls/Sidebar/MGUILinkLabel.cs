using System.Drawing;
using System.Windows.Forms;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar
{
    /// <summary>
    /// Link label with left-aligned text: Mono shifts the link of a right-aligned one twice, out of the control.
    /// </summary>
    public sealed class MGUILinkLabel : LinkLabel
    {
        public MGUILinkLabel(string text)
        {
            TextAlign = ContentAlignment.MiddleLeft;
            Text = text;
        }

        /// <summary>
        /// Clicks the link as the user does.
        /// </summary>
        public void PerformClick()
        {
            OnLinkClicked(new LinkLabelLinkClickedEventArgs(Links.Count > 0 ? Links[0] : null));
        }
    }
}
