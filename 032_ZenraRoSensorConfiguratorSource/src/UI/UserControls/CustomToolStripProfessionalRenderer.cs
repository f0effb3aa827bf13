/*
 * Skips the border for tool strips docked at the top and draws the standard professional border
 * for every other dock style.
 */
using System.Windows.Forms;

namespace ZenraRo.SensorConfigurator.Source.UI.UserControls
{
    internal class CustomToolStripProfessionalRenderer : ToolStripProfessionalRenderer
    {
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            if (e.ToolStrip.Dock != DockStyle.Top)
            {
                base.OnRenderToolStripBorder(e);
            }
        }
    }
}
