/*
 * Holds the four shared pens for physical-view drawing; Dispose releases them all, and a field
 * that is still null makes it throw before the rest are released.
 */
using System.Drawing;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Singletons
{
    public class PhysViewDrawingToolboxPens
    {
        public Pen ConnectorBorderPen;
        public Pen DefaultLinePen;
        public Pen ModuleBorderPen;
        public Pen VectorPen;

        public void Dispose()
        {
            DefaultLinePen.Dispose();
            ConnectorBorderPen.Dispose();
            ModuleBorderPen.Dispose();
            VectorPen.Dispose();
        }
    }
}
