/*
 * Draws a horizontal relay whose blade reads the opposite way to Relay: State 0 is drawn closed
 * and any other state open. Naming and system-variable sync come unchanged from Relay. When
 * drawActive is false, the shared toolbox is switched to inactive pens for the whole drawing and
 * back to active pens at the end.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    public class SidewaysRelayInverted : Relay
    {
        /// <summary>
        /// The pen choice lives in the toolbox singleton, so the reset at the end of DrawInterior
        /// keeps later components from inheriting inactive pens.
        /// </summary>
        private readonly bool mDrawActive;

        public SidewaysRelayInverted(string name, int x, int y, int width, int height, IOnlineStateProvider onlineStateProvider, bool fixedName = false, bool drawActive = true)
            : base(name, x, y, width, height, onlineStateProvider, fixedName)
        {
            mDrawActive = drawActive;
        }

        protected override void DrawInterior(IGraphics g)
        {
            // choose active/inactive pens
            if (mDrawActive == false)
                SchematicDrawingToolbox.Instance.SelectInactivePens();

            DrawBackground(g);

            g.DrawLine(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, -BaseDimensions.Width / 2, 0, -BaseDimensions.Width / 4, 0);
            g.DrawLine(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, BaseDimensions.Width / 4, 0, BaseDimensions.Width / 2, 0);
            
            // draw switch
            Pen p = SchematicDrawingToolbox.Instance.Pens.SchematicLinePen;
            // Example with Width 40 and Height 20: the leads span x -20..-10 and 10..20, the
            // closed blade runs from (-10,0) to (10,0), and the open blade rises to (10,-5).
            if (State == 0)
                g.DrawLine(p, -BaseDimensions.Width / 4, 0, BaseDimensions.Width / 4, 0);
            else
                g.DrawLine(p, -BaseDimensions.Width / 4, 0, BaseDimensions.Width / 4, -BaseDimensions.Height / 4);

            // reset the line pens to active if necessary
            if (mDrawActive == false)
                SchematicDrawingToolbox.Instance.SelectActivePens();
        }
    }
}
