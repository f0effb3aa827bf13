/*
 * Professional-style tool strip renderer that draws no border on strips docked to the top edge.
 */
using System.Windows.Forms;

namespace JaldaNex.IO.View.Helper
{
    class CustomToolStripProfessionalRenderer : ToolStripProfessionalRenderer
    {
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            // Strips docked elsewhere keep the base border.
            if (e.ToolStrip.Dock != DockStyle.Top)
            {
                base.OnRenderToolStripBorder(e);
            }
        }
    }
}
