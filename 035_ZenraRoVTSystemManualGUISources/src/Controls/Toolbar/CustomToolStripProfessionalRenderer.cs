using System.Windows.Forms;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controls.Toolbar
{
    /// <summary>
    /// Custom rendering of toolbars since this doesn't work out-of-the-box.
    /// </summary>
    internal class CustomToolStripProfessionalRenderer : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// Removes the default 3D border of top-docked toolbars.
        /// </summary>
        /// <param name="e">Drawing parameters.</param>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            // Only top-docked strips skip the base border; strips docked anywhere else keep the
            // default 3D border.
            if (e.ToolStrip.Dock != DockStyle.Top)
            {
                base.OnRenderToolStripBorder(e);
            }
        }
    }
}
