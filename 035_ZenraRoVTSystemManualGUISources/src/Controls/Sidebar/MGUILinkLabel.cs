/*
 * Gives a right-aligned link label whose link-click handling can be triggered from code.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar
{
    public sealed class MGUILinkLabel : LinkLabel
    {
        public MGUILinkLabel(string text)
        {
            TextAlign = ContentAlignment.MiddleRight;
            Text = text;
        }

        /// <summary>
        /// Clicks the link as the user does.
        /// </summary>
        public void PerformClick()
        {
            // Passes the first link, or null if the label has none.
            OnLinkClicked(new LinkLabelLinkClickedEventArgs(Links.Count > 0 ? Links[0] : null));
        }
    }
}
